/*
 * Zips a single file into an archive and extracts an archive into its own folder, using Ionic.Zip
 * (DotNetZip). Both private workers set the process-wide Environment.CurrentDirectory to the
 * file's folder so that bare entry names resolve there, which changes the current directory for
 * the whole process. Failures are written to standard error instead of thrown: zipping returns ""
 * and extraction returns "" in place of each file it did not write.
 */
using System.IO;
using MelveZo.Zip;
using Ionic.Zip;
using System;

namespace MelveZo
{
    public class TxCompression
    {
        /// <summary>
        /// Uses the source name plus ".zip" and overwrites any existing archive, e.g.
        /// C:\data\log.txt becomes C:\data\log.txt.zip; a missing source gives "".
        /// </summary>
        public static string ZipThisFile(string sFileName)
        {
            if (File.Exists(sFileName))
            {
                string sZippedFileName = sFileName + ".zip";
                return _PerformFileZip(sFileName, sZippedFileName, true);
            }

            return "";
        }


        public static string ZipThisFile(string sFileName, bool bOverwrite)
        {
            if (File.Exists(sFileName))
            {
                string sZippedFileName = sFileName + ".zip";
                return _PerformFileZip(sFileName, sZippedFileName, bOverwrite);
            }

            return "";
        }
        /// <summary>
        /// No existence check here; _PerformFileZip checks the source itself and returns "" if it
        /// is missing.
        /// </summary>
        public static string ZipThisFile(string sFileName, string sZippedFileName, bool bOverwrite)
        {
            return _PerformFileZip(sFileName, sZippedFileName, bOverwrite);
        }

        public static string ZipThisFile(string sFileName, string sZippedFileName)
        {
            return _PerformFileZip(sFileName, sZippedFileName, true);
        }

        /// <summary>
        /// Always overwrites files that already exist; a missing archive gives an empty array.
        /// </summary>
        public static string[] ExtractThisFile(string sZippedFileName)
        {
            if (File.Exists(sZippedFileName))
            {
                return _PerformFileExtract(sZippedFileName, true);
            }

            return new string[0];
        }

        private static string _PerformFileZip(string sFileName, string sZippedFileName, bool bOverwrite)
        {
            string sReturn = "";

            if (File.Exists(sFileName))
            {
                try
                {
                    FileInfo Fil1 = new FileInfo(sFileName);
                    FileInfo Fil2 = new FileInfo(sZippedFileName);

                    // Adding the bare file name after this change stores the entry without its
                    // folder path.
                    Environment.CurrentDirectory = Fil1.DirectoryName;

                    if (bOverwrite && File.Exists(Fil2.FullName))
                    {
                        File.Delete(Fil2.FullName);
                    }

                    ZipFile zip = new ZipFile(Fil2.FullName);
                    zip.AddFile(Fil1.Name);
                    zip.Save();
                    zip.Dispose();
                    // Returns the archive name exactly as passed in, not the full path.
                    sReturn = sZippedFileName;
                }
                catch (Exception ex1)
                {
                    Console.Error.WriteLine("exception: " + ex1);
                }
            }
            else
            {
                Console.Error.WriteLine("file does not exist.");
            }

            return sReturn;
        }

        private static string[] _PerformFileExtract(string sZippedFileName, bool bOverwrite)
        {
            string[] sReturn = new string[0];

            try
            {
                FileInfo Fil = new FileInfo(sZippedFileName);

                Environment.CurrentDirectory = Fil.DirectoryName;

                ZipFile zip = ZipFile.Read(Fil.Name);

                // One slot per archive entry in archive order; slots not reached before an
                // exception stay null.
                sReturn = new string[zip.Count];
                int i = 0;

                foreach (ZipEntry e in zip)
                {
                    // Entries whose path would resolve outside the archive's folder are not
                    // written and get "".
                    if (!_IsInsideFolder(Fil.DirectoryName, e.FileName))
                    {
                        Console.Error.WriteLine("unable to write file " + e.FileName + " to path " + Fil.DirectoryName);
                        sReturn[i++] = "";
                        continue;
                    }

                    // Relative names resolve against the archive folder set above, so this tests
                    // the file's target location.
                    if (bOverwrite && File.Exists(e.FileName))
                    {
                        File.Delete(e.FileName);
                    }

                    if (!File.Exists(e.FileName))
                    {
                        e.Extract(Fil.DirectoryName);
                        // FileInfo resolves the relative entry name against the current directory
                        // to give the full path returned.
                        FileInfo Fil2 = new FileInfo(e.FileName);
                        sReturn[i++] = Fil2.FullName;
                    }
                    else
                    {
                        // Reached when overwrite is off and the file already exists, so the
                        // existing file is kept.
                        Console.Error.WriteLine("unable to write file " + e.FileName + " to path " + Fil.DirectoryName);
                        sReturn[i++] = "";
                    }
                }

                zip.Dispose();
            }
            catch (Exception ex1)
            {
                Console.Error.WriteLine("exception: " + ex1);
            }

            return sReturn;
        }

        /// <summary>
        /// Adds a trailing separator to the base so that C:\out does not accept C:\output\a.txt,
        /// then normalizes the joined path: "..\a.txt" under C:\out\ becomes C:\a.txt and is
        /// rejected. A rooted entry name replaces the base in Combine and is checked the same way;
        /// invalid path characters throw and return false.
        /// </summary>
        private static bool _IsInsideFolder(string sBaseDir, string sEntryName)
        {
            try
            {
                string sBase = Path.GetFullPath(sBaseDir);
                if (!sBase.EndsWith(Path.DirectorySeparatorChar.ToString()))
                {
                    sBase += Path.DirectorySeparatorChar;
                }
                string sTarget = Path.GetFullPath(Path.Combine(sBase, sEntryName));
                return sTarget.StartsWith(sBase, StringComparison.OrdinalIgnoreCase);
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
