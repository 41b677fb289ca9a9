namespace TorlaNex
{
    public partial class Form1
    {
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.DyslexiaButton = new System.Windows.Forms.Button();
            this.findSongButton = new System.Windows.Forms.Button();
            this.createSongButton = new System.Windows.Forms.Button();
            this.editSongButton = new System.Windows.Forms.Button();
            this.ProjectionButton = new System.Windows.Forms.Button();
            this.aboutButton = new System.Windows.Forms.Button();
            this.helpButton = new System.Windows.Forms.Button();
            this.scrollButton = new System.Windows.Forms.Button();
            this.gotoTopButton = new System.Windows.Forms.Button();
            this.homeButton = new System.Windows.Forms.Button();
            this.songSelectButton = new System.Windows.Forms.Button();
            this.videoBrowseButton2 = new System.Windows.Forms.Button();
            this.slideshowBrowseButton2 = new System.Windows.Forms.Button();
            this.youtubeBrowseButton2 = new System.Windows.Forms.Button();
            this.powerpointBrowseButton2 = new System.Windows.Forms.Button();
            this.recordButton = new System.Windows.Forms.Button();
            this.removeSongButton = new System.Windows.Forms.Button();
            this.fwdsButton = new System.Windows.Forms.Button();
            this.backButton = new System.Windows.Forms.Button();
            this.shrinkButton = new System.Windows.Forms.Button();
            this.growButton = new System.Windows.Forms.Button();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.controlsPanel = new System.Windows.Forms.Panel();
            this.cbPptFullControls = new System.Windows.Forms.CheckBox();
            this.noBackgroundCheckBox = new System.Windows.Forms.CheckBox();
            this.fontShrinkButton = new System.Windows.Forms.Button();
            this.fontGrowButton = new System.Windows.Forms.Button();
            this.dbSongsLabel = new System.Windows.Forms.Label();
            this.mtgSongsLabel = new System.Windows.Forms.Label();
            this.gbSongParts = new System.Windows.Forms.GroupBox();
            this.versesCombo = new System.Windows.Forms.ListBox();
            this.bibleSearchLabel = new System.Windows.Forms.Label();
            this.randomMessageLabel = new System.Windows.Forms.Label();
            this.randomMessage = new System.Windows.Forms.TextBox();
            this.button_FadeToBlank = new System.Windows.Forms.Button();
            this.button_FadeToBackground = new System.Windows.Forms.Button();
            this.button_SendToMainScreen = new System.Windows.Forms.Button();
            this.songsCombo = new System.Windows.Forms.ListBox();
            this.databaseSongsCombo = new System.Windows.Forms.ComboBox();
            this.bibleSearchCombo = new System.Windows.Forms.ComboBox();
            this.bibleVersionCombo = new System.Windows.Forms.ComboBox();
            this.button_addSongToMeeting = new System.Windows.Forms.Button();
            this.button_removeSongFromMeeting = new System.Windows.Forms.Button();
            this.youTubeControls = new System.Windows.Forms.GroupBox();
            this.playButtonY = new System.Windows.Forms.Button();
            this.rewindToStartButtonY = new System.Windows.Forms.Button();
            this.rewindButtonY = new System.Windows.Forms.Button();
            this.fastFwdButtonY = new System.Windows.Forms.Button();
            this.muteButtonY = new System.Windows.Forms.Button();
            this.volUpButtonY = new System.Windows.Forms.Button();
            this.volDownButtonY = new System.Windows.Forms.Button();
            this.powerPointControls = new System.Windows.Forms.GroupBox();
            this.previousPptSlide = new System.Windows.Forms.Button();
            this.nextPptSlide = new System.Windows.Forms.Button();
            this.restartPpt = new System.Windows.Forms.Button();
            this.autoAdvancePpt = new System.Windows.Forms.Button();
            this.stopPpt = new System.Windows.Forms.Button();
            this.pptInterval = new System.Windows.Forms.NumericUpDown();
            this.pptTransitionCounter = new System.Windows.Forms.Label();
            this.bibleControls = new System.Windows.Forms.GroupBox();
            this.scrollUpButton = new System.Windows.Forms.Button();
            this.scrollDownButton = new System.Windows.Forms.Button();
            this.scrollStopButton = new System.Windows.Forms.Button();
            this.scrollTopButton = new System.Windows.Forms.Button();
            this.mediaControls = new System.Windows.Forms.GroupBox();
            this.playButton = new System.Windows.Forms.Button();
            this.pauseButton = new System.Windows.Forms.Button();
            this.stopButton = new System.Windows.Forms.Button();
            this.rewindToStartButton = new System.Windows.Forms.Button();
            this.rewindButton = new System.Windows.Forms.Button();
            this.fastFwdButton = new System.Windows.Forms.Button();
            this.lbElapsedTime = new System.Windows.Forms.Label();
            this.lbTotalTime = new System.Windows.Forms.Label();
            this.mediaTrackbar = new System.Windows.Forms.TrackBar();
            this.slideshowControls = new System.Windows.Forms.GroupBox();
            this.nextSlideButton = new System.Windows.Forms.Button();
            this.previousSlideButton = new System.Windows.Forms.Button();
            this.autoSlideButton = new System.Windows.Forms.Button();
            this.stopSlideButton = new System.Windows.Forms.Button();
            this.slideshowInterval = new System.Windows.Forms.NumericUpDown();
            this.slideshowTransitionCounter = new System.Windows.Forms.Label();
            this.songControls = new System.Windows.Forms.GroupBox();
            this.showSongPartButton = new System.Windows.Forms.Button();
            this.powerpointBrowseButton = new System.Windows.Forms.Button();
            this.videoBrowseButton = new System.Windows.Forms.Button();
            this.slideshowBrowseButton = new System.Windows.Forms.Button();
            this.youtubeBrowseButton = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.toolTipLong = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).BeginInit();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.controlsPanel.SuspendLayout();
            this.gbSongParts.SuspendLayout();
            this.youTubeControls.SuspendLayout();
            this.powerPointControls.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pptInterval)).BeginInit();
            this.bibleControls.SuspendLayout();
            this.mediaControls.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mediaTrackbar)).BeginInit();
            this.slideshowControls.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.slideshowInterval)).BeginInit();
            this.songControls.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.IsSplitterFixed = true;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Margin = new System.Windows.Forms.Padding(1);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.DyslexiaButton);
            this.splitContainer1.Panel1.Controls.Add(this.findSongButton);
            this.splitContainer1.Panel1.Controls.Add(this.createSongButton);
            this.splitContainer1.Panel1.Controls.Add(this.editSongButton);
            this.splitContainer1.Panel1.Controls.Add(this.ProjectionButton);
            this.splitContainer1.Panel1.Controls.Add(this.aboutButton);
            this.splitContainer1.Panel1.Controls.Add(this.helpButton);
            this.splitContainer1.Panel1.Controls.Add(this.scrollButton);
            this.splitContainer1.Panel1.Controls.Add(this.gotoTopButton);
            this.splitContainer1.Panel1.Controls.Add(this.homeButton);
            this.splitContainer1.Panel1.Controls.Add(this.songSelectButton);
            this.splitContainer1.Panel1.Controls.Add(this.videoBrowseButton2);
            this.splitContainer1.Panel1.Controls.Add(this.slideshowBrowseButton2);
            this.splitContainer1.Panel1.Controls.Add(this.youtubeBrowseButton2);
            this.splitContainer1.Panel1.Controls.Add(this.powerpointBrowseButton2);
            this.splitContainer1.Panel1.Controls.Add(this.recordButton);
            this.splitContainer1.Panel1.Controls.Add(this.removeSongButton);
            this.splitContainer1.Panel1.Controls.Add(this.fwdsButton);
            this.splitContainer1.Panel1.Controls.Add(this.backButton);
            this.splitContainer1.Panel1.Controls.Add(this.shrinkButton);
            this.splitContainer1.Panel1.Controls.Add(this.growButton);
            this.splitContainer1.Panel1MinSize = 0;
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.splitContainer2);
            this.splitContainer1.Panel2MinSize = 320;
            this.splitContainer1.Size = new System.Drawing.Size(1093, 446);
            this.splitContainer1.SplitterDistance = 38;
            this.splitContainer1.SplitterWidth = 5;
            this.splitContainer1.TabIndex = 0;
            // 
            // DyslexiaButton
            // 
            this.DyslexiaButton.BackgroundImage = global::TorlaNex.Properties.Resources.guitar;
            this.DyslexiaButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.DyslexiaButton.Location = new System.Drawing.Point(531, 0);
            this.DyslexiaButton.Margin = new System.Windows.Forms.Padding(0);
            this.DyslexiaButton.Name = "DyslexiaButton";
            this.DyslexiaButton.Size = new System.Drawing.Size(88, 44);
            this.DyslexiaButton.TabIndex = 0;
            this.toolTip1.SetToolTip(this.DyslexiaButton, "Switch to practice view");
            this.DyslexiaButton.Click += new System.EventHandler(this.DyslexiaButton_click);
            // 
            // findSongButton
            // 
            this.findSongButton.BackgroundImage = global::TorlaNex.Properties.Resources.findSong;
            this.findSongButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.findSongButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.findSongButton.Location = new System.Drawing.Point(725, 0);
            this.findSongButton.Margin = new System.Windows.Forms.Padding(0);
            this.findSongButton.Name = "findSongButton";
            this.findSongButton.Size = new System.Drawing.Size(44, 44);
            this.findSongButton.TabIndex = 1;
            this.toolTip1.SetToolTip(this.findSongButton, "Search for a song on SongSelect");
            this.findSongButton.Click += new System.EventHandler(this.FindSongButton_click);
            // 
            // createSongButton
            // 
            this.createSongButton.BackgroundImage = global::TorlaNex.Properties.Resources.createSong;
            this.createSongButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.createSongButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.createSongButton.Location = new System.Drawing.Point(775, 0);
            this.createSongButton.Margin = new System.Windows.Forms.Padding(0);
            this.createSongButton.Name = "createSongButton";
            this.createSongButton.Size = new System.Drawing.Size(44, 44);
            this.createSongButton.TabIndex = 2;
            this.toolTip1.SetToolTip(this.createSongButton, "Create a new song");
            this.createSongButton.Click += new System.EventHandler(this.createSongButton_click);
            // 
            // editSongButton
            // 
            this.editSongButton.BackgroundImage = global::TorlaNex.Properties.Resources.editSong;
            this.editSongButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.editSongButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.editSongButton.Location = new System.Drawing.Point(825, 0);
            this.editSongButton.Margin = new System.Windows.Forms.Padding(0);
            this.editSongButton.Name = "editSongButton";
            this.editSongButton.Size = new System.Drawing.Size(44, 44);
            this.editSongButton.TabIndex = 3;
            this.toolTip1.SetToolTip(this.editSongButton, "Edit current song");
            this.editSongButton.Click += new System.EventHandler(this.editSongButton_click);
            // 
            // ProjectionButton
            // 
            this.ProjectionButton.BackgroundImage = global::TorlaNex.Properties.Resources.projector;
            this.ProjectionButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.ProjectionButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.ProjectionButton.Location = new System.Drawing.Point(625, 0);
            this.ProjectionButton.Margin = new System.Windows.Forms.Padding(2);
            this.ProjectionButton.Name = "ProjectionButton";
            this.ProjectionButton.Size = new System.Drawing.Size(78, 44);
            this.ProjectionButton.TabIndex = 8;
            this.toolTip1.SetToolTip(this.ProjectionButton, "Show / hide projection controls");
            this.ProjectionButton.Click += new System.EventHandler(this.enablePreviewScreen_Click);
            // 
            // aboutButton
            // 
            this.aboutButton.BackgroundImage = global::TorlaNex.Properties.Resources.settings;
            this.aboutButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.aboutButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold);
            this.aboutButton.Location = new System.Drawing.Point(450, 0);
            this.aboutButton.Margin = new System.Windows.Forms.Padding(2);
            this.aboutButton.Name = "aboutButton";
            this.aboutButton.Size = new System.Drawing.Size(69, 44);
            this.aboutButton.TabIndex = 7;
            this.toolTip1.SetToolTip(this.aboutButton, "Settings and info");
            this.aboutButton.Click += new System.EventHandler(this.aboutButton_Click);
            // 
            // helpButton
            // 
            this.helpButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.helpButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold);
            this.helpButton.Location = new System.Drawing.Point(388, 0);
            this.helpButton.Margin = new System.Windows.Forms.Padding(2);
            this.helpButton.Name = "helpButton";
            this.helpButton.Size = new System.Drawing.Size(69, 44);
            this.helpButton.TabIndex = 7;
            this.helpButton.Text = "?";
            this.toolTip1.SetToolTip(this.helpButton, "See useful tips");
            this.helpButton.Click += new System.EventHandler(this.helpButton_Click);
            // 
            // scrollButton
            // 
            this.scrollButton.BackgroundImage = global::TorlaNex.Properties.Resources.scrollDownButton;
            this.scrollButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.scrollButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.scrollButton.Location = new System.Drawing.Point(400, 0);
            this.scrollButton.Margin = new System.Windows.Forms.Padding(2);
            this.scrollButton.Name = "scrollButton";
            this.scrollButton.Size = new System.Drawing.Size(44, 44);
            this.scrollButton.TabIndex = 5;
            this.toolTip1.SetToolTip(this.scrollButton, "Start / pause scrolling");
            this.scrollButton.Visible = false;
            this.scrollButton.Click += new System.EventHandler(this.ScrollButton_Click);
            // 
            // gotoTopButton
            // 
            this.gotoTopButton.BackgroundImage = global::TorlaNex.Properties.Resources.buttonTop;
            this.gotoTopButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.gotoTopButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.gotoTopButton.Location = new System.Drawing.Point(350, 0);
            this.gotoTopButton.Margin = new System.Windows.Forms.Padding(2);
            this.gotoTopButton.Name = "gotoTopButton";
            this.gotoTopButton.Size = new System.Drawing.Size(44, 44);
            this.gotoTopButton.TabIndex = 4;
            this.toolTip1.SetToolTip(this.gotoTopButton, "Stop scrolling and return to top");
            this.gotoTopButton.Visible = false;
            this.gotoTopButton.Click += new System.EventHandler(this.buttonTop_Click);
            // 
            // homeButton
            // 
            this.homeButton.BackgroundImage = global::TorlaNex.Properties.Resources.WorshipTeam;
            this.homeButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.homeButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.homeButton.Location = new System.Drawing.Point(300, 0);
            this.homeButton.Margin = new System.Windows.Forms.Padding(4);
            this.homeButton.Name = "homeButton";
            this.homeButton.Size = new System.Drawing.Size(44, 44);
            this.homeButton.TabIndex = 9;
            this.toolTip1.SetToolTip(this.homeButton, "Navigate to home page");
            this.homeButton.Click += new System.EventHandler(this.HomeButton_Click);
            // 
            // songSelectButton
            // 
            this.songSelectButton.BackgroundImage = global::TorlaNex.Properties.Resources.SongSelect;
            this.songSelectButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.songSelectButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.songSelectButton.Location = new System.Drawing.Point(356, 0);
            this.songSelectButton.Margin = new System.Windows.Forms.Padding(4);
            this.songSelectButton.Name = "songSelectButton";
            this.songSelectButton.Size = new System.Drawing.Size(44, 44);
            this.songSelectButton.TabIndex = 10;
            this.toolTip1.SetToolTip(this.songSelectButton, "Navigate to SongSelect page");
            this.songSelectButton.Click += new System.EventHandler(this.songSelectButton_Click);
            // 
            // videoBrowseButton2
            // 
            this.videoBrowseButton2.BackgroundImage = global::TorlaNex.Properties.Resources.video;
            this.videoBrowseButton2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.videoBrowseButton2.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.videoBrowseButton2.Location = new System.Drawing.Point(1038, 0);
            this.videoBrowseButton2.Margin = new System.Windows.Forms.Padding(4);
            this.videoBrowseButton2.Name = "videoBrowseButton2";
            this.videoBrowseButton2.Size = new System.Drawing.Size(44, 44);
            this.videoBrowseButton2.TabIndex = 11;
            this.toolTip1.SetToolTip(this.videoBrowseButton2, "Add media files (mp4, mp3, jpg, gif etc). \nMultiselect is possible.");
            this.videoBrowseButton2.Click += new System.EventHandler(this.videoBrowseButton_click);
            // 
            // slideshowBrowseButton2
            // 
            this.slideshowBrowseButton2.BackgroundImage = global::TorlaNex.Properties.Resources.Slideshow;
            this.slideshowBrowseButton2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.slideshowBrowseButton2.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.slideshowBrowseButton2.Location = new System.Drawing.Point(1088, 0);
            this.slideshowBrowseButton2.Margin = new System.Windows.Forms.Padding(4);
            this.slideshowBrowseButton2.Name = "slideshowBrowseButton2";
            this.slideshowBrowseButton2.Size = new System.Drawing.Size(44, 44);
            this.slideshowBrowseButton2.TabIndex = 12;
            this.toolTip1.SetToolTip(this.slideshowBrowseButton2, "Create a slideshow. \nMultiselect is possible.");
            this.slideshowBrowseButton2.Click += new System.EventHandler(this.slideshowBrowseButton_click);
            // 
            // youtubeBrowseButton2
            // 
            this.youtubeBrowseButton2.BackgroundImage = global::TorlaNex.Properties.Resources.youtube;
            this.youtubeBrowseButton2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.youtubeBrowseButton2.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.youtubeBrowseButton2.Location = new System.Drawing.Point(1138, 0);
            this.youtubeBrowseButton2.Margin = new System.Windows.Forms.Padding(4);
            this.youtubeBrowseButton2.Name = "youtubeBrowseButton2";
            this.youtubeBrowseButton2.Size = new System.Drawing.Size(44, 44);
            this.youtubeBrowseButton2.TabIndex = 13;
            this.toolTip1.SetToolTip(this.youtubeBrowseButton2, "Add a YouTube or Vimeo video");
            this.youtubeBrowseButton2.Click += new System.EventHandler(this.youtubeBrowseButton_click);
            // 
            // powerpointBrowseButton2
            // 
            this.powerpointBrowseButton2.BackgroundImage = global::TorlaNex.Properties.Resources.powerpoint;
            this.powerpointBrowseButton2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.powerpointBrowseButton2.Location = new System.Drawing.Point(1188, 0);
            this.powerpointBrowseButton2.Margin = new System.Windows.Forms.Padding(4);
            this.powerpointBrowseButton2.Name = "powerpointBrowseButton2";
            this.powerpointBrowseButton2.Size = new System.Drawing.Size(44, 44);
            this.powerpointBrowseButton2.TabIndex = 14;
            this.toolTip1.SetToolTip(this.powerpointBrowseButton2, "Add a PowerPoint presentation");
            this.powerpointBrowseButton2.Click += new System.EventHandler(this.powerpointBrowseButton_click);
            // 
            // recordButton
            // 
            this.recordButton.BackgroundImage = global::TorlaNex.Properties.Resources.Record;
            this.recordButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.recordButton.Location = new System.Drawing.Point(1262, 0);
            this.recordButton.Margin = new System.Windows.Forms.Padding(4);
            this.recordButton.Name = "recordButton";
            this.recordButton.Size = new System.Drawing.Size(44, 44);
            this.recordButton.TabIndex = 15;
            this.toolTip1.SetToolTip(this.recordButton, "Open the audio recorder");
            this.recordButton.Click += new System.EventHandler(this.recordButton_click);
            // 
            // removeSongButton
            // 
            this.removeSongButton.BackColor = System.Drawing.Color.AliceBlue;
            this.removeSongButton.BackgroundImage = global::TorlaNex.Properties.Resources.dustbin;
            this.removeSongButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.removeSongButton.Location = new System.Drawing.Point(900, 0);
            this.removeSongButton.Margin = new System.Windows.Forms.Padding(4);
            this.removeSongButton.Name = "removeSongButton";
            this.removeSongButton.Size = new System.Drawing.Size(44, 44);
            this.removeSongButton.TabIndex = 16;
            this.toolTip1.SetToolTip(this.removeSongButton, "Remove highlighted item from meeting");
            this.removeSongButton.UseVisualStyleBackColor = false;
            this.removeSongButton.Click += new System.EventHandler(this.removeSongButton_click);
            // 
            // fwdsButton
            // 
            this.fwdsButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold);
            this.fwdsButton.Location = new System.Drawing.Point(225, 0);
            this.fwdsButton.Margin = new System.Windows.Forms.Padding(2);
            this.fwdsButton.Name = "fwdsButton";
            this.fwdsButton.Size = new System.Drawing.Size(62, 44);
            this.fwdsButton.TabIndex = 3;
            this.fwdsButton.Text = ">";
            this.toolTip1.SetToolTip(this.fwdsButton, "Next page");
            this.fwdsButton.Click += new System.EventHandler(this.forwardButton_Click);
            // 
            // backButton
            // 
            this.backButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold);
            this.backButton.Location = new System.Drawing.Point(150, 0);
            this.backButton.Margin = new System.Windows.Forms.Padding(2);
            this.backButton.Name = "backButton";
            this.backButton.Size = new System.Drawing.Size(62, 44);
            this.backButton.TabIndex = 2;
            this.backButton.Text = "<";
            this.toolTip1.SetToolTip(this.backButton, "Previous page");
            this.backButton.Click += new System.EventHandler(this.backButton_Click);
            // 
            // shrinkButton
            // 
            this.shrinkButton.BackColor = System.Drawing.Color.AliceBlue;
            this.shrinkButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold);
            this.shrinkButton.Location = new System.Drawing.Point(75, 0);
            this.shrinkButton.Margin = new System.Windows.Forms.Padding(2);
            this.shrinkButton.Name = "shrinkButton";
            this.shrinkButton.Size = new System.Drawing.Size(62, 44);
            this.shrinkButton.TabIndex = 1;
            this.shrinkButton.Text = "-";
            this.toolTip1.SetToolTip(this.shrinkButton, "Shrink font");
            this.shrinkButton.UseVisualStyleBackColor = false;
            this.shrinkButton.Click += new System.EventHandler(this.reduceButton_Click);
            // 
            // growButton
            // 
            this.growButton.BackColor = System.Drawing.Color.AliceBlue;
            this.growButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold);
            this.growButton.Location = new System.Drawing.Point(0, 0);
            this.growButton.Margin = new System.Windows.Forms.Padding(2);
            this.growButton.Name = "growButton";
            this.growButton.Size = new System.Drawing.Size(62, 44);
            this.growButton.TabIndex = 0;
            this.growButton.Text = "+";
            this.toolTip1.SetToolTip(this.growButton, "Enlarge font");
            this.growButton.UseVisualStyleBackColor = false;
            this.growButton.Click += new System.EventHandler(this.enlargeButton_Click);
            // 
            // splitContainer2
            // 
            this.splitContainer2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.IsSplitterFixed = true;
            this.splitContainer2.Location = new System.Drawing.Point(0, 0);
            this.splitContainer2.Margin = new System.Windows.Forms.Padding(1);
            this.splitContainer2.Name = "splitContainer2";
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1MinSize = 320;
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.Controls.Add(this.controlsPanel);
            this.splitContainer2.Panel2MinSize = 0;
            this.splitContainer2.Size = new System.Drawing.Size(1093, 403);
            this.splitContainer2.SplitterDistance = 400;
            this.splitContainer2.SplitterWidth = 5;
            this.splitContainer2.TabIndex = 0;
            // 
            // controlsPanel
            // 
            this.controlsPanel.BackColor = System.Drawing.SystemColors.ControlDark;
            this.controlsPanel.Controls.Add(this.cbPptFullControls);
            this.controlsPanel.Controls.Add(this.noBackgroundCheckBox);
            this.controlsPanel.Controls.Add(this.fontShrinkButton);
            this.controlsPanel.Controls.Add(this.fontGrowButton);
            this.controlsPanel.Controls.Add(this.dbSongsLabel);
            this.controlsPanel.Controls.Add(this.mtgSongsLabel);
            this.controlsPanel.Controls.Add(this.gbSongParts);
            this.controlsPanel.Controls.Add(this.bibleSearchLabel);
            this.controlsPanel.Controls.Add(this.randomMessageLabel);
            this.controlsPanel.Controls.Add(this.randomMessage);
            this.controlsPanel.Controls.Add(this.button_FadeToBlank);
            this.controlsPanel.Controls.Add(this.button_FadeToBackground);
            this.controlsPanel.Controls.Add(this.button_SendToMainScreen);
            this.controlsPanel.Controls.Add(this.songsCombo);
            this.controlsPanel.Controls.Add(this.databaseSongsCombo);
            this.controlsPanel.Controls.Add(this.bibleSearchCombo);
            this.controlsPanel.Controls.Add(this.bibleVersionCombo);
            this.controlsPanel.Controls.Add(this.button_addSongToMeeting);
            this.controlsPanel.Controls.Add(this.button_removeSongFromMeeting);
            this.controlsPanel.Controls.Add(this.youTubeControls);
            this.controlsPanel.Controls.Add(this.powerPointControls);
            this.controlsPanel.Controls.Add(this.bibleControls);
            this.controlsPanel.Controls.Add(this.mediaControls);
            this.controlsPanel.Controls.Add(this.slideshowControls);
            this.controlsPanel.Controls.Add(this.songControls);
            this.controlsPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.controlsPanel.Location = new System.Drawing.Point(0, 0);
            this.controlsPanel.Margin = new System.Windows.Forms.Padding(4);
            this.controlsPanel.Name = "controlsPanel";
            this.controlsPanel.Size = new System.Drawing.Size(688, 403);
            this.controlsPanel.TabIndex = 3;
            this.controlsPanel.Visible = false;
            this.controlsPanel.LocationChanged += new System.EventHandler(this.controlsPanelSizeChanged);
            this.controlsPanel.SizeChanged += new System.EventHandler(this.controlsPanelSizeChanged);
            this.controlsPanel.VisibleChanged += new System.EventHandler(this.controlsPanelSizeChanged);
            // 
            // cbPptFullControls
            // 
            this.cbPptFullControls.AutoSize = true;
            this.cbPptFullControls.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbPptFullControls.Location = new System.Drawing.Point(563, 10);
            this.cbPptFullControls.Margin = new System.Windows.Forms.Padding(4);
            this.cbPptFullControls.Name = "cbPptFullControls";
            this.cbPptFullControls.TabIndex = 30;
            this.cbPptFullControls.Text = "Full\ncontrols";
            this.cbPptFullControls.UseVisualStyleBackColor = false;
            this.cbPptFullControls.Visible = false;
            // 
            // noBackgroundCheckBox
            // 
            this.noBackgroundCheckBox.AutoSize = true;
            this.noBackgroundCheckBox.BackColor = System.Drawing.Color.AliceBlue;
            this.noBackgroundCheckBox.Location = new System.Drawing.Point(562, 6);
            this.noBackgroundCheckBox.Margin = new System.Windows.Forms.Padding(4);
            this.noBackgroundCheckBox.Name = "noBackgroundCheckBox";
            this.noBackgroundCheckBox.Size = new System.Drawing.Size(122, 20);
            this.noBackgroundCheckBox.TabIndex = 14;
            this.noBackgroundCheckBox.Text = "No background";
            this.noBackgroundCheckBox.UseVisualStyleBackColor = false;
            this.noBackgroundCheckBox.CheckedChanged += new System.EventHandler(this.noBackgroundCheckBox_changed);
            // 
            // fontShrinkButton
            // 
            this.fontShrinkButton.BackgroundImage = global::TorlaNex.Properties.Resources.decFontSize32;
            this.fontShrinkButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.fontShrinkButton.Location = new System.Drawing.Point(462, 6);
            this.fontShrinkButton.Margin = new System.Windows.Forms.Padding(4);
            this.fontShrinkButton.Name = "fontShrinkButton";
            this.fontShrinkButton.Size = new System.Drawing.Size(42, 42);
            this.fontShrinkButton.TabIndex = 11;
            this.toolTip1.SetToolTip(this.fontShrinkButton, "Make the song text smaller");
            this.fontShrinkButton.Click += new System.EventHandler(this.fontShrinkButton_click);
            // 
            // fontGrowButton
            // 
            this.fontGrowButton.BackgroundImage = global::TorlaNex.Properties.Resources.incFontSize32;
            this.fontGrowButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.fontGrowButton.Location = new System.Drawing.Point(512, 6);
            this.fontGrowButton.Margin = new System.Windows.Forms.Padding(4);
            this.fontGrowButton.Name = "fontGrowButton";
            this.fontGrowButton.Size = new System.Drawing.Size(42, 42);
            this.fontGrowButton.TabIndex = 12;
            this.toolTip1.SetToolTip(this.fontGrowButton, "Make the song text larger");
            this.fontGrowButton.Click += new System.EventHandler(this.fontGrowButton_click);
            // 
            // dbSongsLabel
            // 
            this.dbSongsLabel.AutoSize = true;
            this.dbSongsLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.dbSongsLabel.Location = new System.Drawing.Point(12, 65);
            this.dbSongsLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.dbSongsLabel.Name = "dbSongsLabel";
            this.dbSongsLabel.Size = new System.Drawing.Size(131, 20);
            this.dbSongsLabel.TabIndex = 13;
            this.dbSongsLabel.Text = "Database songs";
            this.dbSongsLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // mtgSongsLabel
            // 
            this.mtgSongsLabel.AutoSize = true;
            this.mtgSongsLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.mtgSongsLabel.Location = new System.Drawing.Point(12, 106);
            this.mtgSongsLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.mtgSongsLabel.Name = "mtgSongsLabel";
            this.mtgSongsLabel.Size = new System.Drawing.Size(118, 20);
            this.mtgSongsLabel.TabIndex = 13;
            this.mtgSongsLabel.Text = "Meeting songs";
            this.mtgSongsLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // gbSongParts
            // 
            this.gbSongParts.Controls.Add(this.versesCombo);
            this.gbSongParts.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.gbSongParts.Location = new System.Drawing.Point(431, 106);
            this.gbSongParts.Margin = new System.Windows.Forms.Padding(4);
            this.gbSongParts.Name = "gbSongParts";
            this.gbSongParts.Padding = new System.Windows.Forms.Padding(4);
            this.gbSongParts.Size = new System.Drawing.Size(125, 312);
            this.gbSongParts.TabIndex = 15;
            this.gbSongParts.TabStop = false;
            this.gbSongParts.Text = "Song parts";
            // 
            // versesCombo
            // 
            this.versesCombo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.versesCombo.Enabled = false;
            this.versesCombo.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.versesCombo.ItemHeight = 25;
            this.versesCombo.Location = new System.Drawing.Point(4, 23);
            this.versesCombo.Margin = new System.Windows.Forms.Padding(4);
            this.versesCombo.MultiColumn = true;
            this.versesCombo.Name = "versesCombo";
            this.versesCombo.Size = new System.Drawing.Size(117, 285);
            this.versesCombo.TabIndex = 0;
            this.versesCombo.SelectedIndexChanged += new System.EventHandler(this.versesCombo_SelectedIndexChanged);
            this.versesCombo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.versesCombo_KeyDown);
            this.versesCombo.GotFocus += new System.EventHandler(this.VersesCombo_GotFocus);
            // 
            // bibleSearchLabel
            // 
            this.bibleSearchLabel.AutoSize = true;
            this.bibleSearchLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.bibleSearchLabel.Location = new System.Drawing.Point(431, 254);
            this.bibleSearchLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.bibleSearchLabel.Name = "bibleSearchLabel";
            this.bibleSearchLabel.Size = new System.Drawing.Size(103, 20);
            this.bibleSearchLabel.TabIndex = 16;
            this.bibleSearchLabel.Text = "Bible search";
            this.toolTipLong.SetToolTip(this.bibleSearchLabel, "Type reference, e.g. Ex 15 or Gal 3;2-8\n Then press Enter.");
            // 
            // randomMessageLabel
            // 
            this.randomMessageLabel.AutoSize = true;
            this.randomMessageLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.randomMessageLabel.Location = new System.Drawing.Point(431, 216);
            this.randomMessageLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.randomMessageLabel.Name = "randomMessageLabel";
            this.randomMessageLabel.Size = new System.Drawing.Size(144, 20);
            this.randomMessageLabel.TabIndex = 17;
            this.randomMessageLabel.Text = "Random message";
            this.randomMessageLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.toolTip1.SetToolTip(this.randomMessageLabel, "Display a message on the screen");
            // 
            // randomMessage
            // 
            this.randomMessage.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.randomMessage.Location = new System.Drawing.Point(431, 229);
            this.randomMessage.Margin = new System.Windows.Forms.Padding(4);
            this.randomMessage.Name = "randomMessage";
            this.randomMessage.Size = new System.Drawing.Size(499, 30);
            this.randomMessage.TabIndex = 18;
            this.toolTip1.SetToolTip(this.randomMessage, "Display a message on the screen");
            this.randomMessage.KeyUp += new System.Windows.Forms.KeyEventHandler(this.RandomMessage_KeyUp);
            // 
            // button_FadeToBlank
            // 
            this.button_FadeToBlank.Location = new System.Drawing.Point(356, 6);
            this.button_FadeToBlank.Margin = new System.Windows.Forms.Padding(4);
            this.button_FadeToBlank.Name = "button_FadeToBlank";
            this.button_FadeToBlank.Size = new System.Drawing.Size(94, 44);
            this.button_FadeToBlank.TabIndex = 10;
            this.button_FadeToBlank.Text = "Fade to blank";
            this.toolTip1.SetToolTip(this.button_FadeToBlank, "Makes the projection screen go black");
            this.button_FadeToBlank.Visible = false;
            this.button_FadeToBlank.Click += new System.EventHandler(this.FadeToBlank_click);
            // 
            // button_FadeToBackground
            // 
            this.button_FadeToBackground.BackColor = System.Drawing.Color.AliceBlue;
            this.button_FadeToBackground.Location = new System.Drawing.Point(250, 6);
            this.button_FadeToBackground.Margin = new System.Windows.Forms.Padding(4);
            this.button_FadeToBackground.Name = "button_FadeToBackground";
            this.button_FadeToBackground.Size = new System.Drawing.Size(94, 44);
            this.button_FadeToBackground.TabIndex = 1;
            this.button_FadeToBackground.Text = "Fade to background";
            this.toolTip1.SetToolTip(this.button_FadeToBackground, "Removes the words from the projection screen. \nAny background image still shows" +
        ".");
            this.button_FadeToBackground.UseVisualStyleBackColor = false;
            this.button_FadeToBackground.Visible = false;
            this.button_FadeToBackground.Click += new System.EventHandler(this.FadeToBackground_click);
            // 
            // button_SendToMainScreen
            // 
            this.button_SendToMainScreen.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Bold);
            this.button_SendToMainScreen.Location = new System.Drawing.Point(12, 6);
            this.button_SendToMainScreen.Margin = new System.Windows.Forms.Padding(0);
            this.button_SendToMainScreen.Name = "button_SendToMainScreen";
            this.button_SendToMainScreen.Size = new System.Drawing.Size(219, 44);
            this.button_SendToMainScreen.TabIndex = 10;
            this.button_SendToMainScreen.Text = "Send to main screen";
            this.button_SendToMainScreen.Click += new System.EventHandler(this.SendToMainScreen_click);
            // 
            // songsCombo
            // 
            this.songsCombo.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.songsCombo.FormattingEnabled = true;
            this.songsCombo.ItemHeight = 25;
            this.songsCombo.Location = new System.Drawing.Point(12, 134);
            this.songsCombo.Margin = new System.Windows.Forms.Padding(0);
            this.songsCombo.Name = "songsCombo";
            this.songsCombo.Size = new System.Drawing.Size(393, 179);
            this.songsCombo.TabIndex = 19;
            this.songsCombo.Tag = "";
            this.songsCombo.SelectedIndexChanged += new System.EventHandler(this.songsCombo_SelectedIndexChanged);
            this.songsCombo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.versesCombo_KeyDown);
            this.songsCombo.GotFocus += new System.EventHandler(this.songsCombo_GotFocus);
            this.songsCombo.MouseDown += new System.Windows.Forms.MouseEventHandler(this.songsCombo_MouseDown);
            this.songsCombo.MouseMove += new System.Windows.Forms.MouseEventHandler(this.songsCombo_MouseMove);
            this.songsCombo.MouseUp += new System.Windows.Forms.MouseEventHandler(this.songsCombo_MouseUp);
            // 
            // databaseSongsCombo
            // 
            this.databaseSongsCombo.Enabled = false;
            this.databaseSongsCombo.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.databaseSongsCombo.IntegralHeight = false;
            this.databaseSongsCombo.Location = new System.Drawing.Point(169, 60);
            this.databaseSongsCombo.Margin = new System.Windows.Forms.Padding(0);
            this.databaseSongsCombo.MaxDropDownItems = 10;
            this.databaseSongsCombo.Name = "databaseSongsCombo";
            this.databaseSongsCombo.Size = new System.Drawing.Size(549, 33);
            this.databaseSongsCombo.TabIndex = 9;
            this.databaseSongsCombo.Tag = "";
            this.databaseSongsCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.databaseSongsCombo.KeyUp += new System.Windows.Forms.KeyEventHandler(this.DatabaseSongsCombo_KeyUp);
            this.toolTip1.SetToolTip(this.databaseSongsCombo, "Start typing name of song, or use dropdown");
            // 
            // bibleSearchCombo
            // 
            this.bibleSearchCombo.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.bibleSearchCombo.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.bibleSearchCombo.Enabled = false;
            this.bibleSearchCombo.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.bibleSearchCombo.FormattingEnabled = true;
            this.bibleSearchCombo.Location = new System.Drawing.Point(431, 278);
            this.bibleSearchCombo.Margin = new System.Windows.Forms.Padding(0);
            this.bibleSearchCombo.MaxDropDownItems = 10;
            this.bibleSearchCombo.Name = "bibleSearchCombo";
            this.bibleSearchCombo.Size = new System.Drawing.Size(224, 33);
            this.bibleSearchCombo.TabIndex = 20;
            this.bibleSearchCombo.Tag = "";
            this.toolTipLong.SetToolTip(this.bibleSearchCombo, "Type reference, e.g. Ex 15 or Gal 3;2-8\n Then press Enter.");
            this.bibleSearchCombo.KeyUp += new System.Windows.Forms.KeyEventHandler(this.bibleSearchCombo_KeyUp);
            this.bibleSearchCombo.SelectedIndexChanged += new System.EventHandler(this.BibleSearchCombo_SelectedIndexChanged);
            // 
            // bibleVersionCombo
            // 
            this.bibleVersionCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.bibleVersionCombo.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.bibleVersionCombo.FormattingEnabled = true;
            this.bibleVersionCombo.Location = new System.Drawing.Point(431, 278);
            this.bibleVersionCombo.Margin = new System.Windows.Forms.Padding(0);
            this.bibleVersionCombo.MaxDropDownItems = 10;
            this.bibleVersionCombo.Name = "bibleVersionCombo";
            this.bibleVersionCombo.Size = new System.Drawing.Size(99, 33);
            this.bibleVersionCombo.TabIndex = 21;
            this.toolTipLong.SetToolTip(this.bibleVersionCombo, "Choose a Bible translation.");
            this.bibleVersionCombo.KeyUp += new System.Windows.Forms.KeyEventHandler(this.bibleSearchCombo_KeyUp);
            // 
            // button_addSongToMeeting
            // 
            this.button_addSongToMeeting.Location = new System.Drawing.Point(812, 60);
            this.button_addSongToMeeting.Margin = new System.Windows.Forms.Padding(4);
            this.button_addSongToMeeting.Name = "button_addSongToMeeting";
            this.button_addSongToMeeting.Size = new System.Drawing.Size(48, 35);
            this.button_addSongToMeeting.TabIndex = 22;
            this.button_addSongToMeeting.Text = "Add";
            this.toolTip1.SetToolTip(this.button_addSongToMeeting, "Add selected song to meeting");
            this.button_addSongToMeeting.Click += new System.EventHandler(this.addSongToMeeting_click);
            // 
            // button_removeSongFromMeeting
            // 
            this.button_removeSongFromMeeting.Location = new System.Drawing.Point(138, 100);
            this.button_removeSongFromMeeting.Margin = new System.Windows.Forms.Padding(4);
            this.button_removeSongFromMeeting.Name = "button_removeSongFromMeeting";
            this.button_removeSongFromMeeting.Size = new System.Drawing.Size(72, 35);
            this.button_removeSongFromMeeting.TabIndex = 23;
            this.button_removeSongFromMeeting.Text = "Remove";
            this.toolTip1.SetToolTip(this.button_removeSongFromMeeting, "Remove highlighted item from meeting");
            this.button_removeSongFromMeeting.Click += new System.EventHandler(this.removeSongFromMeeting_click);
            // 
            // youTubeControls
            // 
            this.youTubeControls.Controls.Add(this.playButtonY);
            this.youTubeControls.Controls.Add(this.rewindToStartButtonY);
            this.youTubeControls.Controls.Add(this.rewindButtonY);
            this.youTubeControls.Controls.Add(this.fastFwdButtonY);
            this.youTubeControls.Controls.Add(this.muteButtonY);
            this.youTubeControls.Controls.Add(this.volUpButtonY);
            this.youTubeControls.Controls.Add(this.volDownButtonY);
            this.youTubeControls.Location = new System.Drawing.Point(200, 325);
            this.youTubeControls.Margin = new System.Windows.Forms.Padding(4);
            this.youTubeControls.Name = "youTubeControls";
            this.youTubeControls.Padding = new System.Windows.Forms.Padding(4);
            this.youTubeControls.Size = new System.Drawing.Size(412, 75);
            this.youTubeControls.TabIndex = 24;
            this.youTubeControls.TabStop = false;
            this.youTubeControls.Text = "Video Controls";
            this.youTubeControls.Visible = false;
            // 
            // playButtonY
            // 
            this.playButtonY.BackgroundImage = global::TorlaNex.Properties.Resources.PlayPause;
            this.playButtonY.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.playButtonY.Location = new System.Drawing.Point(12, 19);
            this.playButtonY.Margin = new System.Windows.Forms.Padding(4);
            this.playButtonY.Name = "playButtonY";
            this.playButtonY.Size = new System.Drawing.Size(50, 50);
            this.playButtonY.TabIndex = 0;
            this.toolTip1.SetToolTip(this.playButtonY, "Play/pause the media");
            this.playButtonY.Click += new System.EventHandler(this.playButtonY_click);
            this.playButtonY.MouseLeave += new System.EventHandler(this.PlayButtonY_MouseLeave);
            // 
            // rewindToStartButtonY
            // 
            this.rewindToStartButtonY.BackColor = System.Drawing.Color.AliceBlue;
            this.rewindToStartButtonY.BackgroundImage = global::TorlaNex.Properties.Resources.Home;
            this.rewindToStartButtonY.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.rewindToStartButtonY.Location = new System.Drawing.Point(69, 19);
            this.rewindToStartButtonY.Margin = new System.Windows.Forms.Padding(4);
            this.rewindToStartButtonY.Name = "rewindToStartButtonY";
            this.rewindToStartButtonY.Size = new System.Drawing.Size(50, 50);
            this.rewindToStartButtonY.TabIndex = 1;
            this.toolTip1.SetToolTip(this.rewindToStartButtonY, "Rewind to start");
            this.rewindToStartButtonY.UseVisualStyleBackColor = false;
            this.rewindToStartButtonY.Click += new System.EventHandler(this.rewindToStartButtonY_click);
            this.rewindToStartButtonY.MouseLeave += new System.EventHandler(this.RewindButtonY_MouseLeave);
            // 
            // rewindButtonY
            // 
            this.rewindButtonY.BackgroundImage = global::TorlaNex.Properties.Resources.Rewind;
            this.rewindButtonY.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.rewindButtonY.Location = new System.Drawing.Point(125, 19);
            this.rewindButtonY.Margin = new System.Windows.Forms.Padding(4);
            this.rewindButtonY.Name = "rewindButtonY";
            this.rewindButtonY.Size = new System.Drawing.Size(50, 50);
            this.rewindButtonY.TabIndex = 2;
            this.toolTip1.SetToolTip(this.rewindButtonY, "Rewind");
            this.rewindButtonY.Click += new System.EventHandler(this.rewindButtonY_click);
            this.rewindButtonY.MouseLeave += new System.EventHandler(this.RewindButtonY_MouseLeave);
            // 
            // fastFwdButtonY
            // 
            this.fastFwdButtonY.BackgroundImage = global::TorlaNex.Properties.Resources.Forward;
            this.fastFwdButtonY.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.fastFwdButtonY.Location = new System.Drawing.Point(181, 19);
            this.fastFwdButtonY.Margin = new System.Windows.Forms.Padding(4);
            this.fastFwdButtonY.Name = "fastFwdButtonY";
            this.fastFwdButtonY.Size = new System.Drawing.Size(50, 50);
            this.fastFwdButtonY.TabIndex = 3;
            this.toolTip1.SetToolTip(this.fastFwdButtonY, "Fast Forward");
            this.fastFwdButtonY.Click += new System.EventHandler(this.fastFwdButtonY_click);
            this.fastFwdButtonY.MouseLeave += new System.EventHandler(this.FastFwdButtonY_MouseLeave);
            // 
            // muteButtonY
            // 
            this.muteButtonY.BackColor = System.Drawing.Color.AliceBlue;
            this.muteButtonY.BackgroundImage = global::TorlaNex.Properties.Resources.Mute;
            this.muteButtonY.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.muteButtonY.Location = new System.Drawing.Point(238, 19);
            this.muteButtonY.Margin = new System.Windows.Forms.Padding(4);
            this.muteButtonY.Name = "muteButtonY";
            this.muteButtonY.Size = new System.Drawing.Size(50, 50);
            this.muteButtonY.TabIndex = 4;
            this.toolTip1.SetToolTip(this.muteButtonY, "Mute the media");
            this.muteButtonY.UseVisualStyleBackColor = false;
            this.muteButtonY.Click += new System.EventHandler(this.muteButtonY_click);
            // 
            // volUpButtonY
            // 
            this.volUpButtonY.BackColor = System.Drawing.Color.AliceBlue;
            this.volUpButtonY.BackgroundImage = global::TorlaNex.Properties.Resources.VolInc;
            this.volUpButtonY.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.volUpButtonY.Location = new System.Drawing.Point(350, 19);
            this.volUpButtonY.Margin = new System.Windows.Forms.Padding(4);
            this.volUpButtonY.Name = "volUpButtonY";
            this.volUpButtonY.Size = new System.Drawing.Size(50, 50);
            this.volUpButtonY.TabIndex = 5;
            this.toolTip1.SetToolTip(this.volUpButtonY, "Increase the volume");
            this.volUpButtonY.UseVisualStyleBackColor = false;
            this.volUpButtonY.Click += new System.EventHandler(this.volUpButtonY_click);
            this.volUpButtonY.MouseLeave += new System.EventHandler(this.volUpButtonY_MouseLeave);
            // 
            // volDownButtonY
            // 
            this.volDownButtonY.BackColor = System.Drawing.Color.AliceBlue;
            this.volDownButtonY.BackgroundImage = global::TorlaNex.Properties.Resources.VolDec;
            this.volDownButtonY.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.volDownButtonY.Location = new System.Drawing.Point(294, 19);
            this.volDownButtonY.Margin = new System.Windows.Forms.Padding(4);
            this.volDownButtonY.Name = "volDownButtonY";
            this.volDownButtonY.Size = new System.Drawing.Size(50, 50);
            this.volDownButtonY.TabIndex = 6;
            this.toolTip1.SetToolTip(this.volDownButtonY, "Decrease the volume");
            this.volDownButtonY.UseVisualStyleBackColor = false;
            this.volDownButtonY.Click += new System.EventHandler(this.volDownButtonY_click);
            this.volDownButtonY.MouseLeave += new System.EventHandler(this.volDownButtonY_MouseLeave);
            // 
            // powerPointControls
            // 
            this.powerPointControls.BackColor = System.Drawing.Color.AliceBlue;
            this.powerPointControls.Controls.Add(this.previousPptSlide);
            this.powerPointControls.Controls.Add(this.nextPptSlide);
            this.powerPointControls.Controls.Add(this.restartPpt);
            this.powerPointControls.Controls.Add(this.autoAdvancePpt);
            this.powerPointControls.Controls.Add(this.stopPpt);
            this.powerPointControls.Controls.Add(this.pptInterval);
            this.powerPointControls.Controls.Add(this.pptTransitionCounter);
            this.powerPointControls.Location = new System.Drawing.Point(200, 325);
            this.powerPointControls.Margin = new System.Windows.Forms.Padding(4);
            this.powerPointControls.Name = "powerPointControls";
            this.powerPointControls.Padding = new System.Windows.Forms.Padding(4);
            this.powerPointControls.Size = new System.Drawing.Size(409, 75);
            this.powerPointControls.TabIndex = 25;
            this.powerPointControls.TabStop = false;
            this.powerPointControls.Text = "PowerPoint Controls";
            this.powerPointControls.Visible = false;
            // 
            // previousPptSlide
            // 
            this.previousPptSlide.BackColor = System.Drawing.Color.AliceBlue;
            this.previousPptSlide.BackgroundImage = global::TorlaNex.Properties.Resources.Previous;
            this.previousPptSlide.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.previousPptSlide.Location = new System.Drawing.Point(69, 19);
            this.previousPptSlide.Margin = new System.Windows.Forms.Padding(4);
            this.previousPptSlide.Name = "previousPptSlide";
            this.previousPptSlide.Size = new System.Drawing.Size(50, 50);
            this.previousPptSlide.TabIndex = 0;
            this.toolTip1.SetToolTip(this.previousPptSlide, "Previous slide");
            this.previousPptSlide.UseVisualStyleBackColor = false;
            this.previousPptSlide.Click += new System.EventHandler(this.previousPptSlide_click);
            this.previousPptSlide.MouseLeave += new System.EventHandler(this.previousPptSlide_MouseLeave);
            // 
            // nextPptSlide
            // 
            this.nextPptSlide.BackColor = System.Drawing.Color.AliceBlue;
            this.nextPptSlide.BackgroundImage = global::TorlaNex.Properties.Resources.Play;
            this.nextPptSlide.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.nextPptSlide.Location = new System.Drawing.Point(12, 19);
            this.nextPptSlide.Margin = new System.Windows.Forms.Padding(4);
            this.nextPptSlide.Name = "nextPptSlide";
            this.nextPptSlide.Size = new System.Drawing.Size(50, 50);
            this.nextPptSlide.TabIndex = 1;
            this.toolTip1.SetToolTip(this.nextPptSlide, "Next slide");
            this.nextPptSlide.UseVisualStyleBackColor = false;
            this.nextPptSlide.Click += new System.EventHandler(this.nextPptSlide_click);
            this.nextPptSlide.MouseLeave += new System.EventHandler(this.nextPptSlide_MouseLeave);
            // 
            // restartPpt
            // 
            this.restartPpt.BackColor = System.Drawing.Color.AliceBlue;
            this.restartPpt.BackgroundImage = global::TorlaNex.Properties.Resources.Home;
            this.restartPpt.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.restartPpt.Location = new System.Drawing.Point(125, 19);
            this.restartPpt.Margin = new System.Windows.Forms.Padding(4);
            this.restartPpt.Name = "restartPpt";
            this.restartPpt.Size = new System.Drawing.Size(50, 50);
            this.restartPpt.TabIndex = 2;
            this.toolTip1.SetToolTip(this.restartPpt, "Restart presentation");
            this.restartPpt.UseVisualStyleBackColor = false;
            this.restartPpt.Click += new System.EventHandler(this.restartPpt_click);
            // 
            // autoAdvancePpt
            // 
            this.autoAdvancePpt.BackColor = System.Drawing.Color.AliceBlue;
            this.autoAdvancePpt.BackgroundImage = global::TorlaNex.Properties.Resources.Forward;
            this.autoAdvancePpt.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.autoAdvancePpt.Location = new System.Drawing.Point(181, 19);
            this.autoAdvancePpt.Margin = new System.Windows.Forms.Padding(4);
            this.autoAdvancePpt.Name = "autoAdvancePpt";
            this.autoAdvancePpt.Size = new System.Drawing.Size(50, 50);
            this.autoAdvancePpt.TabIndex = 4;
            this.toolTip1.SetToolTip(this.autoAdvancePpt, "Auto-advance presentation");
            this.autoAdvancePpt.UseVisualStyleBackColor = false;
            this.autoAdvancePpt.Click += new System.EventHandler(this.autoAdvancePpt_click);
            // 
            // stopPpt
            // 
            this.stopPpt.BackColor = System.Drawing.Color.AliceBlue;
            this.stopPpt.BackgroundImage = global::TorlaNex.Properties.Resources.Stop;
            this.stopPpt.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.stopPpt.Location = new System.Drawing.Point(238, 19);
            this.stopPpt.Margin = new System.Windows.Forms.Padding(4);
            this.stopPpt.Name = "stopPpt";
            this.stopPpt.Size = new System.Drawing.Size(50, 50);
            this.stopPpt.TabIndex = 3;
            this.toolTip1.SetToolTip(this.stopPpt, "Cancel auto-advance");
            this.stopPpt.UseVisualStyleBackColor = false;
            this.stopPpt.Click += new System.EventHandler(this.stopPptAutoAdvance_click);
            // 
            // pptInterval
            // 
            this.pptInterval.Font = new System.Drawing.Font("Microsoft Sans Serif", 16F);
            this.pptInterval.Location = new System.Drawing.Point(294, 25);
            this.pptInterval.Margin = new System.Windows.Forms.Padding(4);
            this.pptInterval.Maximum = new decimal(new int[] {
            30,
            0,
            0,
            0});
            this.pptInterval.Name = "pptInterval";
            this.pptInterval.Size = new System.Drawing.Size(50, 38);
            this.pptInterval.TabIndex = 5;
            this.toolTip1.SetToolTip(this.pptInterval, "Set the interval between slide changes");
            this.pptInterval.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
            // 
            // pptTransitionCounter
            // 
            this.pptTransitionCounter.AutoSize = true;
            this.pptTransitionCounter.Font = new System.Drawing.Font("Microsoft Sans Serif", 16F);
            this.pptTransitionCounter.ForeColor = System.Drawing.Color.Orange;
            this.pptTransitionCounter.Location = new System.Drawing.Point(354, 25);
            this.pptTransitionCounter.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.pptTransitionCounter.Name = "pptTransitionCounter";
            this.pptTransitionCounter.Size = new System.Drawing.Size(0, 31);
            this.pptTransitionCounter.TabIndex = 6;
            this.pptTransitionCounter.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // bibleControls
            // 
            this.bibleControls.BackColor = System.Drawing.Color.AliceBlue;
            this.bibleControls.Controls.Add(this.scrollUpButton);
            this.bibleControls.Controls.Add(this.scrollDownButton);
            this.bibleControls.Controls.Add(this.scrollStopButton);
            this.bibleControls.Controls.Add(this.scrollTopButton);
            this.bibleControls.Location = new System.Drawing.Point(200, 325);
            this.bibleControls.Margin = new System.Windows.Forms.Padding(4);
            this.bibleControls.Name = "bibleControls";
            this.bibleControls.Padding = new System.Windows.Forms.Padding(4);
            this.bibleControls.Size = new System.Drawing.Size(300, 75);
            this.bibleControls.TabIndex = 26;
            this.bibleControls.TabStop = false;
            this.bibleControls.Text = "Bible Controls";
            this.bibleControls.Visible = false;
            // 
            // scrollUpButton
            // 
            this.scrollUpButton.BackColor = System.Drawing.Color.AliceBlue;
            this.scrollUpButton.BackgroundImage = global::TorlaNex.Properties.Resources.scrollUp;
            this.scrollUpButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.scrollUpButton.Location = new System.Drawing.Point(12, 19);
            this.scrollUpButton.Margin = new System.Windows.Forms.Padding(4);
            this.scrollUpButton.Name = "scrollUpButton";
            this.scrollUpButton.Size = new System.Drawing.Size(50, 50);
            this.scrollUpButton.TabIndex = 0;
            this.scrollUpButton.Click += new System.EventHandler(this.ScrollUpButton_Click);
            this.toolTip1.SetToolTip(this.scrollUpButton, "Scroll up. Click more to scroll faster.");
            this.scrollUpButton.UseVisualStyleBackColor = false;
            // 
            // scrollDownButton
            // 
            this.scrollDownButton.BackColor = System.Drawing.Color.AliceBlue;
            this.scrollDownButton.BackgroundImage = global::TorlaNex.Properties.Resources.scrollDown;
            this.scrollDownButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.scrollDownButton.Location = new System.Drawing.Point(69, 19);
            this.scrollDownButton.Margin = new System.Windows.Forms.Padding(4);
            this.scrollDownButton.Name = "scrollDownButton";
            this.scrollDownButton.Size = new System.Drawing.Size(50, 50);
            this.scrollDownButton.TabIndex = 1;
            this.scrollDownButton.Click += new System.EventHandler(this.ScrollDownButton_Click);
            this.toolTip1.SetToolTip(this.scrollDownButton, "Scroll down. Click more to scroll faster.");
            this.scrollDownButton.UseVisualStyleBackColor = false;
            // 
            // scrollStopButton
            // 
            this.scrollStopButton.BackColor = System.Drawing.Color.AliceBlue;
            this.scrollStopButton.BackgroundImage = global::TorlaNex.Properties.Resources.Stop;
            this.scrollStopButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.scrollStopButton.Location = new System.Drawing.Point(125, 19);
            this.scrollStopButton.Margin = new System.Windows.Forms.Padding(4);
            this.scrollStopButton.Name = "scrollStopButton";
            this.scrollStopButton.Size = new System.Drawing.Size(50, 50);
            this.scrollStopButton.TabIndex = 2;
            this.scrollStopButton.Click += new System.EventHandler(this.ScrollStopButton_Click);
            this.toolTip1.SetToolTip(this.scrollStopButton, "Stop scrolling");
            this.scrollStopButton.UseVisualStyleBackColor = false;
            // 
            // scrollTopButton
            // 
            this.scrollTopButton.BackColor = System.Drawing.Color.AliceBlue;
            this.scrollTopButton.BackgroundImage = global::TorlaNex.Properties.Resources.buttonTop;
            this.scrollTopButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.scrollTopButton.Location = new System.Drawing.Point(181, 19);
            this.scrollTopButton.Margin = new System.Windows.Forms.Padding(4);
            this.scrollTopButton.Name = "scrollTopButton";
            this.scrollTopButton.Size = new System.Drawing.Size(50, 50);
            this.scrollTopButton.TabIndex = 3;
            this.scrollTopButton.Click += new System.EventHandler(this.ScrollTopButton_Click);
            this.toolTip1.SetToolTip(this.scrollTopButton, "Top of page");
            this.scrollTopButton.UseVisualStyleBackColor = false;
            // 
            // mediaControls
            // 
            this.mediaControls.BackColor = System.Drawing.Color.AliceBlue;
            this.mediaControls.Controls.Add(this.playButton);
            this.mediaControls.Controls.Add(this.pauseButton);
            this.mediaControls.Controls.Add(this.stopButton);
            this.mediaControls.Controls.Add(this.rewindToStartButton);
            this.mediaControls.Controls.Add(this.rewindButton);
            this.mediaControls.Controls.Add(this.fastFwdButton);
            this.mediaControls.Controls.Add(this.lbElapsedTime);
            this.mediaControls.Controls.Add(this.lbTotalTime);
            this.mediaControls.Controls.Add(this.mediaTrackbar);
            this.mediaControls.Location = new System.Drawing.Point(200, 325);
            this.mediaControls.Margin = new System.Windows.Forms.Padding(4);
            this.mediaControls.Name = "mediaControls";
            this.mediaControls.Padding = new System.Windows.Forms.Padding(4);
            this.mediaControls.Size = new System.Drawing.Size(400, 75);
            this.mediaControls.TabIndex = 27;
            this.mediaControls.TabStop = false;
            this.mediaControls.Text = "Video Controls";
            this.mediaControls.Visible = false;
            // 
            // playButton
            // 
            this.playButton.BackColor = System.Drawing.Color.AliceBlue;
            this.playButton.BackgroundImage = global::TorlaNex.Properties.Resources.Play;
            this.playButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.playButton.Location = new System.Drawing.Point(12, 19);
            this.playButton.Margin = new System.Windows.Forms.Padding(4);
            this.playButton.Name = "playButton";
            this.playButton.Size = new System.Drawing.Size(50, 38);
            this.playButton.TabIndex = 0;
            this.toolTip1.SetToolTip(this.playButton, "Play the media");
            this.playButton.UseVisualStyleBackColor = false;
            this.playButton.Click += new System.EventHandler(this.playButton_click);
            // 
            // pauseButton
            // 
            this.pauseButton.BackColor = System.Drawing.Color.AliceBlue;
            this.pauseButton.BackgroundImage = global::TorlaNex.Properties.Resources.Pause;
            this.pauseButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pauseButton.Location = new System.Drawing.Point(69, 19);
            this.pauseButton.Margin = new System.Windows.Forms.Padding(4);
            this.pauseButton.Name = "pauseButton";
            this.pauseButton.Size = new System.Drawing.Size(50, 38);
            this.pauseButton.TabIndex = 1;
            this.toolTip1.SetToolTip(this.pauseButton, "Pause/resume the media");
            this.pauseButton.UseVisualStyleBackColor = false;
            this.pauseButton.Click += new System.EventHandler(this.pauseButton_click);
            // 
            // stopButton
            // 
            this.stopButton.BackColor = System.Drawing.Color.AliceBlue;
            this.stopButton.BackgroundImage = global::TorlaNex.Properties.Resources.Stop;
            this.stopButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.stopButton.Location = new System.Drawing.Point(125, 19);
            this.stopButton.Margin = new System.Windows.Forms.Padding(4);
            this.stopButton.Name = "stopButton";
            this.stopButton.Size = new System.Drawing.Size(50, 38);
            this.stopButton.TabIndex = 2;
            this.toolTip1.SetToolTip(this.stopButton, "Stop the media");
            this.stopButton.UseVisualStyleBackColor = false;
            this.stopButton.Click += new System.EventHandler(this.stopButton_click);
            // 
            // rewindToStartButton
            // 
            this.rewindToStartButton.BackColor = System.Drawing.Color.AliceBlue;
            this.rewindToStartButton.BackgroundImage = global::TorlaNex.Properties.Resources.Home;
            this.rewindToStartButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.rewindToStartButton.Location = new System.Drawing.Point(181, 19);
            this.rewindToStartButton.Margin = new System.Windows.Forms.Padding(4);
            this.rewindToStartButton.Name = "rewindToStartButton";
            this.rewindToStartButton.Size = new System.Drawing.Size(50, 38);
            this.rewindToStartButton.TabIndex = 3;
            this.toolTip1.SetToolTip(this.rewindToStartButton, "Rewind to start");
            this.rewindToStartButton.UseVisualStyleBackColor = false;
            this.rewindToStartButton.Click += new System.EventHandler(this.rewindToStartButton_click);
            // 
            // rewindButton
            // 
            this.rewindButton.BackgroundImage = global::TorlaNex.Properties.Resources.Rewind;
            this.rewindButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.rewindButton.Location = new System.Drawing.Point(238, 19);
            this.rewindButton.Margin = new System.Windows.Forms.Padding(4);
            this.rewindButton.Name = "rewindButton";
            this.rewindButton.Size = new System.Drawing.Size(50, 38);
            this.rewindButton.TabIndex = 4;
            this.toolTip1.SetToolTip(this.rewindButton, "Rewind");
            this.rewindButton.Click += new System.EventHandler(this.rewindButton_click);
            // 
            // fastFwdButton
            // 
            this.fastFwdButton.BackgroundImage = global::TorlaNex.Properties.Resources.Forward;
            this.fastFwdButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.fastFwdButton.Location = new System.Drawing.Point(294, 19);
            this.fastFwdButton.Margin = new System.Windows.Forms.Padding(4);
            this.fastFwdButton.Name = "fastFwdButton";
            this.fastFwdButton.Size = new System.Drawing.Size(50, 38);
            this.fastFwdButton.TabIndex = 5;
            this.toolTip1.SetToolTip(this.fastFwdButton, "Fast Forward");
            this.fastFwdButton.Click += new System.EventHandler(this.fastFwdButton_click);
            // 
            // lbElapsedTime
            // 
            this.lbElapsedTime.AutoSize = true;
            this.lbElapsedTime.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.lbElapsedTime.Location = new System.Drawing.Point(0, 0);
            this.lbElapsedTime.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbElapsedTime.Name = "lbElapsedTime";
            this.lbElapsedTime.Size = new System.Drawing.Size(50, 20);
            this.lbElapsedTime.TabIndex = 6;
            this.lbElapsedTime.Text = "00:00";
            // 
            // lbTotalTime
            // 
            this.lbTotalTime.AutoSize = true;
            this.lbTotalTime.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.lbTotalTime.Location = new System.Drawing.Point(0, 0);
            this.lbTotalTime.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbTotalTime.Name = "lbTotalTime";
            this.lbTotalTime.Size = new System.Drawing.Size(50, 20);
            this.lbTotalTime.TabIndex = 7;
            this.lbTotalTime.Text = "00:00";
            // 
            // mediaTrackbar
            // 
            this.mediaTrackbar.Location = new System.Drawing.Point(12, 56);
            this.mediaTrackbar.Margin = new System.Windows.Forms.Padding(4);
            this.mediaTrackbar.Maximum = 100;
            this.mediaTrackbar.Name = "mediaTrackbar";
            this.mediaTrackbar.Size = new System.Drawing.Size(25, 56);
            this.mediaTrackbar.TabIndex = 8;
            this.mediaTrackbar.Scroll += new System.EventHandler(this.MediaTrackbar_Scroll);
            this.toolTip1.SetToolTip(this.mediaTrackbar, "Drag to move through video or audio track");
            // 
            // slideshowControls
            // 
            this.slideshowControls.BackColor = System.Drawing.Color.AliceBlue;
            this.slideshowControls.Controls.Add(this.nextSlideButton);
            this.slideshowControls.Controls.Add(this.previousSlideButton);
            this.slideshowControls.Controls.Add(this.autoSlideButton);
            this.slideshowControls.Controls.Add(this.stopSlideButton);
            this.slideshowControls.Controls.Add(this.slideshowInterval);
            this.slideshowControls.Controls.Add(this.slideshowTransitionCounter);
            this.slideshowControls.Location = new System.Drawing.Point(200, 325);
            this.slideshowControls.Margin = new System.Windows.Forms.Padding(4);
            this.slideshowControls.Name = "slideshowControls";
            this.slideshowControls.Padding = new System.Windows.Forms.Padding(4);
            this.slideshowControls.Size = new System.Drawing.Size(366, 75);
            this.slideshowControls.TabIndex = 28;
            this.slideshowControls.TabStop = false;
            this.slideshowControls.Text = "Slideshow Controls";
            this.slideshowControls.Visible = false;
            // 
            // nextSlideButton
            // 
            this.nextSlideButton.BackColor = System.Drawing.Color.AliceBlue;
            this.nextSlideButton.BackgroundImage = global::TorlaNex.Properties.Resources.Play;
            this.nextSlideButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.nextSlideButton.Location = new System.Drawing.Point(12, 19);
            this.nextSlideButton.Margin = new System.Windows.Forms.Padding(4);
            this.nextSlideButton.Name = "nextSlideButton";
            this.nextSlideButton.Size = new System.Drawing.Size(50, 50);
            this.nextSlideButton.TabIndex = 0;
            this.toolTip1.SetToolTip(this.nextSlideButton, "Next slide");
            this.nextSlideButton.UseVisualStyleBackColor = false;
            this.nextSlideButton.Click += new System.EventHandler(this.nextSlideButton_click);
            // 
            // previousSlideButton
            // 
            this.previousSlideButton.BackColor = System.Drawing.Color.AliceBlue;
            this.previousSlideButton.BackgroundImage = global::TorlaNex.Properties.Resources.Previous;
            this.previousSlideButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.previousSlideButton.Location = new System.Drawing.Point(69, 19);
            this.previousSlideButton.Margin = new System.Windows.Forms.Padding(4);
            this.previousSlideButton.Name = "previousSlideButton";
            this.previousSlideButton.Size = new System.Drawing.Size(50, 50);
            this.previousSlideButton.TabIndex = 1;
            this.toolTip1.SetToolTip(this.previousSlideButton, "Previous slide");
            this.previousSlideButton.UseVisualStyleBackColor = false;
            this.previousSlideButton.Click += new System.EventHandler(this.previousSlideButton_click);
            // 
            // autoSlideButton
            // 
            this.autoSlideButton.BackColor = System.Drawing.Color.AliceBlue;
            this.autoSlideButton.BackgroundImage = global::TorlaNex.Properties.Resources.Forward;
            this.autoSlideButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.autoSlideButton.Location = new System.Drawing.Point(125, 19);
            this.autoSlideButton.Margin = new System.Windows.Forms.Padding(4);
            this.autoSlideButton.Name = "autoSlideButton";
            this.autoSlideButton.Size = new System.Drawing.Size(50, 50);
            this.autoSlideButton.TabIndex = 2;
            this.toolTip1.SetToolTip(this.autoSlideButton, "Play slideshow");
            this.autoSlideButton.UseVisualStyleBackColor = false;
            this.autoSlideButton.Click += new System.EventHandler(this.autoSlideButton_click);
            // 
            // stopSlideButton
            // 
            this.stopSlideButton.BackColor = System.Drawing.Color.AliceBlue;
            this.stopSlideButton.BackgroundImage = global::TorlaNex.Properties.Resources.Stop;
            this.stopSlideButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.stopSlideButton.Location = new System.Drawing.Point(181, 19);
            this.stopSlideButton.Margin = new System.Windows.Forms.Padding(4);
            this.stopSlideButton.Name = "stopSlideButton";
            this.stopSlideButton.Size = new System.Drawing.Size(50, 50);
            this.stopSlideButton.TabIndex = 3;
            this.toolTip1.SetToolTip(this.stopSlideButton, "Stop slideshow");
            this.stopSlideButton.UseVisualStyleBackColor = false;
            this.stopSlideButton.Click += new System.EventHandler(this.stopSlideButton_click);
            // 
            // slideshowInterval
            // 
            this.slideshowInterval.Font = new System.Drawing.Font("Microsoft Sans Serif", 16F);
            this.slideshowInterval.Location = new System.Drawing.Point(238, 25);
            this.slideshowInterval.Margin = new System.Windows.Forms.Padding(4);
            this.slideshowInterval.Maximum = new decimal(new int[] {
            30,
            0,
            0,
            0});
            this.slideshowInterval.Name = "slideshowInterval";
            this.slideshowInterval.Size = new System.Drawing.Size(50, 38);
            this.slideshowInterval.TabIndex = 4;
            this.toolTip1.SetToolTip(this.slideshowInterval, "Set the interval between slide changes");
            this.slideshowInterval.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
            // 
            // slideshowTransitionCounter
            // 
            this.slideshowTransitionCounter.AutoSize = true;
            this.slideshowTransitionCounter.Font = new System.Drawing.Font("Microsoft Sans Serif", 16F);
            this.slideshowTransitionCounter.ForeColor = System.Drawing.Color.Orange;
            this.slideshowTransitionCounter.Location = new System.Drawing.Point(304, 25);
            this.slideshowTransitionCounter.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.slideshowTransitionCounter.Name = "slideshowTransitionCounter";
            this.slideshowTransitionCounter.Size = new System.Drawing.Size(0, 31);
            this.slideshowTransitionCounter.TabIndex = 5;
            this.slideshowTransitionCounter.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // songControls
            // 
            this.songControls.BackColor = System.Drawing.Color.AliceBlue;
            this.songControls.Controls.Add(this.showSongPartButton);
            this.songControls.Location = new System.Drawing.Point(200, 325);
            this.songControls.Margin = new System.Windows.Forms.Padding(4);
            this.songControls.Name = "songControls";
            this.songControls.Padding = new System.Windows.Forms.Padding(4);
            this.songControls.Size = new System.Drawing.Size(300, 75);
            this.songControls.TabIndex = 29;
            this.songControls.TabStop = false;
            this.songControls.Text = "Song Controls";
            this.songControls.Visible = false;
            // 
            // showSongPartButton
            // 
            this.showSongPartButton.BackColor = System.Drawing.Color.AliceBlue;
            this.showSongPartButton.BackgroundImage = global::TorlaNex.Properties.Resources.Play;
            this.showSongPartButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.showSongPartButton.Location = new System.Drawing.Point(12, 19);
            this.showSongPartButton.Margin = new System.Windows.Forms.Padding(4);
            this.showSongPartButton.Name = "showSongPartButton";
            this.showSongPartButton.Size = new System.Drawing.Size(50, 50);
            this.showSongPartButton.TabIndex = 0;
            this.toolTip1.SetToolTip(this.showSongPartButton, "Send selected song part to projection screen");
            this.showSongPartButton.UseVisualStyleBackColor = false;
            this.showSongPartButton.Click += new System.EventHandler(this.showSongPartButton_click);
            // 
            // powerpointBrowseButton
            // 
            this.powerpointBrowseButton.BackgroundImage = global::TorlaNex.Properties.Resources.powerpoint;
            this.powerpointBrowseButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.powerpointBrowseButton.Location = new System.Drawing.Point(10, 260);
            this.powerpointBrowseButton.Name = "powerpointBrowseButton";
            this.powerpointBrowseButton.Size = new System.Drawing.Size(0, 40);
            this.powerpointBrowseButton.TabIndex = 0;
            this.toolTip1.SetToolTip(this.powerpointBrowseButton, "Add a PowerPoint presentation");
            this.powerpointBrowseButton.Click += new System.EventHandler(this.powerpointBrowseButton_click);
            // 
            // videoBrowseButton
            // 
            this.videoBrowseButton.BackgroundImage = global::TorlaNex.Properties.Resources.video;
            this.videoBrowseButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.videoBrowseButton.Location = new System.Drawing.Point(60, 260);
            this.videoBrowseButton.Name = "videoBrowseButton";
            this.videoBrowseButton.Size = new System.Drawing.Size(40, 40);
            this.videoBrowseButton.TabIndex = 0;
            this.toolTip1.SetToolTip(this.videoBrowseButton, "Add media files (jpg, mp4, gif). \nMultiselect is possible.");
            this.videoBrowseButton.Click += new System.EventHandler(this.videoBrowseButton_click);
            // 
            // slideshowBrowseButton
            // 
            this.slideshowBrowseButton.BackgroundImage = global::TorlaNex.Properties.Resources.Slideshow;
            this.slideshowBrowseButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.slideshowBrowseButton.Location = new System.Drawing.Point(60, 260);
            this.slideshowBrowseButton.Name = "slideshowBrowseButton";
            this.slideshowBrowseButton.Size = new System.Drawing.Size(40, 40);
            this.slideshowBrowseButton.TabIndex = 0;
            this.toolTip1.SetToolTip(this.slideshowBrowseButton, "Create a slideshow. \nMultiselect is possible.");
            this.slideshowBrowseButton.Click += new System.EventHandler(this.slideshowBrowseButton_click);
            // 
            // youtubeBrowseButton
            // 
            this.youtubeBrowseButton.BackgroundImage = global::TorlaNex.Properties.Resources.youtube;
            this.youtubeBrowseButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.youtubeBrowseButton.Location = new System.Drawing.Point(110, 260);
            this.youtubeBrowseButton.Name = "youtubeBrowseButton";
            this.youtubeBrowseButton.Size = new System.Drawing.Size(40, 40);
            this.youtubeBrowseButton.TabIndex = 0;
            this.toolTip1.SetToolTip(this.youtubeBrowseButton, "Add a YouTube link");
            this.youtubeBrowseButton.Click += new System.EventHandler(this.youtubeBrowseButton_click);
            // 
            // toolTip1
            // 
            this.toolTip1.AutoPopDelay = 5000;
            this.toolTip1.InitialDelay = 1000;
            this.toolTip1.IsBalloon = true;
            this.toolTip1.ReshowDelay = 500;
            this.toolTip1.ShowAlways = true;
            // 
            // toolTipLong
            // 
            this.toolTipLong.AutoPopDelay = 10000;
            this.toolTipLong.InitialDelay = 500;
            this.toolTipLong.IsBalloon = true;
            this.toolTipLong.ReshowDelay = 100;
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(120F, 120F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(1093, 448);
            this.Controls.Add(this.splitContainer1);
            this.Icon = global::TorlaNex.Properties.Resources.WT_new_small;
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "Form1";
            this.Padding = new System.Windows.Forms.Padding(0, 0, 0, 2);
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Activated += new System.EventHandler(this.FormActivated);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
            this.Load += new System.EventHandler(this.onFormLoad);
            this.Shown += new System.EventHandler(this.OnSizeChangedHandler);
            this.Resize += new System.EventHandler(this.OnSizeChangedHandler);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).EndInit();
            this.splitContainer2.ResumeLayout(false);
            this.controlsPanel.ResumeLayout(false);
            this.controlsPanel.PerformLayout();
            this.gbSongParts.ResumeLayout(false);
            this.youTubeControls.ResumeLayout(false);
            this.powerPointControls.ResumeLayout(false);
            this.powerPointControls.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pptInterval)).EndInit();
            this.bibleControls.ResumeLayout(false);
            this.mediaControls.ResumeLayout(false);
            this.mediaControls.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mediaTrackbar)).EndInit();
            this.slideshowControls.ResumeLayout(false);
            this.slideshowControls.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.slideshowInterval)).EndInit();
            this.songControls.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
