using System.Drawing;
using System.Windows.Forms;

namespace TorlaNex
{
    partial class PerformForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private SplitContainer splitContainer1;
        private System.Windows.Forms.Button btMenu;
        private System.Windows.Forms.Button btDelete;
        private System.Windows.Forms.Button btClose;
        private System.Windows.Forms.Button btScrollDown;
        private System.Windows.Forms.Button btScrollTop;
        private Microsoft.Web.WebView2.WinForms.WebView2 webView21;
        private Panel panSongsList;
        private TextBox textBox1;
        private ComboBox cbScrollDelay;
        private System.Windows.Forms.Timer tmScrollDelay;
        private Label lbRTC;
        private System.Windows.Forms.Timer timerRTC;
        private Button btNextSong;
        private Button btPreviousSong;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            if (disposing) panelFadeTimer?.Dispose();
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            splitContainer1 = new SplitContainer();
            btNextSong = new Button();
            btPreviousSong = new Button();
            lbRTC = new Label();
            textBox1 = new TextBox();
            cbScrollDelay = new ComboBox();
            btMenu = new System.Windows.Forms.Button();
            btDelete = new System.Windows.Forms.Button();
            btClose = new System.Windows.Forms.Button();
            btScrollDown = new System.Windows.Forms.Button();
            btScrollTop = new System.Windows.Forms.Button();
            panSongsList = new Panel();
            webView21 = new Microsoft.Web.WebView2.WinForms.WebView2();
            tmScrollDelay = new System.Windows.Forms.Timer(components);
            timerRTC = new System.Windows.Forms.Timer(components);
            ((System.ComponentModel.ISupportInitialize)splitContainer1).BeginInit();
            splitContainer1.Panel1.SuspendLayout();
            splitContainer1.Panel2.SuspendLayout();
            splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)webView21).BeginInit();
            SuspendLayout();
            // 
            // splitContainer1
            // 
            splitContainer1.Dock = DockStyle.Fill;
            splitContainer1.Location = new System.Drawing.Point(0, 0);
            splitContainer1.Margin = new Padding(3, 2, 3, 2);
            splitContainer1.Name = "splitContainer1";
            splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            splitContainer1.Panel1.BackColor = System.Drawing.Color.WhiteSmoke;
            splitContainer1.Panel1.Controls.Add(btNextSong);
            splitContainer1.Panel1.Controls.Add(btPreviousSong);
            splitContainer1.Panel1.Controls.Add(lbRTC);
            splitContainer1.Panel1.Controls.Add(textBox1);
            splitContainer1.Panel1.Controls.Add(cbScrollDelay);
            splitContainer1.Panel1.Controls.Add(btMenu);
            splitContainer1.Panel1.Controls.Add(btDelete);
            splitContainer1.Panel1.Controls.Add(btClose);
            splitContainer1.Panel1.Controls.Add(btScrollDown);
            splitContainer1.Panel1.Controls.Add(btScrollTop);
            // 
            // splitContainer1.Panel2
            // 
            splitContainer1.Panel2.Controls.Add(panSongsList);
            splitContainer1.Panel2.Controls.Add(webView21);
            splitContainer1.Size = new System.Drawing.Size(1201, 450);
            splitContainer1.SplitterDistance = 225;
            splitContainer1.TabIndex = 0;
            // 
            // btNextSong
            // 
            btNextSong.BackgroundImage = Properties.Resources.Play;
            btNextSong.BackgroundImageLayout = ImageLayout.Zoom;
            btNextSong.Location = new System.Drawing.Point(827, 2);
            btNextSong.Name = "btNextSong";
            btNextSong.Size = new System.Drawing.Size(77, 46);
            btNextSong.TabIndex = 9;
            btNextSong.UseVisualStyleBackColor = true;
            btNextSong.Click += btNextSong_Click;
            // 
            // btPreviousSong
            // 
            btPreviousSong.BackgroundImage = Properties.Resources.Previous;
            btPreviousSong.BackgroundImageLayout = ImageLayout.Zoom;
            btPreviousSong.Location = new System.Drawing.Point(728, 0);
            btPreviousSong.Name = "btPreviousSong";
            btPreviousSong.Size = new System.Drawing.Size(77, 48);
            btPreviousSong.TabIndex = 8;
            btPreviousSong.UseVisualStyleBackColor = true;
            btPreviousSong.Visible = false;
            btPreviousSong.Click += btPreviousSong_Click;
            // 
            // lbRTC
            // 
            lbRTC.AutoSize = true;
            lbRTC.Font = new Font("Microsoft Sans Serif", 13.8F, FontStyle.Regular, GraphicsUnit.Point, 0);
            lbRTC.Location = new System.Drawing.Point(956, 12);
            lbRTC.Margin = new Padding(4, 0, 4, 0);
            lbRTC.Name = "lbRTC";
            lbRTC.Size = new System.Drawing.Size(71, 29);
            lbRTC.TabIndex = 7;
            lbRTC.Text = "00:00";
            // 
            // textBox1
            // 
            textBox1.BorderStyle = BorderStyle.None;
            textBox1.Font = new Font("Microsoft Sans Serif", 10.2F, FontStyle.Regular, GraphicsUnit.Point, 0);
            textBox1.Location = new System.Drawing.Point(328, 6);
            textBox1.Margin = new Padding(3, 2, 3, 2);
            textBox1.Multiline = true;
            textBox1.Name = "textBox1";
            textBox1.ReadOnly = true;
            textBox1.Size = new System.Drawing.Size(59, 42);
            textBox1.TabIndex = 6;
            textBox1.Text = "Scroll delay";
            textBox1.TextAlign = HorizontalAlignment.Center;
            // 
            // cbScrollDelay
            // 
            cbScrollDelay.DropDownStyle = ComboBoxStyle.DropDownList;
            cbScrollDelay.Font = new Font("Microsoft Sans Serif", 15F);
            cbScrollDelay.FormattingEnabled = true;
            cbScrollDelay.Items.AddRange(new object[] { "0", "5", "10", "15", "20", "25", "30" });
            cbScrollDelay.Location = new System.Drawing.Point(387, 6);
            cbScrollDelay.Margin = new Padding(3, 2, 3, 2);
            cbScrollDelay.Name = "cbScrollDelay";
            cbScrollDelay.Size = new System.Drawing.Size(121, 37);
            cbScrollDelay.TabIndex = 5;
            cbScrollDelay.SelectedIndexChanged += cbScrollDelay_SelectedIndexChanged;
            cbScrollDelay.DropDownClosed += cbScrollDelay_DropDownClosed;
            // 
            // btMenu
            // 
            btMenu.Font = new Font("Microsoft Sans Serif", 10.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            btMenu.Location = new System.Drawing.Point(537, 2);
            btMenu.Margin = new Padding(3, 2, 3, 2);
            btMenu.Name = "btMenu";
            btMenu.Size = new System.Drawing.Size(161, 46);
            btMenu.TabIndex = 4;
            btMenu.Text = "Hide song list";
            btMenu.UseVisualStyleBackColor = true;
            btMenu.Click += btMenu_Click;
            // 
            // btDelete
            // 
            btDelete.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btDelete.BackgroundImage = Properties.Resources.dustbin;
            btDelete.BackgroundImageLayout = ImageLayout.Zoom;
            btDelete.Location = new System.Drawing.Point(1049, 4);
            btDelete.Margin = new Padding(3, 2, 3, 2);
            btDelete.Name = "btDelete";
            btDelete.Size = new System.Drawing.Size(80, 44);
            btDelete.TabIndex = 3;
            btDelete.UseVisualStyleBackColor = true;
            btDelete.Click += btDelete_Click;
            // 
            // btClose
            // 
            btClose.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btClose.AutoSize = true;
            btClose.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            btClose.BackgroundImageLayout = ImageLayout.Zoom;
            btClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btClose.Font = new Font("Microsoft Sans Serif", 16.2F);
            btClose.Location = new System.Drawing.Point(1153, 2);
            btClose.Margin = new Padding(3, 2, 3, 2);
            btClose.Name = "btClose";
            btClose.Size = new System.Drawing.Size(45, 44);
            btClose.TabIndex = 2;
            btClose.Text = "X";
            btClose.UseVisualStyleBackColor = true;
            btClose.Click += btClose_Click;
            // 
            // btScrollDown
            // 
            btScrollDown.BackgroundImage = Properties.Resources.scrollDownButton;
            btScrollDown.BackgroundImageLayout = ImageLayout.Zoom;
            btScrollDown.Location = new System.Drawing.Point(167, 2);
            btScrollDown.Margin = new Padding(3, 2, 3, 2);
            btScrollDown.Name = "btScrollDown";
            btScrollDown.Size = new System.Drawing.Size(101, 46);
            btScrollDown.TabIndex = 1;
            btScrollDown.UseVisualStyleBackColor = true;
            btScrollDown.Click += btScrollDown_Click;
            // 
            // btScrollTop
            // 
            btScrollTop.BackgroundImage = Properties.Resources.buttonTop;
            btScrollTop.BackgroundImageLayout = ImageLayout.Zoom;
            btScrollTop.Location = new System.Drawing.Point(33, 2);
            btScrollTop.Margin = new Padding(3, 2, 3, 2);
            btScrollTop.Name = "btScrollTop";
            btScrollTop.Size = new System.Drawing.Size(100, 46);
            btScrollTop.TabIndex = 0;
            btScrollTop.UseVisualStyleBackColor = true;
            btScrollTop.Click += btScrollTop_Click;
            // 
            // panSongsList
            // 
            panSongsList.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            panSongsList.AutoSize = true;
            panSongsList.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            panSongsList.BackColor = Color.Transparent;
            panSongsList.Location = new System.Drawing.Point(1110, 157);
            panSongsList.Margin = new Padding(3, 2, 3, 2);
            panSongsList.MinimumSize = new System.Drawing.Size(69, 50);
            panSongsList.Name = "panSongsList";
            panSongsList.Size = new System.Drawing.Size(69, 50);
            panSongsList.TabIndex = 1;
            // 
            // webView21
            // 
            webView21.AllowExternalDrop = true;
            webView21.CreationProperties = null;
            webView21.DefaultBackgroundColor = Color.White;
            webView21.Dock = DockStyle.Fill;
            webView21.Location = new System.Drawing.Point(0, 0);
            webView21.Margin = new Padding(3, 2, 3, 2);
            webView21.Name = "webView21";
            webView21.Size = new System.Drawing.Size(1201, 221);
            webView21.TabIndex = 0;
            webView21.ZoomFactor = 1D;
            webView21.CoreWebView2InitializationCompleted += webView21_CoreWebView2InitializationCompleted;
            webView21.NavigationCompleted += webView21_NavigationCompleted;
            // 
            // tmScrollDelay
            // 
            this.tmScrollDelay.Interval = 1000;
            this.tmScrollDelay.Tick += new System.EventHandler(this.tmScrollDelay_Tick);
            // 
            // timerRTC
            // 
            timerRTC.Enabled = true;
            timerRTC.Interval = 1000;
            timerRTC.Tick += timerRTC_Tick;
            // 
            // PerformForm
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(1201, 450);
            Controls.Add(splitContainer1);
            FormBorderStyle = FormBorderStyle.None;
            Margin = new Padding(3, 2, 3, 2);
            Name = "PerformForm";
            Text = "PerformForm";
            Shown += PerformForm_Resize;
            Resize += PerformForm_Resize;
            splitContainer1.Panel1.ResumeLayout(false);
            splitContainer1.Panel1.PerformLayout();
            splitContainer1.Panel2.ResumeLayout(false);
            splitContainer1.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)splitContainer1).EndInit();
            splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)webView21).EndInit();
            ResumeLayout(false);
        }

        #endregion
    }
}
