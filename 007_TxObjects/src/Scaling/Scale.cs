/*
 * Collects one image per camera attached to a scale, recording each camera's failure in its own
 * result instead of stopping the loop.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using TxObjects.Scaling.Hardware;

namespace TxObjects.Scaling
{
    public class Scale
    {
        public static async Task<IEnumerable<CameraResult>> GetImages(int scaleId, string text)
        {
            var resultList = new List<CameraResult>();
            // Cameras are awaited one after another, not concurrently, so the total time is the
            // sum of the captures. The list is returned only after every camera has been tried.
            foreach (var camera in TxObjects.Scaling.Hardware.Camera.GetScaleCameras(scaleId))
            {
                var cameraResult = new CameraResult()
                {
                    CameraId = camera.Id,
                    CameraName = camera.Name
                };
                try
                {
                    cameraResult.Image = await camera.GetImage(text);
                }
                catch (Exception ex)
                {
                    cameraResult.Exception = ex;
                }
                resultList.Add(cameraResult);
            }
            return resultList;
        }

        public static IEnumerable<Camera> GetCameras(int scaleId)
        {
            return TxObjects.Scaling.Hardware.Camera.GetScaleCameras(scaleId);
        }

    }
    /// <summary>
    /// One camera's outcome; Exception stays null unless GetImage threw, in which case Image is
    /// left unset.
    /// </summary>
    public class CameraResult
    {
        public int CameraId;
        public string CameraName;
        public byte[] Image { get; set; }

        public Exception Exception { get; set; }
    }
}
