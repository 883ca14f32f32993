using System.IO;

namespace EvvaLio.Properties
{
    /// <summary>
    /// Embedded resources of this assembly.
    /// </summary>
    internal class Resources
    {
        /// <summary>
        /// The .xls project template: sheets "base", "vehicle" and "stop", each with its header
        /// row only. Every read returns a fresh copy.
        /// </summary>
        internal static byte[] C2RouteApp_API_project_template
        {
            get
            {
                using (Stream stream = typeof(Resources).Assembly.GetManifestResourceStream("EvvaLio.Properties.C2RouteApp_API_project_template.xls"))
                using (MemoryStream ms = new MemoryStream())
                {
                    stream.CopyTo(ms);
                    return ms.ToArray();
                }
            }
        }
    }
}
