/*
 * Fixed, top-most window holding only a centred "Loading..." label and no control box; closing it
 * is left to whoever shows it.
 */
using System.Drawing;
using System.Windows.Forms;

namespace PhotoNormClient
{
    /// <summary>
    /// Small window shown by Main_Load while the startup work runs.
    /// </summary>
    public class Loader : Form
    {
        private Label lblLoading;

        public Loader()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.lblLoading = new Label();
            this.SuspendLayout();
            // 
            // lblLoading
            // 
            this.lblLoading.Dock = DockStyle.Fill;
            this.lblLoading.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblLoading.Name = "lblLoading";
            this.lblLoading.TabIndex = 0;
            this.lblLoading.Text = "Loading...";
            this.lblLoading.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // Loader
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(220, 80);
            this.ControlBox = false;
            this.Controls.Add(this.lblLoading);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Name = "Loader";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "PhotoNormClient";
            this.TopMost = true;
            this.ResumeLayout(false);

        }
    }
}
