using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace TestSupport
{
    /// <summary>
    /// The installer's table scripts (013_MelveZo/src/DBCreation) for a test company, linked into the test
    /// projects that lay them: the installer's own company TX is the test company there.
    /// </summary>
    public static class InstallerScripts
    {
        /// <summary>Lays MELTEREN_DATA, MELTEREN_&lt;company&gt;_COMP (tables, functions, procedures) and the
        /// company's log table in MELTEREN_LOGGING, batch by batch through execute(database, sql).</summary>
        public static void Lay(string root, string company, Action<string, string> execute)
        {
            string scripts = Path.Combine(root, "013_MelveZo/src/DBCreation/"), comp = "MELTEREN_" + company + "_COMP";
            foreach (string[] script in new[] { new[] { "MELTEREN_DATA", "DB_Data.txt" }, new[] { "MELTEREN_DATA", "DB_Data_Fn.txt" },
                new[] { comp, "DB_Comp.txt" }, new[] { comp, "DB_Comp_Fn.txt" }, new[] { comp, "DB_Comp_SP.txt" }, new[] { "MELTEREN_LOGGING", "DB_Logging.txt" } })
                foreach (string batch in Batches(File.ReadAllText(scripts + script[1]).Replace("TX_LOG", company + "_LOG")))
                    execute(script[0], batch);
        }

        /// <summary>The batches of a script, split at its GO lines; those holding only comments are left out.</summary>
        public static IEnumerable<string> Batches(string script)
        {
            return Regex.Split(script, @"^\s*GO\s*$", RegexOptions.Multiline)
                .Where(batch => Regex.Replace(batch, @"^\s*--.*$", "", RegexOptions.Multiline).Trim().Length > 0);
        }
    }
}
