/*
 * Checks that the ICAO dialog tests the normalized photo, or the original when ImgNorm is null,
 * and that its first result is also stored in G_TEST.ParamICAO.
 */
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using static PhotoNormClient.Tests.Finestra;

namespace PhotoNormClient.Tests
{
    public class IcaoTest
    {
        /// <summary>
        /// Joins each row's sub-item texts with ';', so a row reads "Portrait ratio 35:45;ICAO_OK;"
        /// followed by the remaining columns.
        /// </summary>
        static string[] Righe(Form dialogo)
        {
            return Campo<ListView>(dialogo, "lstTest").Items.Cast<ListViewItem>()
                .Select(r => string.Join(";", r.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text))).ToArray();
        }

        [Fact]
        public void TestDetailsTestsTheNormalizedPhotoOrElseTheOriginal()
        {
            using (Main main = Avvia())
            {
                Chiama(main, "LeggiImage", Foto(1200, 900));
                string[] righe = null;
                ConDialogo(() => Click(main, "BtnIcao_Click"), d => true, d => righe = Righe(d));

                // The first row's name and outcome also appear in row 0 of ParamICAO.
                Assert.Equal(3, righe.Length);
                Assert.StartsWith("Portrait ratio 35:45;ICAO_OK;", righe[0]);
                Assert.Equal("Portrait ratio 35:45", G_TEST.ParamICAO[0, 0]);
                Assert.Equal("ICAO_OK", G_TEST.ParamICAO[0, 1]);

                // With ImgNorm null, the dialog tests the 1024x768 landscape original, which fails
                // the 35:45 portrait check.
                typeof(Main).GetField("ImgNorm", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(main, null);
                ConDialogo(() => Click(main, "BtnIcao_Click"), d => true, d => righe = Righe(d));
                Assert.StartsWith("Portrait ratio 35:45;ICAO_KO;", righe[0]);
            }
        }
    }
}
