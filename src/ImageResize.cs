/*
 * Resizes a bitmap to a given height and keeps its aspect ratio. ResizeBitmap unpacks the source
 * into a packed B, G, R buffer through ImageConverter. ResizeImage then fills a new buffer by
 * mapping each output pixel back to source coordinates, and ImageConverter rebuilds a 24bpp bitmap
 * from the result. When shrinking, each output pixel is an area average from GetAvgPixel_24bit
 * over the source pixels it covers. Where that window would leave the image, the bilinear
 * GetPixel_24bit is used instead, and enlarging or keeping the size uses only bilinear sampling.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;

namespace PhotoNormClient
{
    static class ImageResize
    {
        /// <summary>
        /// Bilinear sample of a packed B, G, R buffer at fractional (x, y). A point on or past the
        /// last row or column takes that row or column; a negative one returns white.
        /// </summary>
        private static void GetPixel_24bit(byte[] pImage,
                                           int width,
                                           int height,                                                  
                                           float x,
                                           float y,
                                           out byte B,
                                           out byte G,
                                           out byte R)
        {
            // Clamping keeps the reads in range. At x equal to width-1 the fraction is 0, so the
            // right neighbor is skipped, and at any smaller x the neighbor iX+1 is at most
            // width-1. The same holds for y and the next row.
            x = Math.Min(x, width - 1);
            y = Math.Min(y, height - 1);
            int iX = (int)x;
            int iY = (int)y;
            int index;
            float xRatio, yRatio;
            float w1, w2, w3, w4;
            float B_temp, G_temp, R_temp;

            if ((iX < 0) ||
                (iY < 0))
            {
                R = B = G = 255;
                return;
            }

            // Byte offset of the top-left pixel of the 2x2 neighborhood. The weights that are
            // applied always sum to 1, so no channel can exceed 255.
            index = ((iY * width) + iX) * 3;
            xRatio = x - iX;
            yRatio = y - iY;
            w1 = (1.0f - xRatio) * (1.0f - yRatio);
            
            B_temp = pImage[index] * w1;
            index++;
            G_temp = pImage[index] * w1;
            index++;
            R_temp = pImage[index] * w1;
            index++;

            // The right neighbor is read only if it gets a nonzero weight. Otherwise index still
            // steps past it, so the row jump below lands in the same place.
            if (xRatio > 0)
            {
                w2 = xRatio * (1.0f - yRatio);

                B_temp +=  pImage[index] * w2;
                index++;
                G_temp += pImage[index] * w2;
                index++;
                R_temp += pImage[index] * w2;
                index++;
            }
            else
            {
                index += 3;
            }

            if (yRatio > 0)
            {
                // After two pixels, index sits two pixels right of the top-left one, and width*3 -
                // 6 moves it one row down and two pixels back. Example: width 10 and top-left (4,
                // 2) start at 72 and reach 78, then 78 + 30 - 6 = 102, the offset of (4, 3).
                index += (width * 3) - 6;

                w3 = (1.0f - xRatio) * yRatio;

                B_temp += pImage[index] * w3;
                index++;
                G_temp += pImage[index] * w3;
                index++;
                R_temp += pImage[index] * w3;
                index++;

                if (xRatio > 0)
                {
                    w4 = xRatio * yRatio;
                                      
                    B_temp += pImage[index] * w4;
                    index++;
                    G_temp += pImage[index] * w4;
                    index++;
                    R_temp += pImage[index] * w4;
                    index++;                 
                }
            }

            // The casts truncate the fraction rather than round it.
            B = (byte)B_temp;
            G = (byte)G_temp;
            R = (byte)R_temp;
        }


        /// <summary>
        /// Averages the source pixels under a square window ratio pixels wide centered at (x, y),
        /// and weights each partly covered edge pixel by the fraction it covers. Returns false with
        /// white when the window does not lie inside the image or no pixel gets weight, so the
        /// caller can fall back to bilinear sampling.
        /// </summary>
        private static bool GetAvgPixel_24bit(byte[] pImage,
                                              int width,
                                              int height,
                                              float ratio,                                              
                                              float x,
                                              float y,
                                              out byte B,
                                              out byte G,
                                              out byte R)
        {
            int blurSize;
            int ix, iy, xl, xr, yt, yb;
            float xRatio, yRatio;
            float dDataNum = 0;
            float dTotalR = 0;
            float dTotalG = 0;
            float dTotalB = 0;
            int index;
            float halfRatio;

            // The window spans blurSize whole pixels, from xl to xr-1 and from yt to yb-1.
            // Example: ratio 2.5 at x = 10 gives halfRatio 1.25, xl = (int)8.75 = 8 and xr = 11;
            // pixel 8 then gets weight 1 - 0.75 = 0.25, and pixels 9 and 10 get weight 1.
            blurSize = (int)ratio + 1;
            halfRatio = ratio / 2;

            xl = (int)(x - halfRatio);
            yt = (int)(y - halfRatio);

            xr =xl + blurSize;
            yb = yt + blurSize;

            // xr and yb must stay strictly below width and height; otherwise the pixel is left to
            // the bilinear fallback.
            if ((xl < 0) ||
                (xr >= width) ||
                (yt < 0) ||
                (yb >= height))
            {
                R = B = G = 255;
                return false;
            }

            dDataNum = 0;
            dTotalB = dTotalG = dTotalR = 0;

            for (iy = yt; iy < yb; iy++)
            {
                // A row's weight is the part of it lying between y - halfRatio and y + halfRatio,
                // or 1 for a row fully inside, and rows at or below 0 are skipped.
                if (iy < y -halfRatio )
                {
                    yRatio = 1 - (y - halfRatio - iy);
                }
                else if (iy + 1 > y + halfRatio)
                {
                    yRatio = 1 - (iy + 1 - y - halfRatio);
                }
                else
                {
                    yRatio = 1.0f;
                }

                if (yRatio <= 0)
                {
                    continue;
                }

                // index is reset at the start of each row, so a skipped row needs no adjustment,
                // but a skipped column must still advance it by 3.
                index = ((iy * width) + xl) * 3;
              
                for (ix = xl; ix < xr; ix++)
                {
                    if (ix < x - halfRatio)
                    {
                        xRatio = 1 - (x - halfRatio - ix);
                    }
                    else if (ix + 1 > x + halfRatio)
                    {
                        xRatio = 1 - (ix + 1 - x - halfRatio);
                    }
                    else
                    {
                        xRatio = 1.0f;
                    }

                    if (xRatio <= 0)
                    {
                        index += 3;
                        continue;
                    }

                    // Row and column weights multiply, so a corner pixel covered 0.25 in each
                    // direction counts 0.0625.
                    float tdata = xRatio * yRatio;
                    dDataNum += tdata;
                    dTotalB += pImage[index] * tdata;
                    index++;
                    dTotalG += pImage[index] * tdata;
                    index++;
                    dTotalR += pImage[index] * tdata;
                    index++;
                }
            }

            // Dividing by the summed weight rather than the pixel count accounts for the
            // fractional edge pixels.
            if (dDataNum > 0)
            {
                B = (byte)(dTotalB / dDataNum);
                G = (byte)(dTotalG / dDataNum);
                R = (byte)(dTotalR / dDataNum);
                return true;
            }
            else
            {
                R = B = G = 255;
                return false;
            }
        }

        private static void ResizeImage(byte[] pImageOriginal,
                                        int width,
                                        int height,
                                        int newHeight,
                                        out byte[] pImageResized,
                                        out int newWidth)
        {
           
            // ratio is output height over input height and scales both axes. Example: 1003 by 1500
            // resized to height 600 gives ratio 0.4, then width Math.Round(401.2) = 401, which
            // halving and doubling makes the even 400.
            float ratio = (float)newHeight / (float)height;
            newWidth = (int)Math.Round(width * ratio);
            newWidth = (newWidth / 2) * 2;
                        
            pImageResized = new byte[newWidth * newHeight * 3]; 

            int y, x;
            float newX;
            float newY;
            int index;
            byte B, G, R;
           
            for (y = 0; y < newHeight; y++)
            {
                // Each output coordinate maps back by dividing by ratio, so at ratio 0.4 output
                // column 1 samples source x 2.5.
                newY = y / ratio;

                index = y * newWidth;
                index *= 3;
              
                for (x = 0; x < newWidth; x++)
                {
                    newX = x / ratio;
                  
                    // When shrinking, the averaging window is 1/ratio source pixels wide, 2.5 at
                    // ratio 0.4. Near the edges, where that window does not fit, GetAvgPixel_24bit
                    // returns false and the bilinear sample is used instead.
                    if (ratio < 1.0)
                    {
                        if (GetAvgPixel_24bit(pImageOriginal,
                                            width, 
                                            height,                                           
                                            1.0f / ratio,                                         
                                            newX,
                                            newY,
                                            out B,
                                            out G,
                                            out R) == false)
                        {
                            GetPixel_24bit(pImageOriginal,
                                           width, 
                                           height,                                          
                                           newX,
                                           newY,
                                           out B,
                                           out G,
                                           out R);
                        }
                    }
                    else
                    {
                        // Enlarging or keeping the size uses bilinear only.
                        GetPixel_24bit(pImageOriginal,
                                       width,                                       
                                       height,
                                       newX,
                                       newY,
                                       out B,
                                       out G,
                                       out R);             
                    }

                    // index is the start of output row y, so mult is the pixel's byte offset in
                    // the packed result.
                    int mult = index + (x * 3);
                    pImageResized[mult + 0] = B;
                    pImageResized[mult + 1] = G;
                    pImageResized[mult + 2] = R;
                }
            }
        }

        /// <summary>
        /// Returns in imageResized a new 24bpp bitmap newHeight pixels tall, with its width scaled
        /// by the same factor and rounded down to an even number. imageOriginal is only read, not
        /// disposed, and the caller owns the result.
        /// </summary>
        public static void ResizeBitmap(Bitmap imageOriginal,
                                        int newHeight,
                                        out Bitmap imageResized)
        {
            byte[] vImageOriginal;
            byte[] vImageResized;
            int newWidth;

            int width;
            int height;

            float xDPI;
            float yDPI;
            // Ratio 1 keeps full size. Every path yields packed 3-byte pixels, which the width*3
            // row step in ResizeImage relies on.
            ImageConverter.ImageToByteArray(imageOriginal, 
                                            1, 
                                            out vImageOriginal,
                                            out width,
                                            out height,
                                            out xDPI,
                                            out yDPI);

            ResizeImage(vImageOriginal,
                        width, 
                        height,
                        newHeight, 
                        out vImageResized, 
                        out newWidth);
            
            imageResized = new Bitmap(imageOriginal, newWidth, newHeight);
            imageResized.SetResolution(xDPI, yDPI);
            imageResized.Dispose();
            
            // Replaces imageResized, disposed above, with a 24bpp bitmap built from the resized
            // bytes.
            ImageConverter.ByteArrayToImage(out imageResized,
                                            vImageResized,
                                            newWidth,
                                            newHeight,
                                            false,
                                            xDPI,
                                            yDPI);
        }     
    }
}
