/*
 * Checks what opening Main does at start: it deletes a leftover Scanner.jpg, fills both picture
 * boxes, and applies the settings read from the XML file beside the program.
 */
using System.IO;
using System.Windows.Forms;
using Xunit;
using static PhotoNormClient.Tests.Finestra;

namespace PhotoNormClient.Tests
{
    public class StartTest
    {
        [Fact]
        public void StartOpensTheClearedFormWithTheShippedSettings()
        {
            Directory.CreateDirectory(Images);
            // This writes text, not an image, where the last scan would be; start must delete it.
            File.WriteAllText(Path.Combine(Images, "Scanner.jpg"), "earlier run");

            using (Main main = Avvia())
            {
                Assert.False(File.Exists(Path.Combine(Images, "Scanner.jpg")));
                Assert.True(Directory.Exists(Images));
                Assert.NotNull(Campo<PictureBox>(main, "ImageOrig").Image);
                Assert.NotNull(Campo<PictureBox>(main, "imageNorm").Image);
                Assert.Equal("1 - Portrait", Campo<ComboBox>(main, "cboZoomTypeNorm").SelectedItem);
                Assert.True(Campo<CheckBox>(main, "ckRotation").Checked);
                Assert.True(Campo<CheckBox>(main, "ckEyes").Checked);
                Assert.False(Campo<Button>(main, "btnOK").Enabled);
            }
        }

        [Fact]
        public void SettingsFileIsReadAtStartAndAMissingOneKeepsTheValues()
        {
            // The shipped settings are kept so they can be restored in finally.
            string ini = Path.Combine(Application.StartupPath, Globals.NomeXML);
            string shipped = File.ReadAllText(ini);
            try
            {
                // Only ROTATION and P_ZOOMTYPE are given. ckEyes staying checked shows that absent
                // keys keep their values.
                File.WriteAllText(ini, "<PNIni><G_MAIN><ROTATION>false</ROTATION></G_MAIN>"
                    + "<G_PRIMARYIMAGE><P_ZOOMTYPE>0 - None</P_ZOOMTYPE></G_PRIMARYIMAGE></PNIni>");
                using (Main main = Avvia())
                {
                    Assert.False(Campo<CheckBox>(main, "ckRotation").Checked);
                    Assert.True(Campo<CheckBox>(main, "ckEyes").Checked);
                    Assert.Equal("0 - None", Campo<ComboBox>(main, "cboZoomTypeNorm").SelectedItem);
                }

                // With the file gone, the zoom type read at the previous start is still in force.
                File.Delete(ini);
                using (Main main = Avvia())
                {
                    Assert.Equal("0 - None", Campo<ComboBox>(main, "cboZoomTypeNorm").SelectedItem);
                }
            }
            finally
            {
                File.WriteAllText(ini, shipped);
                // Opening Main once more reloads the shipped settings, so later tests start from
                // them.
                using (Avvia()) { }
            }
        }
    }
}
