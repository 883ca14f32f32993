namespace TxObjects.Scaling.Hardware.Cameras.Axis.Api
{
    /// <summary>
    /// Credentials for accessing the camera API
    /// </summary>
    public class Credentials
    {
        /// <summary>
        /// Camera API base url ex) http://192.168.1.88/
        /// </summary>
        public string ApiUrl { get; set; }

        /// <summary>
        /// Camera username
        /// </summary>
        public string Username { get; set; }

        /// <summary>
        /// Camera password
        /// </summary>
        public string Password { get; set; }
    }

    /// <summary>
    /// Axis camera configuration for optimal image
    /// View AXIS VAPIX API documentation to further explain these values
    /// </summary>
    public struct CameraConfig
    {
        /// <summary>
        /// Camera image resolution: ex) 640x480 1280x320
        /// </summary>
        public string Resolution { get; set; }

        /// <summary>
        /// Camera number, for cameras with multiple camera lenses ex) Axis P3818 : (1 to 4)
        /// </summary>
        public string Camera { get; set; }

        /// <summary>
        /// Designation for varying the compression level of the image. Zero is no compression and 100 is maximum compression. If no value is defined, image is compressed to 30%.
        /// </summary>
        public int? Compression { get; set; }

        /// <summary>
        /// The type of color saturation.
        /// </summary>
        public int? ColorLevel { get; set; }

        /// <summary>
        /// Color settings. 1 - Color mode, 0 - Black and white.Default is 1.
        /// </summary>
        public int? Color { get; set; }

        /// <summary>
        /// Displays the time in the image, if 1.
        /// </summary>
        public int? Clock { get; set; }

        /// <summary>
        /// Displays the date in the image (the date is not displayed if clock = 0), if set to 1.
        /// </summary>
        public int? Date { get; set; }

        /// <summary>
        /// Displays a text string in the image according to the specified textstring parameter. Set value to 1.
        /// </summary>
        public int? Text { get; set; }

        /// <summary>
        /// The text string that is displayed within the image (requires text=1).
        /// </summary>
        public string TextString { get; set; }

        /// <summary>
        /// Color of text string. Same possible colors as textbackgroundcolor below (requires text=1).
        /// </summary>
        public string TextColor { get; set; }

        /// <summary>
        /// Color of text background. Possible colors: red(255,0,0), blue(0,0,255), green(0,255,0), black(0,0,0), white(255,255,255), yellow(255,255,0).(requires text=1) Default is black.
        /// </summary>
        public string TextBackgroundColor { get; set; }

        /// <summary>
        /// Rotates the image clockwise, Possible values: 0 (default), 90, 180, 270.
        /// </summary>
        public int? Rotation { get; set; }

        /// <summary>
        /// Position of the text, not camera mount. Set to Bottom.
        /// </summary>
        public string TextPos { get; set; }

        /// <summary>
        /// URL to an image file that will be overlaid the live image. It can be a PNG or JPEG file. PNG images can be made transparent by using pure green(0,255,0) as the transparent color. You may also give the location of an image file stored within the camera (requires _overlayimage_upload).
        /// </summary>
        public string OverlayImage { get; set; }

        /// <summary>
        /// Image overlay position within the image. If the overlay image does not fit within the defined position in the image, it will be cut off. Zero(0,0) is the upper left corner of the image. x value increases to the right and y value increases downwards.
        /// </summary>
        public string OverlayPos { get; set; }

        /// <summary>
        /// Forces the image to 640x480 resolution with square pixels for proper aspect ratio. Value of 1 to enable.
        /// </summary>
        public string SquarePixel { get; set; }
    }
}
