/*
 * Holds scaling options: how output files are secured, and which database is used.
 */
using System.IO.Compression;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Xml.Serialization;
using MelveZo;

namespace TxObjects.Scaling
{
    public enum OutputFileSecurityOption
    {
        /// <summary>
        /// ZipOnly is the zero value, so unset fields default to it.
        /// </summary>
        ZipOnly = 0,
        EncryptOnly = 1,
        ZipAndEncrypt = 2,
        None = 3
    }

    public enum UseDB
    {
        MELTEREN_COMP = 0,
        MELTEREN_DATA = 1
    }
}
