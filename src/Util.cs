/*
 * Sizes a picture box to fit a bitmap's aspect ratio within a 280-by-340 frame and then shows the
 * bitmap.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace PhotoNormClient
{
    class Util
    {
        public static void adjustPictureBox(PictureBox pictureBox, Bitmap bitmap)
        {
            if (bitmap == null) return;

            // Resetting to the full frame first keeps the result independent of the box's earlier
            // size.
            pictureBox.Height = 340;
            pictureBox.Width = 280;

            double sRatio = (double) bitmap.Width / bitmap.Height;
            double pRatio = (double) pictureBox.Width / pictureBox.Height;

            // A bitmap narrower than the frame keeps height 340 and shrinks width; otherwise width
            // stays 280, e.g. a 400x400 bitmap gives height 400/(400/280) = 280.
            if (sRatio < pRatio)
            {
                pictureBox.Width = (int) (bitmap.Width / ((double) bitmap.Height / pictureBox.Height));
            }
            else
            {
                pictureBox.Height = (int) (bitmap.Height / ((double) bitmap.Width / pictureBox.Width));
            }
            pictureBox.Image = bitmap;
        }
    }
}
