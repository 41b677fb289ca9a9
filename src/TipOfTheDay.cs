namespace TorlaNex
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using System.ComponentModel;
    using System.IO.Compression;
    using System.IO;
    using System.Collections.Generic;
    using System.Net;
    using SimpleLogger;

    public class TipOfTheDay : Form
    {
        /// <summary>
        /// All three paths lie under the same app data folder. The downloaded zip is extracted
        /// there and is expected to yield the PDF and the tip images folder.
        /// </summary>
        internal static String localHelpFile = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "TorlaNex", "TorlaNex.pdf");
        internal static String localHelpFileZip = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "TorlaNex", "HelpFile.zip");
        internal static String helpTipsPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "TorlaNex", "Tip Of The Day images");
        /// <summary>
        /// Static, so the download runs once per process. Later instances load the images that were
        /// already extracted.
        /// </summary>
        internal static Boolean g_helpFileUpdated = false;
        internal static string[] tipImages = null;
        private Button NextTipButton;
        private Button CloseButton;
        private PictureBox pictureBox1;

        int currentTip = 0;
        List<string> tips = new List<string>();
        private System.Windows.Forms.CheckBox cbShowTips;
        private IContainer components = null;



        public TipOfTheDay()
        {
            InitializeComponent();

            // The form shows itself once the images are loaded. If neither a download nor an
            // earlier extraction gives images, it closes or stays hidden.
            DownloadHelpFile();

        }

        private void CloseButton_Click(object sender, EventArgs e)
        {

            Close();
        }



        private void TipOfTheDay_Shown(object sender, EventArgs e)
        {
            this.BringToFront();
        }


        private void NextTipButton_Click(object sender, EventArgs e)
        {
            currentTip++;
            // Wraps from the last tip back to the first.
            currentTip %= tipImages.Length;
            Image shown = pictureBox1.Image;
            pictureBox1.Image = System.Drawing.Image.FromFile(tipImages[currentTip]);
            // The old image is disposed only after the box holds the new one, so the box never
            // shows a disposed image.
            shown?.Dispose();

        }



        internal void DownloadHelpFile()
        {

            using (var wc = new WebClient())
            {
                try
                {



                    if (!g_helpFileUpdated)
                    {

                        System.IO.Directory.CreateDirectory(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "TorlaNex"));

                        String helpURL = "https://downloads.example/YOUR_SITE_KEY/software/TorlaNex Song Projection/HelpFile.zip";

                        wc.DownloadFileCompleted += Wc_DownloadFileCompleted;
                        // Completion is raised through the context captured here, so when this
                        // starts on the UI thread the handler may touch pictureBox1.
                        wc.DownloadFileAsync(new System.Uri(helpURL), localHelpFileZip);


                    }
                    else
                    {

                        tipImages = System.IO.Directory.GetFiles(helpTipsPath);
                        Random rnd = new Random();
                        // Gives 0 to Length-1. An empty folder makes the index throw; the catch
                        // logs it and the form is not shown.
                        int indx = rnd.Next(0, tipImages.Length);
                        currentTip = indx;

                        pictureBox1.Image = System.Drawing.Image.FromFile(tipImages[indx]);

                        this.Show();

                    }


                }
                catch (Exception e)
                {
                    SimpleLogger.SimpleLog.Error(e.Message, true);

                }

            }
        }



        private void Wc_DownloadFileCompleted(object sender, System.ComponentModel.AsyncCompletedEventArgs e)
        {
            try
            {


                if (e.Error == null)

                {
                    g_helpFileUpdated = true;

                    // Old files are removed first because ExtractToDirectory throws when a target
                    // file already exists. File.Delete does nothing if the PDF is absent.
                    if (Directory.Exists(helpTipsPath)) Directory.Delete(helpTipsPath, true);

                    System.IO.File.Delete(localHelpFile);



                    ZipFile.ExtractToDirectory(localHelpFileZip, Path.GetDirectoryName(localHelpFile));
                    System.IO.File.Delete(localHelpFileZip);





                    tipImages = System.IO.Directory.GetFiles(helpTipsPath);
                    Random rnd = new Random();
                    int indx = rnd.Next(0, tipImages.Length);
                    currentTip = indx;

                    pictureBox1.Image = System.Drawing.Image.FromFile(tipImages[indx]);

                    this.Show();

                }

                else

                {
                    // A failed download falls back to images from an earlier extraction. Without
                    // them the form closes.
                    SimpleLog.Error(e.Error.Message + " " + e.Error.Message, true);

                    if (System.IO.Directory.Exists(helpTipsPath))

                    {
                        tipImages = System.IO.Directory.GetFiles(helpTipsPath);
                        Random rnd = new Random();
                        int indx = rnd.Next(0, tipImages.Length);
                        currentTip = indx;

                        pictureBox1.Image = System.Drawing.Image.FromFile(tipImages[indx]);

                        this.Show();

                    }



                    else Close();

                }


            }
            catch (Exception ex)
            {
                SimpleLog.Error(ex.Message, true);


            }

        }

        private void TipOfTheDay_ResizeEnd(object sender, EventArgs e)
        {

        }


        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TipOfTheDay));
            this.NextTipButton = new System.Windows.Forms.Button();
            this.CloseButton = new System.Windows.Forms.Button();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.cbShowTips = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // NextTipButton
            // 
            this.NextTipButton.Location = new System.Drawing.Point(556, 546);
            this.NextTipButton.Margin = new System.Windows.Forms.Padding(4);
            this.NextTipButton.Name = "NextTipButton";
            this.NextTipButton.Size = new System.Drawing.Size(100, 28);
            this.NextTipButton.TabIndex = 0;
            this.NextTipButton.Text = "Next tip...";
            this.NextTipButton.UseVisualStyleBackColor = true;
            this.NextTipButton.Click += new System.EventHandler(this.NextTipButton_Click);
            // 
            // CloseButton
            // 
            this.CloseButton.Location = new System.Drawing.Point(431, 546);
            this.CloseButton.Margin = new System.Windows.Forms.Padding(4);
            this.CloseButton.Name = "CloseButton";
            this.CloseButton.Size = new System.Drawing.Size(100, 28);
            this.CloseButton.TabIndex = 1;
            this.CloseButton.Text = "Close";
            this.CloseButton.UseVisualStyleBackColor = true;
            this.CloseButton.Click += new System.EventHandler(this.CloseButton_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pictureBox1.Location = new System.Drawing.Point(0, 0);
            this.pictureBox1.Margin = new System.Windows.Forms.Padding(4);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(672, 539);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox1.TabIndex = 2;
            this.pictureBox1.TabStop = false;
            // 
            // cbShowTips
            // 
            this.cbShowTips.AutoSize = true;
            this.cbShowTips.Checked = true;
            this.cbShowTips.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbShowTips.Location = new System.Drawing.Point(16, 557);
            this.cbShowTips.Name = "cbShowTips";
            this.cbShowTips.Size = new System.Drawing.Size(143, 20);
            this.cbShowTips.TabIndex = 3;
            this.cbShowTips.Text = "Show tips at startup";
            this.cbShowTips.UseVisualStyleBackColor = true;
            this.cbShowTips.CheckedChanged += new System.EventHandler(this.cbShowTips_CheckedChanged);
            // 
            // TipOfTheDay
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(672, 592);
            this.ControlBox = false;
            this.Controls.Add(this.cbShowTips);
            this.Controls.Add(this.CloseButton);
            this.Controls.Add(this.NextTipButton);
            this.Controls.Add(this.pictureBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "TipOfTheDay";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Usage Tips";
            this.TopMost = true;
            this.Shown += new System.EventHandler(this.TipOfTheDay_Shown);
            this.ResizeEnd += new System.EventHandler(this.TipOfTheDay_ResizeEnd);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private void cbShowTips_CheckedChanged(object sender, EventArgs e)
        {
            // Saved at once, so the choice persists even if the program ends without a normal
            // close.
            TorlaNex.Properties.Settings.Default.ShowStartupTips = cbShowTips.Checked;
            TorlaNex.Properties.Settings.Default.Save();

        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Image.FromFile keeps the file locked until the image is disposed.
            if (disposing) pictureBox1.Image?.Dispose();
            base.Dispose(disposing);
        }



    }

}
