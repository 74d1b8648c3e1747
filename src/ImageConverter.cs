/*
 * Converts between GDI+ bitmaps and packed byte buffers that hold 3 bytes per pixel in blue,
 * green, red order with no row padding. ImageToByteArray locks the source bits and copies them to
 * a managed buffer. It then keeps every downsampleRatio-th pixel of every downsampleRatio-th row.
 * ByteArrayToImage goes the other way and accepts either such a color buffer or a 1-byte-per-pixel
 * gray buffer. Both use the same layout, so a buffer from the first, with its width and height,
 * can be passed to the second with isGrayScale false.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace PhotoNormClient
{
    static class ImageConverter
    {
        public static void ImageToByteArray(Bitmap image,
                                            int downsampleRatio, 
                                            out byte[] vImage,
                                            out int width,
                                            out int height,
                                            out float xDPI,
                                            out float yDPI)
        {
            xDPI = image.HorizontalResolution;
            yDPI = image.VerticalResolution;

            // Integer division drops leftover pixels: an image 801 pixels wide at ratio 2 gives
            // width 400, and column 800 is never read. downsampleRatio must be at least 1, because
            // 0 throws on this division.
            width = image.Width / downsampleRatio;
            height = image.Height / downsampleRatio;

            int x, y;
            int srcIndex, dstIndex;
            int pix_size;
            int stride;

            // Formats other than the two 32bpp ones are read converted to 24bpp.
            bool is32bpp = (image.PixelFormat == PixelFormat.Format32bppArgb) ||
                           (image.PixelFormat == PixelFormat.Format32bppRgb);
            // Every return path below calls UnlockBits on this lock.
            BitmapData data = image.LockBits(new Rectangle(0, 0, image.Width, image.Height),
                                             System.Drawing.Imaging.ImageLockMode.ReadOnly,
                                             is32bpp ? image.PixelFormat : PixelFormat.Format24bppRgb);

            // Stride includes the padding GDI+ adds so that each row is a multiple of 4 bytes, and
            // Math.Abs keeps the size positive for a negative stride.
            int size = Math.Abs(data.Stride) * image.Height;
            // At ratio 1 with no row padding, a 24bpp lock is already the packed layout, so the
            // buffer is copied whole. A 24bpp image 100 pixels wide has stride 300 and qualifies;
            // one 101 wide has stride 304 and takes the loop.
            if ((downsampleRatio == 1) &&
                (data.Stride == data.Width * 3) &&
                (image.PixelFormat == PixelFormat.Format24bppRgb))
            {
                vImage = new byte[size];
                Marshal.Copy(data.Scan0, vImage, 0, size);
                image.UnlockBits(data);
                return;
            }

            // bmpBuf holds the padded source rows, while vImage receives only the kept pixels,
            // packed.
            byte[] bmpBuf = new byte[size];
            vImage = new byte[width * height * 3];
            Marshal.Copy(data.Scan0, bmpBuf, 0, size);

            // Only these two formats are stepped at 4 bytes, and their fourth byte is dropped.
            // Every other format was locked as 24bpp and is stepped at 3.
            if (is32bpp)
            {
                pix_size = 4 * downsampleRatio;
            }
            else
            {
                pix_size = 3 * downsampleRatio;
            }
            // One output row advances downsampleRatio source rows. Example: 32bpp, stride 3204 and
            // ratio 2 give pix_size 8 and stride 6408, so output pixel (3, 2) reads from 2*6408 +
            // 3*8 = 12840, which is source pixel (6, 4).
            stride = data.Stride * downsampleRatio;

            for (y = 0; y < height; y++)
            {
                for (x = 0; x < width; x++)
                {
                    dstIndex = (y * width + x) * 3;

                    srcIndex = y * stride + x * pix_size;
                    vImage[dstIndex + 0] = bmpBuf[srcIndex + 0];
                    vImage[dstIndex + 1] = bmpBuf[srcIndex + 1];
                    vImage[dstIndex + 2] = bmpBuf[srcIndex + 2];
                }
            }

            image.UnlockBits(data);
            return;
        }

        /// <summary>
        /// Builds a width by height bitmap from vImage, which must hold at least 1 gray byte per
        /// pixel when isGrayScale is true, or 3 bytes in B, G, R order otherwise. The pixels are
        /// written into a 32bpp bitmap and then drawn onto a 24bpp one, which is returned through
        /// image and owned by the caller.
        /// </summary>
        public static void ByteArrayToImage(
                                            out Bitmap image,
                                            byte[] vImage,
                                            int width,
                                            int height,
                                            bool isGrayScale,
                                            float xDPI,
                                            float yDPI
                                           )
        {
            int x, y;
            int index;
            byte B, G, R;
            int dstIndex;

            // A 32bpp layout makes every pixel 4 bytes, so rows need no padding and a pixel sits
            // at x*4 within its row.
            Bitmap newImage = new Bitmap(width, height, PixelFormat.Format32bppRgb);
            newImage.SetResolution(xDPI, yDPI);

            width = newImage.Width;
            height = newImage.Height;
            BitmapData data = newImage.LockBits(new Rectangle(0, 0, width, height),
                                                ImageLockMode.WriteOnly,
                                                newImage.PixelFormat);

            int size = Math.Abs(data.Stride) * newImage.Height;
            // The fourth byte of each pixel is never written and keeps the array's zero default,
            // which Format32bppRgb ignores.
            byte[] bmpBuf = new byte[size];
            IntPtr ptr = data.Scan0;

            for (y = 0; y < height; y++)
            {
                for (x = 0; x < width; x++)
                {
                    if (isGrayScale == true)
                    {
                        index = y * width + x;
                        byte val = vImage[index];

                        B = val;
                        G = val;
                        R = val;
                    }
                    else
                    {
                        index = (y * width + x) * 3;

                        B = vImage[index + 0];
                        G = vImage[index + 1];
                        R = vImage[index + 2];
                    }
                    dstIndex = y * data.Stride + x * 4;
                    bmpBuf[dstIndex + 0] = B;
                    bmpBuf[dstIndex + 1] = G;
                    bmpBuf[dstIndex + 2] = R;
                }
            }
            // A single copy moves the whole filled buffer into the locked bits before UnlockBits
            // commits them.
            Marshal.Copy(bmpBuf, 0, ptr, size);

            newImage.UnlockBits(data);

            // Drawing the 32bpp bitmap onto a 24bpp one of the same size converts the pixel
            // format, and the temporary bitmap is then disposed.
            image = new Bitmap(width, height, PixelFormat.Format24bppRgb);

            using (System.Drawing.Graphics gr = System.Drawing.Graphics.FromImage(image))
            {
                gr.DrawImage(newImage, new Rectangle(0, 0, width, height));
            }
            newImage.Dispose();
            return;
        }
    }
}
