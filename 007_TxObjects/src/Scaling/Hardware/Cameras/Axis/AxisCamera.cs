using System.Threading.Tasks;
using TxObjects.Scaling.Hardware.Cameras.Axis.Api;

namespace TxObjects.Scaling.Hardware.Cameras.Axis
{
    /// <summary>
    /// Camera backed by the snapshot CGI. The config is fixed when the camera is built and sent
    /// with every request.
    /// </summary>
    public class AxisCamera : Camera
    {
        private readonly AxisScaleCameraApi _cameraApi;
        private readonly CameraConfig _imageConfig;

        /// <inheritdoc/>
        public override int Id { get; set; }

        /// <inheritdoc/>
        public override string Name { get; set; }

        /// <summary>
        /// Create new axis camera object
        /// </summary>
        /// <param name="id">Camera ID</param>
        /// <param name="name">Camera Description</param>
        /// <param name="credentials">API Credentials</param>
        /// <param name="config">Camera configuration (width, height, quality, etc)</param>
        public AxisCamera(int id, string name, Credentials credentials, CameraConfig config)
        {
            Id = id;
            Name = name;
            _cameraApi = new AxisScaleCameraApi(credentials);
            _imageConfig = config;
        }


        /// <inheritdoc/>
        public override async Task<byte[]> GetImage(string text)
        {
            // The caption replaces any TextString in the config; it is only drawn if the config's
            // Text is 1.
            return await _cameraApi.GetJpgImage(_imageConfig, text);
        }


        /// <inheritdoc/>
        public override  async Task<byte[]> GetImage()
        {
            // Sends the stored config as is, including any TextString it holds.
            return await _cameraApi.GetJpgImage(_imageConfig);
        }
    }
}
