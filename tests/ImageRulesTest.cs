/*
 * Calls Utility.ResizeBitmap and Util.adjustPictureBox directly on generated bitmaps, without
 * opening Main.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using Xunit;

namespace PhotoNormClient.Tests
{
    /// <summary>The image rules that loading and saving rest on.</summary>
    public class ImageRulesTest
    {
        /// <summary>
        /// The bitmap is black at 96 DPI throughout, so any non-black pixel after a resize marks a
        /// lost edge.
        /// </summary>
        static Bitmap Nera(int width, int height)
        {
            Bitmap b = new Bitmap(width, height);
            b.SetResolution(96, 96);
            using (Graphics g = Graphics.FromImage(b)) g.Clear(Color.Black);
            return b;
        }

        [Fact]
        public void ResizeBitmapCapsHeightThenWidth()
        {
            Utility U = new Utility();
            Assert.Equal(new Size(1024, 512), U.ResizeBitmap(Nera(2000, 1000), 1024, 1024).Size);
            // The arguments are maximum width, then maximum height, and the height cap acts first.
            // 1000x2000 becomes 250x500, then the width cap of 200 gives 200x400. Above, 1000 is
            // within 1024, so only the width cap acts: 2000x1000 becomes 1024x512.
            Assert.Equal(new Size(200, 400), U.ResizeBitmap(Nera(1000, 2000), 200, 500).Size);

            Bitmap small = Nera(300, 400);
            // A bitmap already within both caps comes back as a different object of the same size.
            Bitmap same = U.ResizeBitmap(small, 1024, 1024);
            Assert.NotSame(small, same);
            Assert.Equal(small.Size, same.Size);
        }

        [Fact]
        public void AdjustPictureBoxFitsTheSideThatOverflows()
        {
            PictureBox box = new PictureBox();
            // Both sides scale by one factor: 600x800 by 0.425 gives 255x340, and 800x600 by 0.35
            // gives 280x210.
            Util.adjustPictureBox(box, Nera(600, 800));
            Assert.Equal(new Size(255, 340), box.Size);
            Util.adjustPictureBox(box, Nera(800, 600));
            Assert.Equal(new Size(280, 210), box.Size);
        }

        [Fact]
        public void ResizeKeepsTheLastRowAndColumn()
        {
            Utility U = new Utility();
            foreach (int height in new[] { 60, 120 })
            {
                // Height 60 keeps the size and 120 doubles it. In both, the last column, the last
                // row and a point near the corner must stay black.
                Bitmap b = U.ResizeBitmap(Nera(100, 60), height);
                foreach (Point p in new[] { new Point(b.Width - 1, b.Height / 2), new Point(b.Width / 2, b.Height - 1), new Point(b.Width - 2, b.Height - 2) })
                {
                    Assert.Equal(Color.Black.ToArgb(), b.GetPixel(p.X, p.Y).ToArgb());
                }
            }
        }

        [Fact]
        public void ResizeReadsIndexedPixels()
        {
            Bitmap indexed = new Bitmap(100, 60, PixelFormat.Format8bppIndexed);
            indexed.SetResolution(96, 96);
            ColorPalette palette = indexed.Palette;
            palette.Entries[0] = Color.Peru;
            indexed.Palette = palette;
            // The resized corner must take the colour of palette entry 0, so indexed pixels have
            // to be read through the palette.
            Bitmap resized = new Utility().ResizeBitmap(indexed, 30);
            Assert.Equal(Color.Peru.ToArgb(), resized.GetPixel(resized.Width - 1, resized.Height - 1).ToArgb());
        }
    }
}
