using System;
using System.Collections.Generic;

namespace TxObjects.Attachments
{
    /// <summary>
    /// File extensions (with the dot, any case, as Path.GetExtension gives them) that the image
    /// viewers show as pictures.
    /// </summary>
    public static class Extensions
    {
        public static readonly HashSet<string> Images = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            ".jpg", ".jpeg", ".jpe", ".png", ".gif", ".bmp", ".tif", ".tiff"
        };
    }
}
