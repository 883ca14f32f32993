/*
 * Builds Axis camera objects from LF01 rows that belong to the current terminal and exposes them
 * through the abstract Camera type. GetScaleCameras returns every matching camera for a scale,
 * while GetCamera returns a single one or throws CameraNotFoundException. Each row is turned into
 * Credentials, with the stored password passed through Cryptography.Decode, and into a
 * CameraConfig. Both are then handed to an AxisCamera, which owns its own HTTP client. Both
 * lookups read the connection settings and terminal ID from the static User fields.
 */
using System.Collections.Generic;
using System.Data;
using System.Threading.Tasks;
using TxObjects.Cryptography;
using TxObjects.Scaling.Hardware.Cameras.Axis;
using TxObjects.Scaling.Hardware.Cameras.Axis.Api;
using TxObjects.Scaling.Hardware.Cameras.Exceptions;
using MelveZo;

namespace TxObjects.Scaling.Hardware
{
    /// <summary>
    /// Abstract class that all camera objects inherit from,
    /// defines camera methods such as GetImage()
    /// </summary>
    public abstract class Camera
    {
        /// <summary>
        /// Camera ID
        /// </summary>
        public abstract int Id { get; set; }

        /// <summary>
        /// Camera Description
        /// </summary>
        public abstract string Name { get; set; }

        /// <summary>
        /// Request image with a text string
        /// </summary>
        /// <param name="text">Text string to be displayed onto image</param>
        /// <returns>byte array of image data</returns>
        public abstract Task<byte[]> GetImage(string text);

        /// <summary>
        /// Request image with no text string
        /// </summary>
        /// <returns>byte array of image data</returns>
        public abstract Task<byte[]> GetImage();

        /// <summary>
        /// Get all scale cameras from a scale by ID
        /// </summary>
        /// <param name="scaleId">Scale ID</param>
        /// <returns>IEnumerable with each camera</returns>
        public static IEnumerable<Camera> GetScaleCameras(int scaleId)
        {
            // Each call opens its own Database from the static User connection fields, so nothing
            // is cached between calls.
            var db = new Database(User.strServer, User.strUserId, User.strPassWord, User.strDataBase_COMP, true);
            // Rows are limited to this scale and to the terminal in User.sTerminalID, with
            // LF01_DEVICE fixed at 6.
            var queryResult = db.GetDataView("SELECT LF01_ID, LF01_DESC, LF01_CAMURL, LF01_CAMUSER,LF01_CAMPASS,LF01_CAMNUM,LF01_CAMWIDTH,LF01_CAMHEIGHT,LF01_CAMQUALITY,LF01_CAMTEXT FROM LF01 WHERE LF01_DEVICE = 6 AND LF01_CAMSCALE =" + scaleId + " AND LF01_TERMID = " + User.sTerminalID, "LF01");
            var camList = new List<Camera>();
            // If no row matches, the loop does not run and an empty list is returned, whereas
            // GetCamera throws.
            foreach (DataRowView cam in queryResult)
            {
                var id = (int)cam["LF01_ID"];
                var desc = cam["LF01_DESC"].ToString();
                Credentials creds = new Credentials
                {
                    ApiUrl = cam["LF01_CAMURL"].ToString(),
                    Password = Cryptography.Cryptography.Decode(cam["LF01_CAMPASS"].ToString()),
                    Username = cam["LF01_CAMUSER"].ToString()
                };
                // The stored value is a quality figure and the camera expects compression, so it
                // is inverted: quality 80 becomes compression 20. Null columns leave the option
                // null, so it is never sent. Width 640 and height 480 give the resolution
                // "640x480". Unlike the other columns, LF01_CAMTEXT is cast without a DBNull
                // check, so the row must hold a boolean there.
                CameraConfig config = new CameraConfig
                {
                    Compression = cam["LF01_CAMQUALITY"] != System.DBNull.Value ? 100 - (int?)cam["LF01_CAMQUALITY"] : null,
                    Camera = cam["LF01_CAMNUM"] != System.DBNull.Value ? cam["LF01_CAMNUM"].ToString() : null,
                    Resolution = cam["LF01_CAMWIDTH"] != System.DBNull.Value ? $"{cam["LF01_CAMWIDTH"]}x{cam["LF01_CAMHEIGHT"]}" : null,
                    Text = (bool)cam["LF01_CAMTEXT"] ? 1 : 0
                };
                // Each AxisCamera builds its own AxisScaleCameraApi, so every camera in the list
                // has a separate HttpClient and cookie store.
                AxisCamera axCam = new AxisCamera(id, desc, creds, config);
                camList.Add(axCam);
            }
            return camList;
        }

        /// <summary>
        /// Loads one camera by its LF01_ID, still restricted to the current terminal, and throws
        /// CameraNotFoundException when no row matches.
        /// </summary>
        public static Camera GetCamera(int cameraId)
        {
            var db = new Database(User.strServer, User.strUserId, User.strPassWord, User.strDataBase_COMP, true);
            var queryResult = db.GetDataView("SELECT LF01_ID, LF01_DESC, LF01_CAMURL, LF01_CAMUSER,LF01_CAMPASS,LF01_CAMNUM,LF01_CAMWIDTH,LF01_CAMHEIGHT,LF01_CAMQUALITY,LF01_CAMTEXT FROM LF01 WHERE LF01_DEVICE = 6 AND LF01_ID =" + cameraId + " AND LF01_TERMID = " + User.sTerminalID, "LF01");
            if (queryResult.Count < 1)
            {
                throw new CameraNotFoundException("Invalid camera ID.");
            }
            // If several rows matched, only the first is used, and the query has no ORDER BY.
            var cam = queryResult[0];
            var id = (int)cam["LF01_ID"];
            var desc = cam["LF01_DESC"].ToString();
            Credentials creds = new Credentials
            {
                ApiUrl = cam["LF01_CAMURL"].ToString(),
                Password = Cryptography.Cryptography.Decode(cam["LF01_CAMPASS"].ToString()),
                Username = cam["LF01_CAMUSER"].ToString()
            };
            // The column-to-config mapping is the same as in GetScaleCameras, so a change to one
            // must be made in the other.
            CameraConfig config = new CameraConfig
            {
                Compression = cam["LF01_CAMQUALITY"] != System.DBNull.Value ? 100 - (int?)cam["LF01_CAMQUALITY"] : null,
                Camera = cam["LF01_CAMNUM"] != System.DBNull.Value ? cam["LF01_CAMNUM"].ToString() : null,
                Resolution = cam["LF01_CAMWIDTH"] != System.DBNull.Value ? $"{cam["LF01_CAMWIDTH"]}x{cam["LF01_CAMHEIGHT"]}" : null,
                Text = (bool)cam["LF01_CAMTEXT"] ? 1 : 0
            };
            return new AxisCamera(id, desc, creds, config);
        }
    }
}
