/*
 * Runs load, normalize, refresh, save and clear through Main's private handlers, and checks the
 * bitmaps, controls and files they leave. LeggiImage is called directly with a Foto file. The
 * dialog that OK opens is closed at once by ConDialogo.
 */
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Xunit;
using static PhotoNormClient.Tests.Finestra;

namespace PhotoNormClient.Tests
{
    /// <summary>
    /// Load, normalize, options, save and clear through Main's own handlers, with the stand-in
    /// service running.
    /// </summary>
    public class NormalizeTest
    {
        [Fact]
        public void LoadedPhotoIsCappedAndShownNormalizedToPortrait()
        {
            using (Main main = Avvia())
            {
                Chiama(main, "LeggiImage", Foto(1200, 900));

                // 1200x900 is scaled by 1024/1200 to fit the 1024 cap, which gives 1024x768.
                Assert.Equal(new Size(1024, 768), Campo<Bitmap>(main, "ImgOrig").Size);
                Bitmap norm = Campo<Bitmap>(main, "ImgNorm");
                // The normalized photo is 800 wide at the 35:45 portrait ratio, so it is about
                // 1029 high.
                Assert.Equal(800, norm.Width);
                Assert.Equal(35.0 / 45, (double)norm.Width / norm.Height, 2);
                // The picture box must show the very bitmap held in ImgNorm.
                Assert.Same(norm, Campo<PictureBox>(main, "imageNorm").Image);
                Assert.Equal("PRIMARY IMAGE Normalized", Campo<GroupBox>(main, "grpNorma").Text);
                Assert.True(Campo<Button>(main, "btnOK").Enabled);
            }
        }

        [Fact]
        public void RotationRerunsAtOnceZoomAndGreyWaitForRefresh()
        {
            using (Main main = Avvia())
            {
                Chiama(main, "LeggiImage", Foto(1200, 900));
                Bitmap first = Campo<Bitmap>(main, "ImgNorm");
                Campo<CheckBox>(main, "ckRotation").Checked = false;
                // Unchecking rotation reruns normalization at once and replaces the bitmap.
                Assert.NotSame(first, Campo<Bitmap>(main, "ImgNorm"));

                Campo<ComboBox>(main, "cboZoomTypeNorm").SelectedItem = "0 - None";
                Campo<CheckBox>(main, "ckBN").Checked = true;
                Button refresh = Campo<Button>(main, "btnRefresh");
                // Zoom and grey changes only enable Refresh; ImgNorm stays portrait until Refresh
                // is clicked.
                Assert.True(refresh.Enabled);
                Assert.Equal(35.0 / 45, (double)Campo<Bitmap>(main, "ImgNorm").Width / Campo<Bitmap>(main, "ImgNorm").Height, 2);

                Click(main, "BtnRefresh_Click");
                Bitmap norm = Campo<Bitmap>(main, "ImgNorm");
                // With zoom set to none, the result keeps the 4:3 shape of the 1024x768 original.
                Assert.Equal(4.0 / 3, (double)norm.Width / norm.Height, 2);
                Color c = norm.GetPixel(norm.Width / 2, norm.Height / 2);
                // The centre is the PeachPuff square, whose red and blue differ by 70; after grey
                // conversion they must be within 3.
                Assert.InRange(c.R - c.B, -3, 3);
                Assert.False(refresh.Enabled);
            }
        }

        [Fact]
        public void OkSavesJpgOrBmpWhenTypeIsBmp()
        {
            using (Main main = Avvia())
            {
                Chiama(main, "LeggiImage", Foto(600, 800));
                ConDialogo(() => Click(main, "BtnOK_Click"), d => true, d => { });
                // Saving writes Normalized.jpg in Images, and the file is read back to check its
                // height.
                Assert.Equal(800, new Bitmap(Path.Combine(Images, "Normalized.jpg")).Height);

                G_PRIMARYIMAGE.P_TYPEIMAGE = "BMP";
                try
                {
                    ConDialogo(() => Click(main, "BtnOK_Click"), d => true, d => { });
                    Assert.True(File.Exists(Path.Combine(Images, "Normalized.bmp")));
                }
                finally
                {
                    // P_TYPEIMAGE is static, so it is set back for the tests that follow.
                    G_PRIMARYIMAGE.P_TYPEIMAGE = "jpg";
                }
            }
        }

        [Fact]
        public void ClearEmptiesTheForm()
        {
            using (Main main = Avvia())
            {
                Chiama(main, "LeggiImage", Foto(600, 800));
                // Clear must empty both bitmaps, show a 35x45 placeholder, reset the title and
                // disable OK.
                Click(main, "BtnAbort_Click");

                Assert.Null(Campo<Bitmap>(main, "ImgOrig"));
                Assert.Null(Campo<Bitmap>(main, "ImgNorm"));
                Assert.Equal(new Size(35, 45), Campo<PictureBox>(main, "imageNorm").Image.Size);
                Assert.Equal("PRIMARY IMAGE", Campo<GroupBox>(main, "grpNorma").Text);
                Assert.False(Campo<Button>(main, "btnOK").Enabled);
            }
        }
    }
}
