/*
 * Drives Main's scan and camera handlers with pictures named by the STUB_SCANNER_PAGE and
 * STUB_CAMERA_FRAME environment variables, and checks the private ImgOrig and ImgNorm bitmaps
 * through reflection. These variables and static settings are process-wide, so each one is set
 * inside try and reset in finally. Once they are reset, a further acquisition must leave the form
 * cleared.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Xunit;
using static PhotoNormClient.Tests.Finestra;

namespace PhotoNormClient.Tests
{
    /// <summary>Scanner and camera, through the WIA and camera stand-ins.</summary>
    public class AcquireTest
    {
        [Fact]
        public void ScannedPageIsLoadedAndNoScannerLeavesTheFormCleared()
        {
            using (Main main = Avvia())
            {
                // With no page variable set, the scan yields no image.
                Click(main, "BtnScan_Click");
                Assert.Null(Campo<Bitmap>(main, "ImgOrig"));

                Environment.SetEnvironmentVariable("STUB_SCANNER_PAGE", Foto(800, 600));
                try
                {
                    Click(main, "BtnScan_Click");
                    Bitmap scan = Campo<Bitmap>(main, "ImgOrig");
                    Assert.Equal(new Size(800, 600), scan.Size);
                    // Foto writes the page at 96 DPI, so the scanned bitmap must carry 300 DPI of
                    // its own. 800x600 is within the 1024 cap and keeps its size.
                    Assert.Equal(300, scan.HorizontalResolution);
                    Assert.NotNull(Campo<Bitmap>(main, "ImgNorm"));

                    // With NATIVEINTERFATE on and the earlier Scanner.jpg deleted, a second scan
                    // must yield a new bitmap object, not the first one.
                    G_SCANNER.NATIVEINTERFATE = "true";
                    File.Delete(Path.Combine(Images, "Scanner.jpg"));
                    Click(main, "BtnScan_Click");
                    Assert.NotSame(scan, Campo<Bitmap>(main, "ImgOrig"));
                    Assert.NotNull(Campo<Bitmap>(main, "ImgNorm"));
                }
                finally
                {
                    Environment.SetEnvironmentVariable("STUB_SCANNER_PAGE", null);
                    G_SCANNER.NATIVEINTERFATE = "false";
                }
                // The page variable is now cleared, so this scan fails, and it must empty ImgOrig
                // rather than keep the earlier page.
                Click(main, "BtnScan_Click");
                Assert.Null(Campo<Bitmap>(main, "ImgOrig"));
            }
        }

        [Fact]
        public void CameraFrameIsCapturedAndNoCameraIsSaid()
        {
            using (Main main = Avvia())
            {
                string testo = null;
                // pronto holds at once, so the label is read before ConDialogo closes the dialog.
                ConDialogo(() => Click(main, "BtnCam_Click"), d => true, d => testo = Campo<Label>(d, "lblCamera").Text);
                Assert.Equal("No camera found", testo);
                Assert.Null(Campo<Bitmap>(main, "ImgOrig"));

                Environment.SetEnvironmentVariable("STUB_CAMERA_FRAME", Foto(640, 480));
                try
                {
                    // Clicks btnCattura only once it is enabled; ConDialogo then closes the
                    // dialog.
                    ConDialogo(() => Click(main, "BtnCam_Click"), d => Campo<Button>(d, "btnCattura").Enabled, d => Campo<Button>(d, "btnCattura").PerformClick());
                }
                finally
                {
                    Environment.SetEnvironmentVariable("STUB_CAMERA_FRAME", null);
                }
                Assert.Equal(new Size(640, 480), Campo<Bitmap>(main, "ImgOrig").Size);
                Assert.NotNull(Campo<Bitmap>(main, "ImgNorm"));
                // With no camera, closing the dialog without a capture also clears the earlier
                // frame.
                ConDialogo(() => Click(main, "BtnCam_Click"), d => true, d => { });
                Assert.Null(Campo<Bitmap>(main, "ImgOrig"));
            }
        }
    }
}
