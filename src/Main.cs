/*
 * Acquires a photo from a file, a scanner or a webcam, sends it as a string to a SOAP service with
 * rotation, eye-align, zoom and grey options, shows the returned image scaled to a configured
 * width, and saves it when OK is clicked. At load the Images folder is recreated, settings are
 * read from XML into static fields of the G_ classes, and those values are then copied onto the
 * controls. Each acquisition goes through LeggiImage, which clears the form first and then runs
 * DrawOrig and DoNormalize. A null ImgOrig marks the no-image state that most handlers check
 * before calling the service.
 */
using PhotoNormClient.Properties;
using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;

namespace PhotoNormClient
{
    public class Main : Form
    {
        /// <summary>
        /// The loaded original after resizing; null after Annulla, and handlers skip normalization
        /// while it is null.
        /// </summary>
        Bitmap ImgOrig;
        Bitmap ImgOrigAlign;
        /// <summary>
        /// The service result scaled to P_WIDTH; BtnOK saves it and BtnIcao passes it to the ICAO
        /// dialog.
        /// </summary>
        Bitmap ImgNorm;
        /// <summary>
        /// The bitmap sent to the service; DoNormalize does nothing while it is null.
        /// </summary>
        Bitmap ImgOrigToDo;
        private int MaxWidth = 1024;
        private int MaxHeight = 1024;

        private System.ComponentModel.IContainer components;
        private OpenFileDialog openFileDialogImage;
        private Button openFileImage;
        private Button btnOK;
        private Button btnAbort;
        private Button btnIcao;
        private GroupBox grpOrig;
        private PictureBox ImageOrig;
        private CheckBox ckEyes;
        private GroupBox grpNorma;
        private PictureBox imageNorm;
        private ComboBox cboZoomTypeNorm;
        private CheckBox ckRotation;
        private Button btnScan;
        private Button btnCam;
        private Button btnRefresh;
        private ToolTip toolTipPN;
        private CheckBox ckBN;

        public Main()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Must run after LeggiParametri so values from the file reach the controls. bool.Parse
        /// accepts only "True" or "False" in any case and throws otherwise. Setting Checked fires
        /// the checkbox handlers, which call DrawOrig; ImgOrig is still null at that point, so no
        /// service call is made.
        /// </summary>
        private void ImpostaParametri()
        {
            ckRotation.Checked = bool.Parse(G_MAIN.ROTATION);
            ckEyes.Checked = bool.Parse(G_MAIN.EYESALIGN);
            cboZoomTypeNorm.SelectedItem = G_PRIMARYIMAGE.P_ZOOMTYPE;
        }

        private void LeggiParametri()
        {
            // PNIni.xml holds one element per G_ class with one child per field; a missing file or
            // element keeps the default.
            string NomeFile = Path.Combine(Application.StartupPath, Globals.NomeXML);
            if (!File.Exists(NomeFile)) return;

            XElement xml = XDocument.Load(NomeFile).Root;
            foreach (Type classe in new[] { typeof(G_MAIN), typeof(G_PRIMARYIMAGE), typeof(G_SECONDARYIMAGE), typeof(G_SCANNER), typeof(G_CAMERA) })
            {
                // GetFields returns public fields, and SetValue with a null target writes static
                // ones; values are strings, so each field must be a string. For example,
                // <G_SCANNER><SCANNERRESOLUTION>300</SCANNERRESOLUTION></G_SCANNER> sets
                // G_SCANNER.SCANNERRESOLUTION to "300".
                foreach (FieldInfo campo in classe.GetFields())
                {
                    XElement valore = xml.Element(classe.Name)?.Element(campo.Name);
                    if (valore != null) campo.SetValue(null, valore.Value);
                }
            }
        }

        private void LeggiImage(string NomeFile)
        {
            // Clearing comes first, so a file that fails to load leaves the form reset rather than
            // showing the previous image.
            Annulla();

            imageNorm.Width = 280;
            imageNorm.Height = 340;
            ImageOrig.Width = 280;
            ImageOrig.Height = 340;

            Cursor.Current = Cursors.WaitCursor;

            // The file bitmap is copied and then disposed, so the file is not held open and
            // Scanner.jpg or Webcam.jpg can be deleted before the next acquisition.
            using (Bitmap Img = new Bitmap(NomeFile))
            {
                ImgOrig = new Bitmap(Img);
                // Gives the copy the source's DPI.
                ImgOrig.SetResolution(Img.HorizontalResolution, Img.VerticalResolution);
            }

            Utility U = new Utility();
            // The original is capped at MaxWidth x MaxHeight (1024) before it is uploaded.
            ImgOrig = U.ResizeBitmap(ImgOrig, MaxWidth, MaxHeight);
            ImgOrigToDo = (Bitmap)ImgOrig.Clone();

            Util.adjustPictureBox(ImageOrig, ImgOrig);

            // Starts normalization at once; the wait cursor set above is reset at the end of
            // DoNormalize.
            DrawOrig();
        }

        private void LoadFromFileButton_Click(object sender, EventArgs e)
        {
            if (openFileDialogImage.ShowDialog() == DialogResult.OK)
            {
                LeggiImage(openFileDialogImage.FileName);
            }
        }

        private void BtnAbort_Click(object sender, EventArgs e)
        {
            Annulla();
        }

        private void Annulla()
        {
            ImgOrig = null;
            ImgNorm = null;
            ImgOrigToDo = null;

            imageNorm.Image = Resources.logog;
            ImageOrig.Image = Resources.logog;

            imageNorm.Width = 280;
            imageNorm.Height = 340;
            ImageOrig.Width = 280;
            ImageOrig.Height = 340;

            grpNorma.Text = "PRIMARY IMAGE";

            btnOK.Enabled = false;

        }

        /// <summary>
        /// btnOK is enabled only after a successful DoNormalize, so ImgNorm is set here. Only the
        /// exact string "BMP" selects a bitmap; any other value saves a JPEG. Each click overwrites
        /// the same file in Images.
        /// </summary>
        private void BtnOK_Click(object sender, EventArgs e)
        {
            Utility U = new Utility();
            Bitmap iresize = U.ResizeBitmap(ImgNorm, int.Parse(G_PRIMARYIMAGE.P_WIDTH));

            if (G_PRIMARYIMAGE.P_TYPEIMAGE == "BMP")
            {
                iresize.Save(Path.Combine(Application.StartupPath, "Images", "Normalized.bmp"), System.Drawing.Imaging.ImageFormat.Bmp);
            }
            else
            {
                iresize.Save(Path.Combine(Application.StartupPath, "Images", "Normalized.jpg"), System.Drawing.Imaging.ImageFormat.Jpeg);
            }
            iresize.Dispose();


            MessageBox.Show("Image saved!");
        }

        private void Ckface_CheckedChanged(object sender, EventArgs e)
        {

            if (ImgOrig != null)
            {
                DoNormalize();
            }

        }

        /// <summary>
        /// Points ImgOrigToDo back at ImgOrig, the same object and not a copy, and re-normalizes.
        /// The eye and rotation checkboxes call this so they apply at once, while the zoom and grey
        /// changes only enable refresh.
        /// </summary>
        private void DrawOrig()
        {

            if (ImgOrig != null)
            {
                ImgOrigAlign = ImgOrig;
                ImgOrigToDo = ImgOrig;
                DoNormalize();
            }
        }

        private void DoNormalize()
        {

            Utility U = new Utility();
            if (ImgOrigToDo != null)
            {

                Cursor.Current = Cursors.WaitCursor;

                Utility.ZoomTYpe ZoomType = Utility.ZoomTYpe.NONE;

                // Uses the number before the dash: "1 - Portrait" splits to "1 ", which trims to
                // "1" and gives PORTRAIT. An unmatched value keeps NONE.
                switch (cboZoomTypeNorm.SelectedItem.ToString().Split('-')[0].Trim())
                {
                    case "0":
                        ZoomType = Utility.ZoomTYpe.NONE;
                        break;
                    case "1":
                        ZoomType = Utility.ZoomTYpe.PORTRAIT;
                        break;
                    case "2":
                        ZoomType = Utility.ZoomTYpe.GHOST;
                        break;
                    default:
                        break;
                }
               
                // A new client is created for every call and closed after the result is received.
                PNService.WebServiceSoapClient ws = new PNService.WebServiceSoapClient();
                string _image = "";

                try
                {
                    _image = ws.Elabora(U.BitMapToString(ImgOrigToDo), ckRotation.Checked, ckEyes.Checked, (int)ZoomType, ckBN.Checked, "70", "100", "", "");
                    ws.Close();
                    ImgNorm = U.StringToBitmap(_image);

                }
                catch (Exception exc)
                {
                    // The rethrow skips everything below, so ImgNorm, btnOK and the group title
                    // keep their previous state, and the exception reaches the calling event
                    // handler.
                    Console.Write(exc);
                    throw;
                }

                // Keeps the aspect ratio at the configured width. For a 600x800 result with
                // P_WIDTH "300", 600/300 = 2, so h = 800/2 = 400 and the image becomes 300x400.
                // The value is truncated to an int.
                int h = (int)(ImgNorm.Height / (ImgNorm.Width / double.Parse(G_PRIMARYIMAGE.P_WIDTH)));

                Bitmap myImg = new Bitmap(ImgNorm, new Size(int.Parse(G_PRIMARYIMAGE.P_WIDTH), h));
                myImg.SetResolution(ImgNorm.HorizontalResolution, ImgNorm.VerticalResolution);
                // The service bitmap is disposed once the scaled copy exists.
                ImgNorm.Dispose();
                ImgNorm = myImg;
                Util.adjustPictureBox(imageNorm, ImgNorm);

                btnOK.Enabled = true;
                grpNorma.Text = "PRIMARY IMAGE Normalized";
                // Disabled because the shown result now matches the current options.
                btnRefresh.Enabled = false;

                Cursor.Current = Cursors.Default;

            }

        }

        private void CkFaceBN_CheckedChanged(object sender, EventArgs e)
        {

            if (ImgOrig != null)
            {
                DoNormalize();
            }
        }

        private void CkAggessiveBN_CheckedChanged(object sender, EventArgs e)
        {

            if (ImgOrig != null)
            {
                DoNormalize();
            }
        }

        private void BtnIcao_Click(object sender, EventArgs e)
        {

            if (ImgOrig != null)
            {
                // ImgNorm is passed as it stands; it is still null if normalization has not
                // succeeded.
                ICAO icao = new ICAO(ImgOrig, ImgNorm);
                icao.ShowDialog();
            }

        }

        private void CkEyes_CheckedChanged(object sender, EventArgs e)
        {
            DrawOrig();
        }

        /// <summary>
        /// Marks a pending change only; the zoom takes effect when Refresh is clicked.
        /// </summary>
        private void CboZoomTypeNorm_SelectedIndexChanged(object sender, EventArgs e)
        {
            btnRefresh.Enabled = true;
        }

        private void CboZoomTypeLaser_SelectedIndexChanged(object sender, EventArgs e)
        {
            btnRefresh.Enabled = true;
        }

        private void CkAggessiveBN_CheckedChanged_1(object sender, EventArgs e)
        {
            btnRefresh.Enabled = true;
        }

        private void CkRotation_CheckedChanged(object sender, EventArgs e)
        {
            DrawOrig();
        }

        private void BtnScan_Click(object sender, EventArgs e)
        {

            // Enumerates every device to count them, keeping the last id seen.
            var Devices = WIAScanner.GetDevices();
            int Dispositivi = 0;
            string DeviceId = "";
            foreach (var item in Devices)
            {
                DeviceId = item;
                Dispositivi++;
            }

            // With several devices an empty id is passed; with none DeviceId also stays empty.
            if (Dispositivi > 1)
            {
                ScanWIA("", G_SCANNER.SCANNERRESOLUTION);
            }
            else
            {
                ScanWIA(DeviceId, G_SCANNER.SCANNERRESOLUTION);
            }
        }

        private void ScanWIA(string deviceId, string res)
        {
            // Images is created at load; File.Delete does not throw when the file itself is
            // absent.
            File.Delete(Path.Combine(Application.StartupPath, "Images", "Scanner.jpg"));

            try
            {
                // The native-interface path ignores both deviceId and res.
                if (bool.Parse(G_SCANNER.NATIVEINTERFATE))
                {
                    WIAScanner.ScanNativeInterface(Application.StartupPath, "");
                }
                else
                {
                    // An empty id means several devices or none, and it selects the Scan overload
                    // that takes no device.
                    if (deviceId == "")
                    { WIAScanner.Scan(Application.StartupPath, res); }
                    else
                    {
                        WIAScanner.Scan(deviceId, 1, Application.StartupPath, res);
                    }
                }
            }
            catch (Exception)
            {


            }

            // The load is tried even if scanning failed. The earlier Scanner.jpg was deleted above,
            // and a missing file throws after Annulla, so a failed or cancelled scan leaves the form
            // cleared.
            try
            {
                LeggiImage(Path.Combine(Application.StartupPath, "Images", "Scanner.jpg"));
            }
            catch (Exception)
            {
            }

        }

        private void BtnCam_Click(object sender, EventArgs e)
        {

            WebCam cam = new WebCam();
            File.Delete(Path.Combine(Application.StartupPath, "Images", "Webcam.jpg"));
            cam.ShowDialog();

            try
            {
                // The dialog result is not checked; the image comes only from Webcam.jpg, deleted
                // before the dialog, with the same clearing on failure or cancel as a scan.
                LeggiImage(Path.Combine(Application.StartupPath, "Images", "Webcam.jpg"));
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Applies pending zoom and grey changes by calling the service again.
        /// </summary>
        private void BtnRefresh_Click(object sender, EventArgs e)
        {
            DoNormalize();
        }

        private void Main_Load(object sender, EventArgs e)
        {

            //Show Loader
            Loader loader = new Loader();
            loader.Show();

            // Lets the loader paint before the blocking setup below.
            Application.DoEvents();


            this.MaximizeBox = false;

            toolTipPN.SetToolTip(btnOK, "OK");
            toolTipPN.SetToolTip(openFileImage, "Select file...");
            toolTipPN.SetToolTip(btnScan, "Acquire from Scanner");
            toolTipPN.SetToolTip(btnCam, "Acquire from Camera");
            toolTipPN.SetToolTip(btnIcao, "Test Details");
            toolTipPN.SetToolTip(btnRefresh, "Refresh");
            toolTipPN.SetToolTip(btnAbort, "Clear");
            toolTipPN.SetToolTip(ImageOrig, "Original Image");
            toolTipPN.SetToolTip(imageNorm, "Primary Image");

            try
            {
                // The catch covers failures such as a missing folder on first run; recreating the
                // folder gives the saves, scans and webcam captures a target.
                Directory.Delete(Path.Combine(Application.StartupPath, "Images"), true);
            }
            catch (Exception)
            {
            }
            Directory.CreateDirectory(Path.Combine(Application.StartupPath, "Images"));

            LeggiParametri();

            // Shows the placeholder logo and disables OK before ImpostaParametri pushes the
            // settings onto the controls.
            Annulla();

            ImpostaParametri();



            //Close Loader
            loader.Close();
        }

        private void ckBN_CheckedChanged(object sender, EventArgs e)
        {
            btnRefresh.Enabled = true;
        }

        /// <summary>
        /// The components container owns toolTipPN.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout and event wiring. The zoom items use the "N - label" form that
        /// DoNormalize parses, and btnOK and btnRefresh start disabled.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Main));
            this.openFileDialogImage = new OpenFileDialog();
            this.grpOrig = new GroupBox();
            this.ckRotation = new CheckBox();
            this.ImageOrig = new PictureBox();
            this.ckEyes = new CheckBox();
            this.grpNorma = new GroupBox();
            this.ckBN = new CheckBox();
            this.cboZoomTypeNorm = new ComboBox();
            this.imageNorm = new PictureBox();
            this.toolTipPN = new ToolTip(this.components);
            this.btnRefresh = new Button();
            this.btnCam = new Button();
            this.btnScan = new Button();
            this.btnIcao = new Button();
            this.btnAbort = new Button();
            this.btnOK = new Button();
            this.openFileImage = new Button();
            this.grpOrig.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ImageOrig)).BeginInit();
            this.grpNorma.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imageNorm)).BeginInit();
            this.SuspendLayout();
            // 
            // openFileDialogImage
            // 
            this.openFileDialogImage.Filter = "Image files (*.jpg, *.jpeg, *.png,*.bmp) | *.jpg; *.jpeg; *.png;*.bmp";
            // 
            // grpOrig
            // 
            this.grpOrig.Controls.Add(this.ckRotation);
            this.grpOrig.Controls.Add(this.ImageOrig);
            this.grpOrig.Controls.Add(this.ckEyes);
            this.grpOrig.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.grpOrig.Location = new Point(12, 12);
            this.grpOrig.Name = "grpOrig";
            this.grpOrig.Size = new Size(300, 390);
            this.grpOrig.TabIndex = 83;
            this.grpOrig.TabStop = false;
            this.grpOrig.Text = "ORIGINAL";
            // 
            // ckRotation
            // 
            this.ckRotation.AutoSize = true;
            this.ckRotation.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.ckRotation.Location = new Point(10, 365);
            this.ckRotation.Name = "ckRotation";
            this.ckRotation.Size = new Size(66, 17);
            this.ckRotation.TabIndex = 85;
            this.ckRotation.Text = "Rotation";
            this.ckRotation.UseVisualStyleBackColor = true;
            this.ckRotation.CheckedChanged += new EventHandler(this.CkRotation_CheckedChanged);
            // 
            // ImageOrig
            // 
            this.ImageOrig.BorderStyle = BorderStyle.Fixed3D;
            this.ImageOrig.Location = new Point(10, 18);
            this.ImageOrig.Name = "ImageOrig";
            this.ImageOrig.Size = new Size(280, 341);
            this.ImageOrig.SizeMode = PictureBoxSizeMode.StretchImage;
            this.ImageOrig.TabIndex = 82;
            this.ImageOrig.TabStop = false;
            // 
            // ckEyes
            // 
            this.ckEyes.AutoSize = true;
            this.ckEyes.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.ckEyes.Location = new Point(82, 365);
            this.ckEyes.Name = "ckEyes";
            this.ckEyes.Size = new Size(73, 17);
            this.ckEyes.TabIndex = 84;
            this.ckEyes.Text = "eyes align";
            this.ckEyes.UseVisualStyleBackColor = true;
            this.ckEyes.CheckedChanged += new EventHandler(this.CkEyes_CheckedChanged);
            // 
            // grpNorma
            // 
            this.grpNorma.Controls.Add(this.ckBN);
            this.grpNorma.Controls.Add(this.cboZoomTypeNorm);
            this.grpNorma.Controls.Add(this.imageNorm);
            this.grpNorma.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.grpNorma.Location = new Point(324, 12);
            this.grpNorma.Name = "grpNorma";
            this.grpNorma.Size = new Size(299, 390);
            this.grpNorma.TabIndex = 82;
            this.grpNorma.TabStop = false;
            this.grpNorma.Text = "NORMALIZED";
            // 
            // ckBN
            // 
            this.ckBN.AutoSize = true;
            this.ckBN.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.ckBN.Location = new Point(218, 365);
            this.ckBN.Name = "ckBN";
            this.ckBN.Size = new Size(72, 17);
            this.ckBN.TabIndex = 87;
            this.ckBN.Text = "Only Grey";
            this.ckBN.UseVisualStyleBackColor = true;
            this.ckBN.CheckedChanged += new EventHandler(this.ckBN_CheckedChanged);
            // 
            // cboZoomTypeNorm
            // 
            this.cboZoomTypeNorm.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboZoomTypeNorm.FormattingEnabled = true;
            this.cboZoomTypeNorm.Items.AddRange(new object[] {
            "0 - None",
            "1 - Portrait",
            "2 - Ghost"});
            this.cboZoomTypeNorm.Location = new Point(10, 363);
            this.cboZoomTypeNorm.Name = "cboZoomTypeNorm";
            this.cboZoomTypeNorm.Size = new Size(121, 21);
            this.cboZoomTypeNorm.TabIndex = 86;
            this.cboZoomTypeNorm.SelectedIndexChanged += new EventHandler(this.CboZoomTypeNorm_SelectedIndexChanged);
            // 
            // imageNorm
            // 
            this.imageNorm.BorderStyle = BorderStyle.Fixed3D;
            this.imageNorm.Location = new Point(10, 19);
            this.imageNorm.Name = "imageNorm";
            this.imageNorm.Size = new Size(280, 340);
            this.imageNorm.SizeMode = PictureBoxSizeMode.StretchImage;
            this.imageNorm.TabIndex = 2;
            this.imageNorm.TabStop = false;
            // 
            // btnRefresh
            // 
            this.btnRefresh.BackgroundImageLayout = ImageLayout.Stretch;
            this.btnRefresh.Enabled = false;
            this.btnRefresh.FlatAppearance.BorderSize = 0;
            this.btnRefresh.FlatStyle = FlatStyle.Flat;
            this.btnRefresh.Image = ((Image)(resources.GetObject("btnRefresh.Image")));
            this.btnRefresh.Location = new Point(400, 408);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new Size(70, 70);
            this.btnRefresh.TabIndex = 101;
            this.btnRefresh.UseVisualStyleBackColor = true;
            this.btnRefresh.Click += new EventHandler(this.BtnRefresh_Click);
            // 
            // btnCam
            // 
            this.btnCam.BackgroundImageLayout = ImageLayout.Stretch;
            this.btnCam.FlatAppearance.BorderSize = 0;
            this.btnCam.FlatStyle = FlatStyle.Flat;
            this.btnCam.Image = ((Image)(resources.GetObject("btnCam.Image")));
            this.btnCam.Location = new Point(164, 408);
            this.btnCam.Name = "btnCam";
            this.btnCam.Size = new Size(70, 70);
            this.btnCam.TabIndex = 94;
            this.btnCam.UseVisualStyleBackColor = true;
            this.btnCam.Click += new EventHandler(this.BtnCam_Click);
            // 
            // btnScan
            // 
            this.btnScan.BackgroundImageLayout = ImageLayout.Stretch;
            this.btnScan.FlatAppearance.BorderSize = 0;
            this.btnScan.FlatStyle = FlatStyle.Flat;
            this.btnScan.Image = ((Image)(resources.GetObject("btnScan.Image")));
            this.btnScan.Location = new Point(87, 408);
            this.btnScan.Name = "btnScan";
            this.btnScan.Size = new Size(70, 70);
            this.btnScan.TabIndex = 93;
            this.btnScan.UseVisualStyleBackColor = true;
            this.btnScan.Click += new EventHandler(this.BtnScan_Click);
            // 
            // btnIcao
            // 
            this.btnIcao.BackColor = SystemColors.Control;
            this.btnIcao.BackgroundImageLayout = ImageLayout.Stretch;
            this.btnIcao.FlatAppearance.BorderColor = Color.Black;
            this.btnIcao.FlatAppearance.BorderSize = 0;
            this.btnIcao.FlatStyle = FlatStyle.Flat;
            this.btnIcao.Image = ((Image)(resources.GetObject("btnIcao.Image")));
            this.btnIcao.Location = new Point(285, 408);
            this.btnIcao.Name = "btnIcao";
            this.btnIcao.Size = new Size(70, 70);
            this.btnIcao.TabIndex = 79;
            this.btnIcao.UseVisualStyleBackColor = false;
            this.btnIcao.Click += new EventHandler(this.BtnIcao_Click);
            // 
            // btnAbort
            // 
            this.btnAbort.BackgroundImageLayout = ImageLayout.Stretch;
            this.btnAbort.FlatAppearance.BorderSize = 0;
            this.btnAbort.FlatStyle = FlatStyle.Flat;
            this.btnAbort.Image = ((Image)(resources.GetObject("btnAbort.Image")));
            this.btnAbort.Location = new Point(552, 408);
            this.btnAbort.Name = "btnAbort";
            this.btnAbort.Size = new Size(70, 70);
            this.btnAbort.TabIndex = 53;
            this.btnAbort.UseVisualStyleBackColor = true;
            this.btnAbort.Click += new EventHandler(this.BtnAbort_Click);
            // 
            // btnOK
            // 
            this.btnOK.BackgroundImageLayout = ImageLayout.Stretch;
            this.btnOK.Enabled = false;
            this.btnOK.FlatAppearance.BorderSize = 0;
            this.btnOK.FlatStyle = FlatStyle.Flat;
            this.btnOK.Image = ((Image)(resources.GetObject("btnOK.Image")));
            this.btnOK.Location = new Point(476, 408);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(70, 70);
            this.btnOK.TabIndex = 52;
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new EventHandler(this.BtnOK_Click);
            // 
            // openFileImage
            // 
            this.openFileImage.BackgroundImageLayout = ImageLayout.Stretch;
            this.openFileImage.FlatAppearance.BorderSize = 0;
            this.openFileImage.FlatStyle = FlatStyle.Flat;
            this.openFileImage.Image = ((Image)(resources.GetObject("openFileImage.Image")));
            this.openFileImage.Location = new Point(10, 408);
            this.openFileImage.Name = "openFileImage";
            this.openFileImage.Size = new Size(70, 70);
            this.openFileImage.TabIndex = 51;
            this.openFileImage.UseVisualStyleBackColor = true;
            this.openFileImage.Click += new EventHandler(this.LoadFromFileButton_Click);
            // 
            // Main
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = SystemColors.Control;
            this.ClientSize = new Size(634, 482);
            this.Controls.Add(this.btnRefresh);
            this.Controls.Add(this.btnCam);
            this.Controls.Add(this.btnScan);
            this.Controls.Add(this.grpNorma);
            this.Controls.Add(this.grpOrig);
            this.Controls.Add(this.btnIcao);
            this.Controls.Add(this.btnAbort);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.openFileImage);
            this.FormBorderStyle = FormBorderStyle.Fixed3D;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.Name = "Main";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "PhotoNormClient";
            this.Load += new EventHandler(this.Main_Load);
            this.grpOrig.ResumeLayout(false);
            this.grpOrig.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ImageOrig)).EndInit();
            this.grpNorma.ResumeLayout(false);
            this.grpNorma.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imageNorm)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
