/*
 * Shows the original and normalized photos side by side. When the form loads, it sends one of
 * them, as text from Utility.BitMapToString, to the service's TestIcao and lists one row per
 * answered test. Each answer's message and result also go to G_TEST.ParamICAO, in row i for test
 * i, so other code can read them after the form closes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace PhotoNormClient
{
    /// <summary>
    /// Test Details: the original and normalized photos and the ICAO tests that the service runs on
    /// the normalized photo, or on the original when there is none yet.
    /// </summary>
    public class ICAO : Form
    {
        Bitmap ImgOrig;
        Bitmap ImgNorm;

        private GroupBox grpOrig;
        private PictureBox imageOrig;
        private GroupBox grpNorma;
        private PictureBox imageNorm;
        private ListView lstTest;
        private ColumnHeader colTest;
        private ColumnHeader colResult;
        private ColumnHeader colScore;
        private ColumnHeader colThreshold;

        public ICAO(Bitmap ImgOrig, Bitmap ImgNorm)
        {
            InitializeComponent();
            this.ImgOrig = ImgOrig;
            this.ImgNorm = ImgNorm;
        }

        private void ICAO_Load(object sender, EventArgs e)
        {
            Util.adjustPictureBox(imageOrig, ImgOrig);
            Util.adjustPictureBox(imageNorm, ImgNorm);

            Cursor.Current = Cursors.WaitCursor;

            Utility U = new Utility();
            PNService.WebServiceSoapClient ws = new PNService.WebServiceSoapClient();
            // With no normalized photo (ImgNorm null) the original is tested instead; the call is
            // synchronous, so the form's thread waits under the wait cursor until the service
            // answers.
            string[] tests = ws.TestIcao(U.BitMapToString(ImgNorm ?? ImgOrig));
            ws.Close();

            // Each test is "result;score;threshold;min;max;invalid;message" in the order of
            // ARRAY_TEST_ICAO; message and result are kept in G_TEST.ParamICAO.
            for (int i = 0; i < tests.Length; i++)
            {
                // For example "ICAO_OK;97;95;0;100;-1;Brightness" becomes the row Brightness,
                // ICAO_OK, 97, 95; the min, max and invalid fields are not shown anywhere.
                string[] campi = tests[i].Split(';');
                string message = campi[(int)Utility.ARRAY_TEST_ICAO.N_MESSAGEE];
                string result = campi[(int)Utility.ARRAY_TEST_ICAO.N_RESULT];

                lstTest.Items.Add(new ListViewItem(new[] { message, result, campi[(int)Utility.ARRAY_TEST_ICAO.N_SCORE], campi[(int)Utility.ARRAY_TEST_ICAO.N_THRESHOLD] }));
                G_TEST.ParamICAO[i, 0] = message;
                G_TEST.ParamICAO[i, 1] = result;
            }

            Cursor.Current = Cursors.Default;
        }

        private void InitializeComponent()
        {
            this.grpOrig = new GroupBox();
            this.imageOrig = new PictureBox();
            this.grpNorma = new GroupBox();
            this.imageNorm = new PictureBox();
            this.lstTest = new ListView();
            this.colTest = new ColumnHeader();
            this.colResult = new ColumnHeader();
            this.colScore = new ColumnHeader();
            this.colThreshold = new ColumnHeader();
            this.grpOrig.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imageOrig)).BeginInit();
            this.grpNorma.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imageNorm)).BeginInit();
            this.SuspendLayout();
            // 
            // grpOrig
            // 
            this.grpOrig.Controls.Add(this.imageOrig);
            this.grpOrig.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.grpOrig.Location = new Point(12, 12);
            this.grpOrig.Name = "grpOrig";
            this.grpOrig.Size = new Size(300, 366);
            this.grpOrig.TabIndex = 0;
            this.grpOrig.TabStop = false;
            this.grpOrig.Text = "ORIGINAL";
            // 
            // imageOrig
            // 
            this.imageOrig.BorderStyle = BorderStyle.Fixed3D;
            this.imageOrig.Location = new Point(10, 18);
            this.imageOrig.Name = "imageOrig";
            this.imageOrig.Size = new Size(280, 340);
            this.imageOrig.SizeMode = PictureBoxSizeMode.StretchImage;
            this.imageOrig.TabIndex = 0;
            this.imageOrig.TabStop = false;
            // 
            // grpNorma
            // 
            this.grpNorma.Controls.Add(this.imageNorm);
            this.grpNorma.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.grpNorma.Location = new Point(324, 12);
            this.grpNorma.Name = "grpNorma";
            this.grpNorma.Size = new Size(300, 366);
            this.grpNorma.TabIndex = 1;
            this.grpNorma.TabStop = false;
            this.grpNorma.Text = "NORMALIZED";
            // 
            // imageNorm
            // 
            this.imageNorm.BorderStyle = BorderStyle.Fixed3D;
            this.imageNorm.Location = new Point(10, 18);
            this.imageNorm.Name = "imageNorm";
            this.imageNorm.Size = new Size(280, 340);
            this.imageNorm.SizeMode = PictureBoxSizeMode.StretchImage;
            this.imageNorm.TabIndex = 0;
            this.imageNorm.TabStop = false;
            // 
            // lstTest
            // 
            this.lstTest.Columns.AddRange(new ColumnHeader[] {
            this.colTest,
            this.colResult,
            this.colScore,
            this.colThreshold});
            this.lstTest.FullRowSelect = true;
            this.lstTest.GridLines = true;
            this.lstTest.Location = new Point(12, 384);
            this.lstTest.Name = "lstTest";
            this.lstTest.Size = new Size(612, 130);
            this.lstTest.TabIndex = 2;
            this.lstTest.View = View.Details;
            // 
            // colTest
            // 
            this.colTest.Text = "Test";
            this.colTest.Width = 300;
            // 
            // colResult
            // 
            this.colResult.Text = "Result";
            this.colResult.Width = 140;
            // 
            // colScore
            // 
            this.colScore.Text = "Score";
            this.colScore.Width = 80;
            // 
            // colThreshold
            // 
            this.colThreshold.Text = "Threshold";
            this.colThreshold.Width = 80;
            // 
            // ICAO
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(636, 526);
            this.Controls.Add(this.lstTest);
            this.Controls.Add(this.grpNorma);
            this.Controls.Add(this.grpOrig);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ICAO";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Test Details";
            this.Load += new EventHandler(this.ICAO_Load);
            this.grpOrig.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.imageOrig)).EndInit();
            this.grpNorma.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.imageNorm)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
