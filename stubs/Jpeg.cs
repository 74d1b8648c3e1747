// Part of the stand-ins in stubs/ (the normalization service and WIA): JPEG encoding that keeps a DPI.
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace Stubs
{
    static class Jpeg
    {
        /// <summary>
        /// Encodes the bitmap as JPEG with its DPI in the JFIF header, which libgdiplus leaves
        /// undefined (read back as 0 DPI).
        /// </summary>
        public static byte[] Encode(Bitmap image, float dpi)
        {
            MemoryStream ms = new MemoryStream();
            image.Save(ms, ImageFormat.Jpeg);
            byte[] jpeg = ms.ToArray();
            // JFIF APP0: units at 13 (1 = dots per inch), then X and Y density, big-endian.
            jpeg[13] = 1;
            jpeg[14] = jpeg[16] = (byte)((int)dpi >> 8);
            jpeg[15] = jpeg[17] = (byte)dpi;
            return jpeg;
        }
    }
}
