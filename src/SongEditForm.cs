namespace TorlaNex
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;


    /// <summary>
    /// Edits an existing Song or creates a new one. Save parses the lyrics box into keyed sections
    /// and hands the song to the parent's SaveSongAndAddToMeeting.
    /// </summary>
    public class SongEditForm : Form
    {

        /// <summary>
        /// Static flags. m_songEditFormShowing is set by both constructors and cleared in
        /// FormClosing. m_creatingNewSong decides whether Save title-cases the title.
        /// </summary>
        internal static bool m_songEditFormShowing = false;
        internal static bool m_creatingNewSong = false;
        private Form1 m_parent;
        private IContainer components = null;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox textboxTitle;
        private System.Windows.Forms.TextBox textboxAuthor;
        private System.Windows.Forms.TextBox textboxCopyright;
        private System.Windows.Forms.TextBox textboxCCLI;
        /// <summary>
        /// Static, so the most recently constructed form owns it.
        /// </summary>
        internal static Song newSong;
        private System.Windows.Forms.TextBox textboxLyrics;
        private System.Windows.Forms.PictureBox BackgroundThumbnail;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.CheckBox colourBackground;
        private System.Windows.Forms.CheckBox pictureBackground;
        private System.Windows.Forms.CheckBox defaultBackground;

        public SongEditForm(Form1 parent, Song _newSong)
        {
            this.m_parent = parent;
            m_songEditFormShowing = true;
            m_creatingNewSong = false;

            InitializeComponent();

            newSong = _newSong;
            this.textboxTitle.Text = newSong.Title;
            this.textboxAuthor.Text = newSong.Author;
            this.textboxCopyright.Text = newSong.Copyright;
            this.textboxCCLI.Text = newSong.CCLI;

            // Background encoding: empty means default, a value containing "." is an image path,
            // and anything else is passed to ColorTranslator.FromHtml, which throws on text it
            // cannot parse.
            if (newSong.Background is null) newSong.Background = "";
            if (newSong.Background.Length == 0)
            {
                this.defaultBackground.Checked = true;
            }
            else if (newSong.Background.Contains("."))
            {
                BackgroundThumbnail.ImageLocation = newSong.Background;
                this.pictureBackground.Checked = true;
            }
            else
            {
                BackgroundThumbnail.BackColor = ColorTranslator.FromHtml(newSong.Background);
                this.colourBackground.Checked = true;
            }




            // Rebuilds the text that button1_Click parses: the key line, then its lines, then a
            // blank line. For example: "Chorus", "line a", "line b", "".
            List<string> lst = new List<string>();
            foreach (string key in newSong.ItemKeys)
            {
                lst.Add(key);
                lst.AddRange(newSong.Items[key]);
                lst.Add("");
            }


            textboxLyrics.Text = String.Join("\r\n", lst.ToArray());
        }

        public SongEditForm(Form1 parent)
        {
            this.m_parent = parent;
            m_songEditFormShowing = true;
            m_creatingNewSong = true;

            newSong = new Song();
            newSong.Id = 0;
            newSong.Background = "";


            InitializeComponent();




        }

        private void button2_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void button1_Click(object sender, EventArgs e)
        {
            if (newSong == null) newSong = new Song();
            // New titles are lowercased before ToTitleCase because ToTitleCase leaves all-caps
            // words unchanged. For example, "amazing GRACE" becomes "Amazing Grace".
            if (m_creatingNewSong)

                newSong.Title = System.Globalization.CultureInfo.CurrentCulture.TextInfo.ToTitleCase(textboxTitle.Text.ToLower());
            else newSong.Title = textboxTitle.Text; // do not titlecase when editing

            // A title shorter than 3 characters returns without saving or closing, so the form
            // stays open.
            if (newSong.Title.Length < 3) return;

            newSong.Author = System.Globalization.CultureInfo.CurrentCulture.TextInfo.ToTitleCase(textboxAuthor.Text.ToLower());
            newSong.Copyright = textboxCopyright.Text;
            newSong.CCLI = textboxCCLI.Text;




            // Sections are rebuilt from scratch, so anything removed from the text box is dropped
            // from the song.
            newSong.ItemKeys = new List<string>();
            newSong.Items = new Dictionary<string, List<string>>();


            bool firstItem = false;

            // use the other form of splitting incase I copied and pasted a song from a webpage that uses \n rather than \r\n

            List<string> lst = textboxLyrics.Text.Split(new string[] { "\n", "\r\n" }, System.StringSplitOptions.None).ToList();
            if (lst.Count() > 0)
            {
                // Guarantees a trailing empty line, so the last section is flushed by the
                // empty-line branch.
                if (lst[lst.Count() - 1].Length > 0) lst.Add("");


                // Lines before any header go under "Verse 1".
                string key = "Verse 1";
                List<string> verse = new List<string>();
                foreach (string lyrics in lst)
                {
                    //clean it up a little

                    string l = lyrics.Trim().FirstLetterToUpper();
                    l = BibleSearch.ToBritishEnglish(l);

                    // Collapses runs of whitespace into one space. A line of only spaces is
                    // already empty after Trim.
                    l = System.Text.RegularExpressions.Regex.Replace(l, @"\s+", " ");



                    // The header test runs before the empty-line test. A header line only sets the
                    // key and is never stored as a lyric.
                    if (IsSectionHeader(l))
                    {
                        // Brackets are stripped from keys, so "[Chorus]" becomes "Chorus".
                        key = l.Trim(new char[] { ' ', '[', ']' });
                    }
                    else if (l.Length == 0)  // must be a new verse if empty line
                    {
                        // Consecutive blank lines create no empty sections.
                        if (verse.Count() > 0)
                        {
                            // A repeated key keeps only its first section; later sections with the
                            // same key are discarded.
                            if (!newSong.ItemKeys.Contains(key))
                            {
                                newSong.Items.Add(key, verse);
                                newSong.ItemKeys.Add(key);
                            }


                            verse = new List<string>();

                            // The default key is numbered from the sections saved so far. After
                            // two saved sections the next is "Verse 3", unless a header line
                            // overrides it.
                            key = "Verse " + (newSong.ItemKeys.Count + 1).ToString();




                        }

                    }
                    else
                    {  //  must be a lyrics line

                        verse.Add(l);



                        if (!firstItem)
                        {
                            firstItem = true;
                            // Only the first lyric line counts, with punctuation trimmed from its
                            // ends. For example, "Amazing Grace" and "Amazing grace, how sweet the
                            // sound!" give "Amazing Grace (Amazing grace, how sweet the sound)".
                            newSong.AugmentedTitle = newSong.Title + " (" + l.Trim(new char[] { ',', '.', '?', '!', ';', ':', '(', ')' }) + ")";

                        }


                    }

                }



                m_parent.SaveSongAndAddToMeeting(newSong);
            }
            Close();
        }

        /// <summary>
        /// After spaces and brackets are trimmed, a line is a header if it is one word ("Chorus",
        /// "[Bridge]") or two words with an integer second ("Verse 2"). So any one-word lyric line
        /// is also taken as a header.
        /// </summary>
        private bool IsSectionHeader(String line)
        {
            line = line.Trim(new char[] { ' ', '[', ']' });
            if (line.Length == 0) return false; //empty line is never a section header

            String[] words = line.Split(' ');

            if (words.Length == 1) return true; // var in  {intro, chorus, tag} returns true; 
            if (words.Length > 2) return false;



            int num;


            if (Int32.TryParse(words[1], out num) && words.Length == 2)

                return true;
            else return false;








        }

        private void SongEditForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only the showing flag is cleared; m_creatingNewSong keeps its value until the next
            // constructor runs.
            m_songEditFormShowing = false;
        }

        private void colourBackground_Click(object sender, EventArgs e)
        {
            // The three checkboxes are kept mutually exclusive by hand, like radio buttons.
            this.pictureBackground.Checked = false;
            this.defaultBackground.Checked = false;
            this.colourBackground.Checked = true;

            ColorDialog colorDlg = new ColorDialog();

            colorDlg.AllowFullOpen = true;
            // Allows the user to get help. (The default is false.)
            colorDlg.ShowHelp = true;
            // The dialog is preset only from a "#"-prefixed background; image paths and empty
            // values are skipped.
            if (newSong.Background.StartsWith("#")) colorDlg.Color = ColorTranslator.FromHtml(newSong.Background);

            if (colorDlg.ShowDialog() == DialogResult.OK)

            {
                newSong.Background = ColorTranslator.ToHtml(colorDlg.Color);
                // Clears any image so the chosen colour is visible in the thumbnail.
                BackgroundThumbnail.ImageLocation = "";
                BackgroundThumbnail.BackColor = colorDlg.Color;
            }
        }

        private void pictureBackground_Click(object sender, EventArgs e)
        {
            this.colourBackground.Checked = false;
            this.defaultBackground.Checked = false;
            this.pictureBackground.Checked = true;

            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Title = "Choose a background image";
            openFileDialog.InitialDirectory = Properties.Settings.Default.BackgroundImagesPath;
            openFileDialog.Filter = "Image files |*.jpg; *.gif; *.png; *.webp; *.bmp; *.mp4; *.webm; *.ogg";
            openFileDialog.FilterIndex = 2;
            openFileDialog.RestoreDirectory = true;

            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {

                // The stored path contains ".", so reopening the song classifies it as a picture
                // background.
                newSong.Background = openFileDialog.FileName;


                BackgroundThumbnail.ImageLocation = newSong.Background;
                BackgroundThumbnail.BackColor = System.Drawing.ColorTranslator.FromHtml("#ffffff");

            }
        }

        private void defaultBackground_Click(object sender, EventArgs e)
        {
            this.colourBackground.Checked = false;
            this.pictureBackground.Checked = false;
            this.defaultBackground.Checked = true;
            // Empty Background means the song uses the default. The code below only previews the
            // default setting.
            newSong.Background = "";
            // A setting without a backslash is treated as an HTML colour. If parsing fails, the
            // error is swallowed and the thumbnail is left unchanged.
            if (!Properties.Settings.Default.DefaultSlideBackground.Contains("\\"))
            {
                try

                {
                    BackgroundThumbnail.BackColor = System.Drawing.ColorTranslator.FromHtml(Properties.Settings.Default.DefaultSlideBackground);
                    BackgroundThumbnail.ImageLocation = "";

                }
                catch
                {

                }

            }
            else if (Properties.Settings.Default.DefaultSlideBackground.ToLower().EndsWith(".jpg") ||
                       Properties.Settings.Default.DefaultSlideBackground.ToLower().EndsWith(".gif"))
            {
                // Only .jpg and .gif defaults are previewed. Other paths leave the thumbnail as it
                // was.
                try
                {
                    BackgroundThumbnail.BackColor = System.Drawing.ColorTranslator.FromHtml("#ffffff");
                    BackgroundThumbnail.ImageLocation = Properties.Settings.Default.DefaultSlideBackground;

                }
                catch
                {

                }
            }



        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SongEditForm));
            this.button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.textboxTitle = new System.Windows.Forms.TextBox();
            this.textboxAuthor = new System.Windows.Forms.TextBox();
            this.textboxCopyright = new System.Windows.Forms.TextBox();
            this.textboxCCLI = new System.Windows.Forms.TextBox();
            this.textboxLyrics = new System.Windows.Forms.TextBox();
            this.BackgroundThumbnail = new System.Windows.Forms.PictureBox();
            this.label6 = new System.Windows.Forms.Label();
            this.colourBackground = new System.Windows.Forms.CheckBox();
            this.pictureBackground = new System.Windows.Forms.CheckBox();
            this.defaultBackground = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.BackgroundThumbnail)).BeginInit();
            this.SuspendLayout();
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(426, 595);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 0;
            this.button1.Text = "Save";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(507, 595);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(75, 23);
            this.button2.TabIndex = 1;
            this.button2.Text = "Cancel";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(43, 19);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(27, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "Title";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(33, 46);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(38, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "Author";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(21, 75);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(51, 13);
            this.label3.TabIndex = 4;
            this.label3.Text = "Copyright";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(41, 105);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(30, 13);
            this.label4.TabIndex = 5;
            this.label4.Text = "CCLI";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(36, 136);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(34, 13);
            this.label5.TabIndex = 6;
            this.label5.Text = "Lyrics";
            // 
            // textboxTitle
            // 
            this.textboxTitle.Location = new System.Drawing.Point(82, 16);
            this.textboxTitle.Name = "textboxTitle";
            this.textboxTitle.Size = new System.Drawing.Size(473, 20);
            this.textboxTitle.TabIndex = 7;
            // 
            // textboxAuthor
            // 
            this.textboxAuthor.Location = new System.Drawing.Point(83, 44);
            this.textboxAuthor.Name = "textboxAuthor";
            this.textboxAuthor.Size = new System.Drawing.Size(472, 20);
            this.textboxAuthor.TabIndex = 8;
            // 
            // textboxCopyright
            // 
            this.textboxCopyright.Location = new System.Drawing.Point(82, 72);
            this.textboxCopyright.Name = "textboxCopyright";
            this.textboxCopyright.Size = new System.Drawing.Size(473, 20);
            this.textboxCopyright.TabIndex = 9;
            // 
            // textboxCCLI
            // 
            this.textboxCCLI.Location = new System.Drawing.Point(82, 102);
            this.textboxCCLI.Name = "textboxCCLI";
            this.textboxCCLI.Size = new System.Drawing.Size(146, 20);
            this.textboxCCLI.TabIndex = 10;
            // 
            // textboxLyrics
            // 
            this.textboxLyrics.Location = new System.Drawing.Point(83, 160);
            this.textboxLyrics.Multiline = true;
            this.textboxLyrics.Name = "textboxLyrics";
            this.textboxLyrics.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.textboxLyrics.Size = new System.Drawing.Size(472, 418);
            this.textboxLyrics.TabIndex = 11;
            // 
            // BackgroundThumbnail
            // 
            this.BackgroundThumbnail.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.BackgroundThumbnail.Location = new System.Drawing.Point(455, 102);
            this.BackgroundThumbnail.Name = "BackgroundThumbnail";
            this.BackgroundThumbnail.Size = new System.Drawing.Size(100, 50);
            this.BackgroundThumbnail.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.BackgroundThumbnail.TabIndex = 12;
            this.BackgroundThumbnail.TabStop = false;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(260, 105);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(65, 13);
            this.label6.TabIndex = 13;
            this.label6.Text = "Background";
            // 
            // colourBackground
            // 
            this.colourBackground.AutoSize = true;
            this.colourBackground.Location = new System.Drawing.Point(331, 104);
            this.colourBackground.Name = "colourBackground";
            this.colourBackground.Size = new System.Drawing.Size(56, 17);
            this.colourBackground.TabIndex = 14;
            this.colourBackground.Text = "Colour";
            this.colourBackground.UseVisualStyleBackColor = true;
            this.colourBackground.Click += new System.EventHandler(this.colourBackground_Click);
            // 
            // pictureBackground
            // 
            this.pictureBackground.AutoSize = true;
            this.pictureBackground.Location = new System.Drawing.Point(331, 118);
            this.pictureBackground.Name = "pictureBackground";
            this.pictureBackground.Size = new System.Drawing.Size(59, 17);
            this.pictureBackground.TabIndex = 15;
            this.pictureBackground.Text = "Picture";
            this.pictureBackground.UseVisualStyleBackColor = true;
            this.pictureBackground.Click += new System.EventHandler(this.pictureBackground_Click);
            // 
            // defaultBackground
            // 
            this.defaultBackground.AutoSize = true;
            this.defaultBackground.Location = new System.Drawing.Point(331, 132);
            this.defaultBackground.Name = "defaultBackground";
            this.defaultBackground.Size = new System.Drawing.Size(60, 17);
            this.defaultBackground.TabIndex = 16;
            this.defaultBackground.Text = "Default";
            this.defaultBackground.UseVisualStyleBackColor = true;
            this.defaultBackground.Click += new System.EventHandler(this.defaultBackground_Click);
            // 
            // SongEditForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(594, 630);
            this.Controls.Add(this.defaultBackground);
            this.Controls.Add(this.pictureBackground);
            this.Controls.Add(this.colourBackground);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.BackgroundThumbnail);
            this.Controls.Add(this.textboxLyrics);
            this.Controls.Add(this.textboxCCLI);
            this.Controls.Add(this.textboxCopyright);
            this.Controls.Add(this.textboxAuthor);
            this.Controls.Add(this.textboxTitle);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "SongEditForm";
            this.Text = "SongEditForm";
            this.TopMost = true;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SongEditForm_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.BackgroundThumbnail)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
