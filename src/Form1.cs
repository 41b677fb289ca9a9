/*
 * Sets up the main projection control window. The constructor first builds the Bible, preview and
 * song projection screens, then the designer controls, then applies licence limits and the button
 * colour. It then attaches the song-select and worship-team web views, wires the timers, binds the
 * database song list and loads the current meeting and YouTube lists. Last, it starts a background
 * worker that waits three seconds and then checks the licence, so the window can open before that
 * check runs. The Win32 imports let other code move windows or bring them to the front.
 */
using TorlaNex.Properties;
using Microsoft.Win32;
using Microsoft.Web.WebView2.WinForms;
using NAudio.Gui;
using NAudio.Wave.SampleProviders;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Text;
using System.IO.Compression;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace TorlaNex
{
    public partial class Form1 : Form
    {
        #region Use NO LOCKING!!
        /// <summary>
        /// Standard Win32 SetWindowPos flags, combined with bitwise OR for the wFlags argument; for
        /// example SWP_NOSIZE | SWP_NOMOVE = 3 tells Windows to ignore X, y, cx and cy and change
        /// only the z-order or visibility.
        /// </summary>
        const short SWP_NOSIZE = 1;
        const short SWP_NOMOVE = 2;
        const int SWP_NOZORDER = 0x4;
        const int SWP_SHOWWINDOW = 0x0040;

        /// <summary>
        /// Asks Windows to bring the given window to the front and give it keyboard focus; Windows
        /// may refuse, which the int result reports.
        /// </summary>
        [DllImport("user32.dll")]
        static extern int SetForegroundWindow(IntPtr hWnd);

        /// <summary>
        /// Moves, resizes or re-stacks a window by handle in one call; hWndInsertAfter takes a
        /// window handle or one of the special z-order values, passed here as an int.
        /// </summary>
        [DllImport("user32")] //this is for calling user32 dll 
        public static extern long SetWindowPos(IntPtr hwnd, int hWndInsertAfter, int X, int y, int cx, int cy, int wFlags); //this is a function belongs to user32 
        #endregion
        /// <summary>
        /// Created and started at the end of the constructor; its DoWork runs the delayed licence
        /// check off the UI thread.
        /// </summary>
        BackgroundWorker backgroundWorker1;
        string g_creationTime;
        internal SongScreen ProjectionScreen;
        /// <summary>
        /// PowerPoint automation objects; the application reference starts as null.
        /// </summary>
        Microsoft.Office.Interop.PowerPoint.Application oPPT = null;
        Microsoft.Office.Interop.PowerPoint.Presentations objPresSet;
        Microsoft.Office.Interop.PowerPoint.Presentation objPres;
        Microsoft.Office.Interop.PowerPoint.SlideShowView oSlideShowView;
        internal static BibleForm BibleProjectionScreen;
        static List<YouTubeForm> YouTubeScreens;
        /// <summary>
        /// Of these timers, only PptTimer, SlideshowTimer, ShowProjectionScreenTimer and
        /// VersesComboFocusTimer get Tick handlers in the constructor.
        /// </summary>
        Timer RefreshSongsTimer = new Timer();
        Timer CheckUpdateTimer = new Timer();
        Timer ShowProjectionScreenTimer = new Timer();
        Timer VersesComboFocusTimer = new Timer();
        Timer PptTimer = new Timer();
        Timer SlideshowTimer = new Timer();

        internal MediaPlayerPreview mediaPreviewBrowser = new MediaPlayerPreview();

        /// <summary>
        /// Fade and background flags are internal, so the projection forms that receive this form
        /// can read them.
        /// </summary>
        int currentDisplayItem = 0;
        internal bool fadedToBackground = false;
        internal bool fadedToBlank = false;
        internal bool noBackground = false;
        string g_newSetupFile = "";
        internal PreviewBrowser previewBrowser;
        internal SongSelect songSelect;
        internal WorshipTeam worshipTeam;
        internal WorshipTeam songFullPreview;
        Form tipOfTheDay = null;
        RecorderForm recForm = null;
        bool g_landscapeMode = true;
        bool g_dyslexiaMode = false;
        /// <summary>
        /// Text scale pairs: each preview size is smaller than its projection size, for song text
        /// (2.3 vs 3.7) and Bible text (1.7 vs 2.7).
        /// </summary>
        double m_previewfontSize = 2.3;
        double m_projectionfontSize = 3.7;
        double m_fontSizeBiblePreview = 1.7;
        double m_fontSizeBibleProjection = 2.7;
        /// <summary>
        /// Applied in the constructor to every Button directly inside splitContainer1.Panel1 and
        /// controlsPanel, and to the five media and song control group boxes.
        /// </summary>
        Color m_backgroundColour = Color.AliceBlue;
        bool g_processingSong = false;
        bool g_showingBible = false;
        bool songSelectWasShowing = false;
        bool g_FirstRun = true;
        PerformForm pf;
        internal RandomMessage mesgForm = new RandomMessage();
        System.Diagnostics.Process powerPoint = null;
        /// <summary>
        /// Starts at -1, which is not a valid list index.
        /// </summary>
        int clickedSong = -1;
        bool movingSong = false;
        bool g_bibleBookChanged = false;
        bool soffice=false;
        #region designer
        private System.ComponentModel.IContainer components = null;
        internal System.Windows.Forms.SplitContainer splitContainer1;
        internal System.Windows.Forms.SplitContainer splitContainer2;
        internal System.Windows.Forms.Button growButton;
        private System.Windows.Forms.Button shrinkButton;
        private System.Windows.Forms.Button backButton;
        private System.Windows.Forms.Button fwdsButton;
        private System.Windows.Forms.Button scrollButton;
        private System.Windows.Forms.Button gotoTopButton;
        private System.Windows.Forms.Button homeButton;
        private System.Windows.Forms.Button songSelectButton;
        AboutBox1 aboutBox;
        private System.Windows.Forms.Button aboutButton;
        private System.Windows.Forms.Button ProjectionButton;
        private System.Windows.Forms.ComboBox bibleSearchCombo;
        private System.Windows.Forms.ComboBox bibleVersionCombo;
        private System.Windows.Forms.Button button_addSongToMeeting;
        private System.Windows.Forms.Button button_removeSongFromMeeting;
        private System.Windows.Forms.Panel controlsPanel;
        private System.Windows.Forms.Button button_FadeToBackground;
        private System.Windows.Forms.Button button_FadeToBlank;
        private System.Windows.Forms.Button button_SendToMainScreen;
        private System.Windows.Forms.Button DyslexiaButton;
        private System.Windows.Forms.Button findSongButton;
        private System.Windows.Forms.Button createSongButton;
        private System.Windows.Forms.Button editSongButton;
        private System.Windows.Forms.Button fontShrinkButton;
        private System.Windows.Forms.Button fontGrowButton;
        private System.Windows.Forms.Label dbSongsLabel;
        private System.Windows.Forms.Label mtgSongsLabel;
        private System.Windows.Forms.GroupBox gbSongParts;
        private System.Windows.Forms.Label bibleSearchLabel;
        private System.Windows.Forms.CheckBox noBackgroundCheckBox;
        private System.Windows.Forms.Button powerpointBrowseButton;
        private System.Windows.Forms.Button powerpointBrowseButton2;
        private System.Windows.Forms.Button videoBrowseButton;
        private System.Windows.Forms.Button videoBrowseButton2;
        private System.Windows.Forms.Button slideshowBrowseButton;
        private System.Windows.Forms.Button slideshowBrowseButton2;
        private System.Windows.Forms.Button youtubeBrowseButton;
        private System.Windows.Forms.Button youtubeBrowseButton2;
        private System.Windows.Forms.GroupBox bibleControls;
        private System.Windows.Forms.GroupBox mediaControls;
        private System.Windows.Forms.GroupBox youTubeControls;
        private System.Windows.Forms.TrackBar mediaTrackbar;
        private System.Windows.Forms.Label lbElapsedTime;
        private System.Windows.Forms.Label lbTotalTime;
        private System.Windows.Forms.Button playButtonY;
        private System.Windows.Forms.Button muteButtonY;
        private System.Windows.Forms.Button volUpButtonY;
        private System.Windows.Forms.Button volDownButtonY;
        private System.Windows.Forms.Button rewindToStartButtonY;
        private System.Windows.Forms.Button rewindButtonY;
        private System.Windows.Forms.Button fastFwdButtonY;
        private System.Windows.Forms.Button scrollUpButton;
        private System.Windows.Forms.Button scrollDownButton;
        private System.Windows.Forms.Button scrollStopButton;
        private System.Windows.Forms.Button scrollTopButton;
        private System.Windows.Forms.Button recordButton;
        private System.Windows.Forms.Button playButton;
        private System.Windows.Forms.Button pauseButton;
        private System.Windows.Forms.Button stopButton;
        private System.Windows.Forms.Button rewindToStartButton;
        private System.Windows.Forms.Button rewindButton;
        private System.Windows.Forms.Button fastFwdButton;
        private System.Windows.Forms.GroupBox slideshowControls;
        private System.Windows.Forms.Button nextSlideButton;
        private System.Windows.Forms.Button autoSlideButton;
        private System.Windows.Forms.Button previousSlideButton;
        private System.Windows.Forms.Button stopSlideButton;
        private System.Windows.Forms.NumericUpDown slideshowInterval;
        private System.Windows.Forms.Label slideshowTransitionCounter;
        private System.Windows.Forms.GroupBox songControls;
        private System.Windows.Forms.Button showSongPartButton;
        private System.Windows.Forms.GroupBox powerPointControls;
        private System.Windows.Forms.Button nextPptSlide;
        private System.Windows.Forms.Button previousPptSlide;
        private System.Windows.Forms.Button restartPpt;
        private System.Windows.Forms.Button autoAdvancePpt;
        private System.Windows.Forms.Button stopPpt;
        private System.Windows.Forms.NumericUpDown pptInterval;
        private System.Windows.Forms.Label pptTransitionCounter;
        private System.Windows.Forms.Button removeSongButton;
        private System.Windows.Forms.Label randomMessageLabel;
        private System.Windows.Forms.TextBox randomMessage;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.ToolTip toolTipLong;
        private System.Windows.Forms.Button helpButton;
        internal System.Windows.Forms.ListBox versesCombo;
        internal System.Windows.Forms.ListBox songsCombo;
        internal System.Windows.Forms.ComboBox databaseSongsCombo;
        private System.Windows.Forms.CheckBox cbPptFullControls;
        #endregion

        /// <summary>
        /// Order matters here. The three projection and preview forms are built first, because
        /// later steps use them, for example the preview browser's web view. Controls must exist
        /// before licence, colour and font settings touch them. The song lists must be bound before
        /// the preview screen is selected.
        /// </summary>
        public Form1()
        {

            // Logs go to a fixed folder under the public user profile, with file names starting
            // with the given prefix.
            SimpleLogger.SimpleLog.SetLogFile("C:\\Users\\Public\\ZaldaRix\\TorlaNex\\Log", "TorlaNex_");



            // Each screen receives this form so it can call back into it; they are created before
            // InitializeComponent runs.
            BibleProjectionScreen = new BibleForm(this);
            previewBrowser = new PreviewBrowser(this);
            ProjectionScreen = new SongScreen(this);
            InitializeComponent();
            // The title shows the licence's product version and server status, read from
            // LicenceHandler's current data at construction time.
            this.Text = "EasyProjector " + LicenceHandler.CurrentLicenceData.ProductVersion + " " + LicenceHandler.CurrentLicenceData.ServerStatus;
            Icon = Resources.ep_icon;
            // A restricted licence disables song find, create and edit, dyslexia mode and the
            // projection button; unrestricted enables them.
            findSongButton.Enabled = !LicenceHandler.CurrentLicenceData.Restricted;
            createSongButton.Enabled = !LicenceHandler.CurrentLicenceData.Restricted;
            editSongButton.Enabled = !LicenceHandler.CurrentLicenceData.Restricted;
            DyslexiaButton.Enabled = !LicenceHandler.CurrentLicenceData.Restricted;
            ProjectionButton.Enabled = !LicenceHandler.CurrentLicenceData.Restricted;
            foreach (var control in splitContainer1.Panel1.Controls)
            {
                // The exact type comparison matches only plain Button instances; subclasses of
                // Button and buttons nested inside group boxes keep their own colour.
                if (control.GetType() == typeof(System.Windows.Forms.Button))
                {
                    ((System.Windows.Forms.Button)control).BackColor = m_backgroundColour;
                }
            }
            foreach (var control in controlsPanel.Controls)
            {
                if (control.GetType() == typeof(System.Windows.Forms.Button))
                {
                    ((System.Windows.Forms.Button)control).BackColor = m_backgroundColour;
                }
            }
            youTubeControls.BackColor = m_backgroundColour;
            songControls.BackColor = m_backgroundColour;
            mediaControls.BackColor = m_backgroundColour;
            slideshowControls.BackColor = m_backgroundColour;
            powerPointControls.BackColor = m_backgroundColour;

            // Handle low resolution screens...
            if (Screen.PrimaryScreen.WorkingArea.Width < 1600)
            {
                songsCombo.Font = new Font("Microsoft Sans Serif", 10, FontStyle.Regular);
            }

            // The song select, worship team and full song preview views all place their WebView
            // control in the same panel; songFullPreview is a second WorshipTeam instance.
            songSelect = new SongSelect(this);

            // Add WebView controls to form
            splitContainer2.Panel1.Controls.Add(songSelect.webView21);

            worshipTeam = new WorshipTeam(this);
            splitContainer2.Panel1.Controls.Add(worshipTeam.webView21);

            songFullPreview = new WorshipTeam(this);
            splitContainer2.Panel1.Controls.Add(songFullPreview.webView21);


            PptTimer.Tick += new EventHandler(PptTimer_Tick);
            SlideshowTimer.Tick += new EventHandler(SlideshowTimer_Tick);
            ShowProjectionScreenTimer.Tick += new System.EventHandler(ShowProjectionScreenTimer_tick);

            VersesComboFocusTimer.Interval = 2000; //delay before auto-selecting first entry in the list
            VersesComboFocusTimer.Tick += new EventHandler(VersesComboFocusTimer_Tick);

            // Copies the database listing into a new list, so the combo binds to this form's own
            // list.
            g_SongsInDatabase = new List<string>(ListSongsInDatabase());


            // Binding through a BindingSource fills the combo from the list; the combo is enabled
            // only after this, so nothing can be picked from an empty list.
            databaseSongsCombo.DataSource = new BindingSource(g_SongsInDatabase, null);

            //Enable the List, because its now populated with song for use later!
            databaseSongsCombo.Enabled = true;

            // The web preview and the video panel share controlsPanel; which one is visible is
            // chosen by the preview-mode handlers.
            controlsPanel.Controls.Add(previewBrowser.webView21);
            controlsPanel.Controls.Add(mediaPreviewBrowser.VideoPanel);

            // The current meeting song list and the YouTube videos load after the database songs
            // are bound.
            LoadCurrentSongList();
            InitialiseYouTubeVideos();

            //Make the preview browser the default
            enablePreviewScreen_Click(null, null);

            // Fills the Bible version combo from the available Bibles.
            BibleSearch.updateBibleList(bibleVersionCombo);
            // TipOfTheDay shows itself once its tip pictures are ready.
            if (Properties.Settings.Default.ShowStartupTips == true)
                tipOfTheDay = new TipOfTheDay();

            // DoWork runs on a thread-pool thread, so the constructor returns and the window
            // appears without waiting for the licence check.
            backgroundWorker1 = new BackgroundWorker();
            backgroundWorker1.DoWork += new DoWorkEventHandler(backgroundWorker1_DoWork);
            backgroundWorker1.RunWorkerAsync();

            // SystemEvents.DisplaySettingsChanged is a static event; it fires when monitors or
            // resolution change.
            Microsoft.Win32.SystemEvents.DisplaySettingsChanged += new EventHandler(SystemEvents_DisplaySettingsChanged);

        }

        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            // Waits three seconds before checking the licence, giving the UI time to finish
            // starting.
            System.Threading.Thread.Sleep(3000);

            // Perform the long-running task on the background thread
            LicenceHandler.CheckLicence();
            // Runs after CheckLicence so the options reflect the freshly checked licence data.
            ApplyLicenceOptions();
        }

        /// <summary>
        /// Standard designer disposal: components holds designer-owned items such as the tooltips;
        /// base.Dispose then releases the form and its child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components stays null if the designer created no components, so it is disposed only
            // when present and only on explicit disposal.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
