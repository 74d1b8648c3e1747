/*
 * Previews the camera whose index leads G_CAMERA.SWITCH, streaming AForge frames to the form's
 * thread. The capture button saves the shown frame as a JPEG with a DPI in its header and closes
 * the dialog. Load starts the device, and FormClosing stops it and waits for its thread.
 */
using AForge.Video;
using AForge.Video.DirectShow;
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;

namespace PhotoNormClient
{
    /// <summary>
    /// Live preview of the camera that G_CAMERA.SWITCH picks; the capture button writes the current
    /// frame to Images\Webcam.jpg and closes the dialog.
    /// </summary>
    public class WebCam : Form
    {
        /// <summary>
        /// Stays null when no camera matches, so the closing handler skips it.
        /// </summary>
        private VideoCaptureDevice videoSource;

        private PictureBox picCamera;
        private Button btnCattura;
        private Label lblCamera;

        public WebCam()
        {
            InitializeComponent();
        }

        private void WebCam_Load(object sender, EventArgs e)
        {
            FilterInfoCollection cameras = new FilterInfoCollection(FilterCategory.VideoInputDevice);

            // Only the number before the dash picks the camera, as in "0 - integrated".
            int camera = int.Parse(G_CAMERA.SWITCH.Split('-')[0].Trim());
            // With SWITCH "1 - usb" and one camera, 1 >= 1, so no device starts, no frame comes
            // and capture stays disabled; text without a leading number makes int.Parse throw.
            if (camera >= cameras.Count)
            {
                lblCamera.Text = "No camera found";
                return;
            }

            lblCamera.Text = cameras[camera].Name;
            videoSource = new VideoCaptureDevice(cameras[camera].MonikerString);
            videoSource.NewFrame += new NewFrameEventHandler(this.VideoSource_NewFrame);
            videoSource.Start();
        }

        private void VideoSource_NewFrame(object sender, NewFrameEventArgs eventArgs)
        {
            // Runs on the camera thread, and the camera reuses its frame: a copy is shown on the
            // form's thread. Capture is enabled by the first frame.
            Bitmap frame = (Bitmap)eventArgs.Frame.Clone();
            BeginInvoke((Action)(() =>
            {
                // The old frame is disposed only after the box shows the new one, so the box never
                // paints a disposed bitmap.
                Image old = picCamera.Image;
                picCamera.Image = frame;
                old?.Dispose();
                btnCattura.Enabled = true;
            }));
        }

        private void BtnCattura_Click(object sender, EventArgs e)
        {
            Bitmap frame = (Bitmap)picCamera.Image;
            MemoryStream ms = new MemoryStream();
            frame.Save(ms, ImageFormat.Jpeg);
            byte[] jpeg = ms.ToArray();
            // The frame's DPI goes in the JFIF header (units 1 = dots per inch, then X and Y,
            // big-endian): libgdiplus leaves it undefined, and LeggiImage needs one.
            jpeg[13] = 1;
            // At 300 DPI the bytes become 1, 44 for X and again for Y (300 = 256 + 44); the
            // horizontal resolution stands for both axes.
            jpeg[14] = jpeg[16] = (byte)((int)frame.HorizontalResolution >> 8);
            jpeg[15] = jpeg[17] = (byte)frame.HorizontalResolution;
            File.WriteAllBytes(Path.Combine(Application.StartupPath, "Images", "Webcam.jpg"), jpeg);

            // Setting DialogResult on the modal dialog closes it, which runs WebCam_FormClosing
            // and stops the camera.
            this.DialogResult = DialogResult.OK;
        }

        private void WebCam_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (videoSource != null && videoSource.IsRunning)
            {
                videoSource.SignalToStop();
                videoSource.WaitForStop();
            }
        }

        private void InitializeComponent()
        {
            this.picCamera = new PictureBox();
            this.btnCattura = new Button();
            this.lblCamera = new Label();
            ((System.ComponentModel.ISupportInitialize)(this.picCamera)).BeginInit();
            this.SuspendLayout();
            // 
            // picCamera
            // 
            this.picCamera.BorderStyle = BorderStyle.Fixed3D;
            this.picCamera.Location = new Point(12, 12);
            this.picCamera.Name = "picCamera";
            this.picCamera.Size = new Size(480, 360);
            this.picCamera.SizeMode = PictureBoxSizeMode.Zoom;
            this.picCamera.TabIndex = 0;
            this.picCamera.TabStop = false;
            // 
            // btnCattura
            // 
            this.btnCattura.Enabled = false;
            this.btnCattura.Location = new Point(392, 380);
            this.btnCattura.Name = "btnCattura";
            this.btnCattura.Size = new Size(100, 30);
            this.btnCattura.TabIndex = 1;
            this.btnCattura.Text = "Capture";
            this.btnCattura.UseVisualStyleBackColor = true;
            this.btnCattura.Click += new EventHandler(this.BtnCattura_Click);
            // 
            // lblCamera
            // 
            this.lblCamera.AutoSize = true;
            this.lblCamera.Location = new Point(12, 389);
            this.lblCamera.Name = "lblCamera";
            this.lblCamera.Size = new Size(0, 13);
            this.lblCamera.TabIndex = 2;
            // 
            // WebCam
            // 
            this.AcceptButton = this.btnCattura;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(504, 420);
            this.Controls.Add(this.lblCamera);
            this.Controls.Add(this.btnCattura);
            this.Controls.Add(this.picCamera);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "WebCam";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Acquire from Camera";
            this.FormClosing += new FormClosingEventHandler(this.WebCam_FormClosing);
            this.Load += new EventHandler(this.WebCam_Load);
            ((System.ComponentModel.ISupportInitialize)(this.picCamera)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
