/*
 * Converts bitmaps to and from Base64 JPEG text and scales them down, handing the pixel work to
 * ImageResize.
 */
using System;
using System.Linq;
using System.Drawing;
using System.IO;
using System.Drawing.Imaging;

namespace PhotoNormClient
{
    class Utility
    {
        public enum ICAO_RESULT
        {
            ICAO_OK,
            ICAO_KO,
            ICAO_NOT_ANALYZED,
            ICAO_WARNING,
            ICAO_PRESENCE_INFO
        }
        public enum ARRAY_TEST_ICAO
        {
            N_RESULT = 0,
            N_SCORE = 1,
            N_THRESHOLD = 2,
            N_MIN_SCORE = 3,
            N_MAX_SCORE = 4,
            N_INVALID_SCORE = 5,
        	N_MESSAGEE = 6
        }
        public enum ZoomTYpe
        {
            NONE, PORTRAIT, GHOST
        }
        /// <summary>
        /// Returns a clone when the image already fits; otherwise it scales by height first and
        /// then by width. For a 1000x500 image with limits 400x400, the height check is skipped and
        /// the width check scales by 0.4 to 400x200.
        /// </summary>
        public Bitmap ResizeBitmap(Bitmap OrigImage, int maxWidth, int maxHeight)
        {
            int newWidth = OrigImage.Width;
            int newHeight = OrigImage.Height;
            Bitmap finalImage = (Bitmap)OrigImage.Clone();
            bool changed = false;
            if (OrigImage.Height > maxHeight)
            {
                var scale = (double)maxHeight / OrigImage.Height;
                newWidth = (int)(OrigImage.Width * scale);
                newHeight = (int)(OrigImage.Height * scale);
                changed = true;
            }

            // Tests the width left by the height pass, so an image too tall and too wide ends up
            // within both limits.
            if (newWidth > maxWidth)
            {
                var scale = (double)maxWidth / newWidth;
                newWidth = (int)(newWidth * scale);
                newHeight = (int)(newHeight * scale);
                changed = true;
            }

            if (changed)
            {
                finalImage.Dispose();
                // Only newHeight is passed on, so the width worked out above serves solely to
                // derive that height.
                ImageResize.ResizeBitmap(OrigImage, newHeight, out finalImage);
            }

            return finalImage;
        }


        public string BitMapToString(Bitmap orig)
        {
            MemoryStream ms = new MemoryStream();
            // JPEG encoding is lossy, so a round trip through StringToBitmap does not give back
            // identical pixels.
            orig.Save(ms, System.Drawing.Imaging.ImageFormat.Jpeg);
            return Convert.ToBase64String(ms.ToArray());
        }


        public Bitmap StringToBitmap(string stringImage)
        {
            Bitmap bitmap;
            byte[] image_bytes = Convert.FromBase64String(stringImage);
            using (MemoryStream ms = new MemoryStream(image_bytes, 0, image_bytes.Length))
            {
                Image img = Image.FromStream(ms, true);
                // GDI+ needs the source stream open for the life of an image loaded from it, so a
                // clone is returned before the stream is disposed.
                bitmap = (Bitmap) img.Clone();
                img.Dispose();
            }

            return bitmap;
        }

        public Bitmap ResizeBitmap(Bitmap imageOriginal, int newHeight)
        {
            Bitmap returnImage;
            ImageResize.ResizeBitmap(imageOriginal, newHeight, out returnImage);
            // Copies the source DPI so the resized image keeps the same resolution metadata.
            returnImage.SetResolution(imageOriginal.HorizontalResolution, imageOriginal.VerticalResolution);
            return returnImage;
        }
    }
}
