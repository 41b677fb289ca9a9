/*
 * Renders the current item of g_song (lyric slides, a picture, a slideshow, a video, a YouTube
 * screen, a presentation or a Bible reference) to the operator's preview and to the projection
 * output. Most methods build a whole HTML page as a string, made of a style block, an optional
 * background image or video layer and the slide text, and hand it with a background path to
 * previewBrowser or BibleProjectionScreen. Others drive ProjectionScreen, mediaDisplay, the
 * YouTubeScreens list or a presentation. They share form state: g_song and currentDisplayItem pick
 * the slide, while noBackground, fadedToBlank and fadedToBackground decide what is left visible.
 * Several projection methods first close the main window of a still-running powerPoint process.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Windows.Forms;
using LiteDB;
using Microsoft.Web.WebView2.Core;
using Microsoft.Win32;
using NAudio.Wave;
using SimpleLogger;
using static TorlaNex.Helper;
using PPT = Microsoft.Office.Interop.PowerPoint;

namespace TorlaNex
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Builds the preview page for the current lyric slide. A non-empty song background wins
        /// over DefaultSlideBackground. Image and video backgrounds get a black body with a
        /// full-screen layer behind the text. Any other non-empty value is written straight into
        /// the CSS as a colour. The page goes to previewBrowser, and the worship team view is
        /// refreshed after it.
        /// </summary>
        private void ShowSongPreview()
        {
            // Cleared here because this page holds lyrics; ShowBibleReferencePreview is the place
            // that sets it back to true.
            g_showingBible = false;
            // Passing true leaves alone any YouTube screen that is on the projection output and
            // hides only the others.
            YouTubeScreensHide(true);

            string header = @"<!DOCTYPE html><html>
<head>
<style type = ""text/css""> 
 ";

            // Get the background
            var background = Properties.Settings.Default.DefaultSlideBackground; // Get default background
            // Example: a song with Background "navy" overrides a default of "black", while a null
            // or empty song background keeps the default.
            if (g_song != null && g_song.Background != null && g_song.Background.Length > 0) background = g_song.Background; // use songs background

            // Check if the background is an image
            if (IsImage(background) || IsVideo(background)) // if image
                header += @" body { background-color: black; overflow: hidden; } 
";
            else if (background.Length > 0) // It's a color, not an image
                header += @" body { background-color: " + background + "; overflow: hidden; } \r\n"; // do colors first 
            else
                header += @" body { background-color: black; overflow: hidden; } 
";

            // The 90vh line-height turns the div into one tall line box, and the inline-block
            // paragraph with vertical-align middle sits in its centre, which centres the lyrics
            // vertically.
            header += @" .element { line-height: 90vh; height: 90vh; border: 0px solid green; text-align: center; font-weight: bold; color: white; text-shadow: 1px 1px 2px black, 0 0 2px black, 0 0 2px black; } 
";
            // The paragraph resets line-height to 1.2 so its own lines aren't 90vh apart. The size
            // is formatted with the invariant culture, so 1.5 is written as 1.5em and not 1,5em on
            // systems that use a decimal comma.
            header += @" .element p { line-height: 1.2; display: inline-block; vertical-align: middle; font-family: Arial, Helvetica, sans-serif; font-size: "
               + m_previewfontSize.ToString(System.Globalization.CultureInfo.InvariantCulture) + @"em; margin-top: 0; margin-bottom: 0;} 
 ";

            header += @"</style>
 </head>
 <body>
";

            // With no song or no slides, the page ends with an empty body and shows only the body
            // colour from the style block.
            if (g_song != null && g_song.Items.Count() > 0)
            {
                // The layer uses absolute position and z-index -1 to sit behind the text, and
                // object-fit cover to fill the screen by cropping rather than stretching. Only the
                // file name goes under the appassets.example host, so any folder part of the path
                // is dropped.
                if (!noBackground && IsImage(background)) // if image
                    header += @"<img id=""background"" style=""width: 100vw; height: 100vh; object-fit: cover; position: absolute; top: 0px; left: 0px; z-index: -1; transition: opacity 1s;"" src=""http://appassets.example/" + Path.GetFileName(background) + @""" >"; // do image next
                else if (!noBackground && IsVideo(background)) // if video
                    header += @"<video id=""background"" muted autoplay style=""width: 100vw; height: 100vh; object-fit: cover; position: absolute; top: 0px; left: 0px; z-index: -1; transition: opacity 1s;""><source src=""http://appassets.example/" + Path.GetFileName(background) + @""" ></video>";

                header += @"<div class=""element"" >";
                // The slide text is found in two steps: currentDisplayItem indexes ItemKeys, and
                // that key selects the slide's list of lines in Items.
                var slideKey = g_song.ItemKeys[currentDisplayItem];

                // Each stored line becomes one screen line through <br>. The lines are inserted as
                // HTML, so any markup in them is rendered.
                header += "<p>" + String.Join("<br>\r\n", g_song.Items[slideKey].ToArray()) + "</p></div>";

                // Add copyright info on first slide
                if ((currentDisplayItem == 0) && (g_song.Author != null) && g_song.Author.Length > 0)
                    header += @"
<div  style=""position: fixed; bottom: 2px; font-weight: bold; font-size: " + (m_previewfontSize / 2).ToString(System.Globalization.CultureInfo.InvariantCulture) + @"em; color: white; text-shadow: 1px 1px 2px black, 0 0 2px black, 0 0 2px black; "">"
                        + g_song.Title + " by " + g_song.Author + ", Copyright &copy;" + g_song.Copyright + "</div>";
                // The footer added just above appears only on the first slide and only when Author
                // is non-empty. Its font is half the slide text size, and position fixed keeps it
                // at the bottom edge.
                header += @"
";
            }
            header += @"</body></html>
";

            previewBrowser.ShowOnPreviewScreen(header, background);
            songFullPreview.ShowSongInWorshipTeamBrowser(false);
        }

        /// <summary>
        /// Builds the projection page for one lyric slide. It resembles the preview but uses 95vh
        /// centring, larger text shadows and 1s transitions. Unlike ShowSongPreview, it reads the
        /// song's background directly. When the song has no slides or no background,
        /// DefaultSlideBackground is used as a colour only if it contains no ':', so a drive-letter
        /// path falls back to black. When either fade flag is set, no slide content is written.
        /// </summary>
        private void ShowSongProjection()
        {
            g_showingBible = false;
            string header = @"<!DOCTYPE html><html>
<head>
<style type = ""text/css""> 
 ";

            // Check if the background is an image
            if (noBackground || fadedToBlank)
                header += @" body { background-color: black; overflow: hidden; } 
";
            else if (!(g_song != null && g_song.Items.Count() != 0 && g_song.Background != null) || g_song.Background.Length == 0)
            {
                // Example: "navy" becomes the body colour, while "C:\Pictures\bg.jpg" contains ':'
                // and yields black.
                if (!Properties.Settings.Default.DefaultSlideBackground.Contains(":"))
                    header += @" body { background-color: " + Properties.Settings.Default.DefaultSlideBackground + "; overflow: hidden; transition: background-color 1s; } \r\n"; // do colors first 
                else
                {
                    header += @" body { background-color: black; overflow: hidden; transition: background-color 1s; } 
";
                }
            }
            else if (IsImage(g_song.Background) || IsVideo(g_song.Background))
            {
                // Image and video backgrounds get a black body. The picture itself is added as a
                // layer only when slide content is written further down.
                header += @" body { background-color: black; overflow: hidden; transition: background-color 1s; } 
";
            }
            else if (g_song.Background.Length > 0) // It's a color, not an image
                header += @" body { background-color: " + g_song.Background + "; overflow: hidden; transition: background-color 1s; } \r\n"; // do colors first 

            header += @" .element { line-height: 95vh; height: 95vh; border: 0px solid green; text-align: center; font-weight: bold; color: white; text-shadow: 1px 1px 3px black, 0 0 3px black, 0 0 3px black; } 
";
            // Opacity 1 with a 1s transition means a later opacity change on the paragraph fades
            // it instead of cutting it.
            header += @" .element p { line-height: 1.2; display: inline-block; vertical-align: middle; font-family: Arial, Helvetica, sans-serif; font-size: "
               + m_projectionfontSize.ToString(System.Globalization.CultureInfo.InvariantCulture) + @"em; margin-top: 0; margin-bottom: 0; opacity: 1; transition: opacity 1s;} 
 ";

            header += @"</style>
 </head>
 <body id=""body"">
";

            // Both fade flags suppress the text and the background layer, leaving only the body
            // colour. noBackground on its own keeps the text but drops the layer.
            if (g_song != null && g_song.Items.Count() > 0 && !fadedToBackground && !fadedToBlank)
            {

                if (g_song.Background != null)
                {
                    var background = g_song.Background;
                    if (!noBackground && IsImage(background)) // if image
                        header += @"<img id=""background"" style=""width: 100vw; height: 100vh; object-fit: cover; position: absolute; top: 0px; left: 0px; z-index: -1; transition: opacity 1s;"" src=""http://appassets.example/" + Path.GetFileName(g_song.Background) + @""" >"; // do image next
                    else if (!noBackground && IsVideo(background)) // if video
                        header += @"<video id=""background"" muted autoplay style=""width: 100vw; height: 100vh; object-fit: cover; position: absolute; top: 0px; left: 0px; z-index: -1; transition: opacity 1s;""><source src=""http://appassets.example/" + Path.GetFileName(g_song.Background) + @""" ></video>";
                }
                header += @"<div class=""element"" >";

                var slideKey = g_song.ItemKeys[currentDisplayItem];

                // The text paragraph gets the id main and the footer below gets the id footer, so
                // each can be addressed in the page by id.
                header += "<p id=\"main\">" + String.Join("<br>\r\n", g_song.Items[slideKey].ToArray()) + "</p></div>";

                // Add copyright info on first slide
                if ((currentDisplayItem == 0) && (g_song.Author != null) && g_song.Author.Length > 0)
                    header += @"
<div id=""footer"" style=""position: fixed; bottom: 10px; font-weight: bold; font-size: " + (m_projectionfontSize / 2).ToString(System.Globalization.CultureInfo.InvariantCulture) + @"em; color: white; text-shadow: 1px 1px 2px black, 0 0 2px black, 0 0 2px black; transition: opacity 1s; "">"
                        + g_song.Title + " by " + g_song.Author + ", Copyright &copy;" + g_song.Copyright + "</div>";

                header += @"
";
            }
            header += @"</body></html>
";

            // g_song?.Background passes null when there is no song, rather than throwing.
            BibleProjectionScreen.ShowOnProjectionScreen(header, g_song?.Background);
        }

        /// <summary>
        /// An alternative lyric projection that writes every slide of the song into one page, where
        /// an embedded script shows one slide at a time. Background choice matches ShowSongPreview,
        /// but noBackground or fadedToBlank force a black body, and either fade flag leaves out all
        /// slides. The starting slide is versesCombo.SelectedIndex.
        /// </summary>
        private void ShowSongProjection2()
        {
            if (powerPoint != null && !powerPoint.HasExited) powerPoint.CloseMainWindow();
            g_showingBible = false;
            string header = @"<!DOCTYPE html><html>
<head>
<style type = ""text/css""> 
 ";

            // Get the background
            var background = Properties.Settings.Default.DefaultSlideBackground; // Get default background
            if (g_song != null && g_song.Background != null && g_song.Background.Length > 0) background = g_song.Background; // use songs background

            // Check if the background is an image
            if (noBackground || fadedToBlank)
                header += @" body { background-color: black; overflow: hidden; } 
";
            else
            {
                if (IsImage(background) || IsVideo(background)) // if image
                    header += @" body { background-color: black; overflow: hidden; } 
";
                else if (background.Length > 0) // It's a color, not an image
                    header += @" body { background-color: " + background + "; overflow: hidden; } \r\n"; // do colors first 
                else
                    header += @" body { background-color: black; overflow: hidden; } 
";
            }


            header += @" .element { line-height: 95vh; height: 95vh; text-align: center; font-weight: bold; color: white; text-shadow: 1px 1px 3px black, 0 0 3px black, 0 0 3px black; } 
";
            header += @" .element p { line-height: 1.2; display: inline-block; vertical-align: middle; font-family: Arial, Helvetica, sans-serif; font-size: "
               + m_projectionfontSize.ToString(System.Globalization.CultureInfo.InvariantCulture) + @"em; margin-top: 0; margin-bottom: 0; opacity: 1; transition: opacity 1s;} 
 ";

            header += @"</style>
 </head>
 <body id=""body"">
";

            if (g_song != null && g_song.Items.Count() > 0 && !fadedToBackground && !fadedToBlank)
            {
                if (!noBackground && IsImage(background)) // if image
                    header += @"<img id=""background"" style=""width: 100vw; height: 100vh; object-fit: cover; position: absolute; top: 0px; left: 0px; z-index: -1; transition: opacity 1s;"" src=""http://appassets.example/" + Path.GetFileName(background) + @""" >"; // do image next
                else if (!noBackground && IsVideo(background)) // if video
                    header += @"<video id=""background"" muted autoplay style=""width: 100vw; height: 100vh; object-fit: cover; position: absolute; top: 0px; left: 0px; z-index: -1; transition: opacity 1s;""><source src=""http://appassets.example/" + Path.GetFileName(background) + @"""></video>";

                // Each slide becomes its own mySlides wrapper in ItemKeys order, so a wrapper's
                // position in the page equals the slide index the script uses.
                for (int i = 0; i < g_song.Items.Count(); i++)
                {
                    header += @"<div class=""mySlides"" style=""transition: height 0s ease 0.5s; transition: opacity 0.5s"">";
                    header += @"<div class=""element"" >";

                    var slideKey = g_song.ItemKeys[i];

                    header += "<p id=\"main\">" + String.Join("<br>\r\n", g_song.Items[slideKey].ToArray()) + "</p></div>";

                    // Add copyright info on first slide
                    if ((i == 0) && (g_song.Author != null) && g_song.Author.Length > 0)
                        header += @"
<div id=""footer"" style=""position: fixed; bottom: 10px; font-weight: bold; font-size: " + (m_projectionfontSize / 2).ToString(System.Globalization.CultureInfo.InvariantCulture) + @"em; color: white; text-shadow: 1px 1px 2px black, 0 0 2px black, 0 0 2px black; transition: opacity 1s; "">"
                            + g_song.Title + " by " + g_song.Author + ", Copyright &copy;" + g_song.Copyright + "</div>";

                    header += @"</div>";

                    header += @"
";
                }
            }

            // The script comes after the slides, so getElementsByClassName finds them all.
            // showDivs gives every slide opacity 0 and height 0, wraps the index and shows the
            // chosen slide at 95vh. Example with 5 slides: an index of 5 wraps to 0, and -1
            // (nothing selected in versesCombo) wraps to 4. gotoDiv, plusDivs and nextDiv change
            // myIndex and then call showDivs.
            header += @"<script>	var myIndex = " + versesCombo.SelectedIndex + @"; 
						showDivs(myIndex);

						function gotoDiv(n)
						{
							myIndex = n;
							showDivs();
						}

						function plusDivs(n)
						{
							myIndex += n;
							showDivs();
						}

						function nextDiv()
						{
							myIndex += 1;
							showDivs();
						}

						function showDivs() 
						{
							var i;
							var x = document.getElementsByClassName('mySlides');
							for (i = 0; i < x.length; i++)
							{
								x[i].style.opacity = '0';
								x[i].style.height = '0';
							}
			
							if (myIndex >= x.length)
								{ myIndex = 0;}
							else if (myIndex < 0)
								myIndex = x.length - 1;
							x[myIndex].style.opacity = '1';
							x[myIndex].style.height = '95vh';
						}
					</script>";
            header += @"</body></html>
";

            // The resolved background, either the song's own or the default, is handed over
            // together with the page.
            BibleProjectionScreen.ShowOnProjectionScreen(header, background);
        }

        /// <summary>
        /// Shows the song's background in the preview as a full-screen, muted, looping video. This
        /// happens only while previewBrowser is visible and the song has slides. Unlike the other
        /// pages, the raw Background value is the video source rather than a file name under
        /// appassets.example. The type is declared as video/mp4 in every case.
        /// </summary>
        private void SongToHtmlVideoBackground()
        {
            if (previewBrowser.Visible && g_song != null && g_song.Items.Count() > 0)
            {
                string phtml = "<!DOCTYPE html><html><head> <meta name = \"viewport\" content=\"width=device-width, initial-scale=1\">";
                phtml += @"<style> * { box-sizing: border-box; }	body { margin: 0; font-family: Arial; font-size: 17px; }";
                // Fixed position anchored at the bottom right, with min-width and min-height of
                // 100%, makes the video cover the whole window.
                phtml += @" #myVideo { position: fixed; right: 0; bottom: 0;	min-width: 100%; min-height: 100%; } ";
                phtml += @" .content { position: fixed; bottom: 0; background: rgba(0, 0, 0, 0.5); color: #f1f1f1;  width: 100%; padding: 20px; } ";
                phtml += @" #myBtn { width: 200px; font-size: 18px; padding: 10px; border: none; background: #000; color: #fff;  cursor: pointer;	} ";
                phtml += @" #myBtn:hover { background: #ddd;  color: black; }</style></head>";
                phtml += @"<body> <video autoplay muted loop id=""myVideo""> <source src=""" + g_song.Background + @""" type=""video/mp4""> Your browser does not support HTML5 video.</video> ";
                phtml += @"</div> </body> </html> ";
                if (previewBrowser.Visible)
                    previewBrowser.ShowOnPreviewScreen(phtml, g_song.Background);
            }
        }

        /// <summary>
        /// Shows the song's Background as the preview page's CSS background. contain scales the
        /// whole picture into the window without cropping, centred on a black body. g_song must be
        /// set, because its Background is read without a check.
        /// </summary>
        private void ShowPicturePreview()
        {
            YouTubeScreensHide(true);

            string header = @"<!DOCTYPE html><html>
<head>
<style type = ""text/css""> 
 ";
            header += @" body { background-image: url(""http://appassets.example/" + Path.GetFileName(g_song.Background) + @""");  background-repeat: no-repeat; background-size: contain; background-attachment: fixed; background-position: center; background-color: black; } 
";

            header += @"</style>
 </head>
 <body>
";

            header += @"</body></html>
";

            previewBrowser.ShowOnPreviewScreen(header, g_song.Background);
            previewBrowser.Show();
        }

        /// <summary>
        /// Projects a picture through ProjectionScreen rather than through an HTML page. The HTML
        /// projection screen is hidden, the verse and footer text are cleared, and the background
        /// is set to the song's picture. With fadedToBlank, the background is set to null before
        /// the screen is refreshed.
        /// </summary>
        private void ShowPictureProjection()
        {
            if (powerPoint != null && !powerPoint.HasExited) powerPoint.CloseMainWindow();
            BibleProjectionScreen.HideScreen();
            g_showingBible = false;
            if (fadedToBlank)
            {
                // Update the display
                ProjectionScreen.SetBackgroundZoom = null;
                ProjectionScreen.ShowOnProjectionScreen();
            }
            else
            {
                // Update the display
                ProjectionScreen.VerseText = "";
                ProjectionScreen.FooterText = "";
                ProjectionScreen.SetBackgroundZoom = g_song.Background;
                ProjectionScreen.ShowOnProjectionScreen();
            }
        }

        /// <summary>
        /// Projects the song's Background through mediaDisplay. If the display already holds the
        /// same file, it is simply shown again with a notice in the preview. Otherwise it is hidden
        /// and created anew for the file, with null as the second argument where
        /// ShowVideoProjection passes mediaControls. Either fade flag then hides it.
        /// </summary>
        private void ShowPictureProjection2()
        {
            if (powerPoint != null && !powerPoint.HasExited) powerPoint.CloseMainWindow();
            if (mediaDisplay != null && mediaDisplay.mediaFile == g_song.Background)
            {
                ShowMessageOnPreviewScreen("Video is playing on main screen<br>Use the Video Controls below");
                mediaDisplay.ShowScreen();
            }
            else
            {
                if (mediaDisplay != null) mediaDisplay.HideScreen();
                mediaDisplay.Create(g_song.Background, null);
            }

            if (fadedToBlank || fadedToBackground)
            {
                mediaDisplay.HideScreen();
                ShowMessageOnPreviewScreen("Video faded out by user");
            }
        }
        /// <summary>
        /// Previews the current slideshow slide. The first line of the slide's item is taken as the
        /// picture path and shown the same way as ShowPicturePreview, and then the worship team
        /// view is refreshed.
        /// </summary>
        private void ShowSlideshowPreview()
        {
            YouTubeScreensHide(true);
            // Each slideshow item holds its picture path in its first line, index 0.
            string slide = g_song.ItemKeys[currentDisplayItem];

            string header = @"<!DOCTYPE html><html>
<head>
<style type = ""text/css""> 
 ";

            header += @" body { background-image: url(""http://appassets.example/" + Path.GetFileName(g_song.Items[slide][0]) + @""");  background-repeat: no-repeat; background-size: contain; background-attachment: fixed; background-position: center; background-color: black; } 
";

            header += @"</style>
 </head>
 <body>
";

            header += @"</body></html>
";

            previewBrowser.ShowOnPreviewScreen(header, g_song.Items[slide][0]);
            songFullPreview.ShowSlideshowInWorshipTeamBrowser(false);
        }
        /// <summary>
        /// Projects the current slideshow picture through ProjectionScreen, the same way as
        /// ShowPictureProjection, but takes the path from the current item's first line.
        /// </summary>
        private void ShowSlideshowProjection()
        {
            if (powerPoint != null && !powerPoint.HasExited) powerPoint.CloseMainWindow();
            BibleProjectionScreen.HideScreen();
            g_showingBible = false;

            string slide = g_song.ItemKeys[currentDisplayItem];

            if (fadedToBlank)
            {
                // Update the display
                ProjectionScreen.SetBackgroundZoom = null;
                ProjectionScreen.ShowOnProjectionScreen();
            }
            else
            {
                ProjectionScreen.VerseText = "";
                ProjectionScreen.FooterText = "";
                ProjectionScreen.SetBackgroundZoom = g_song.Items[slide][0];
                ProjectionScreen.ShowOnProjectionScreen();
            }
        }
        /// <summary>
        /// Writes every slideshow picture into one projection page, and the embedded script shows
        /// one picture at a time by height, starting at versesCombo.SelectedIndex. The path handed
        /// over with the page is the full path of the last slide's picture, or an empty string when
        /// there are no items.
        /// </summary>
        private void ShowSlideshowProjection2()
        {
            if (powerPoint != null && !powerPoint.HasExited) powerPoint.CloseMainWindow();
            g_showingBible = false;

            string fullPath = "";
            string header = @"<!DOCTYPE html><html>
<head>
<style type = ""text/css""> 
 ";

            header += @" body { background-color: black; height: 98vh; overflow: hidden; } 
";
            // A width of 99% with auto side margins centres each image horizontally.
            header += @" img { display: block;	margin-left: auto; margin-right: auto; width: 99%; }";
            // object-fit contain keeps each picture's proportions inside its box, and transition
            // all 0.75s animates the height changes that the script makes.
            header += @" .mySlides { object-fit:contain; transition: all 0.75s;  }";
            header += @"</style>
 </head>
 <body id=""body"">
";

            // Unless faded to blank, the song's Background is placed above the slides as an image,
            // with the raw value as its source.
            if (!fadedToBlank) header += @"<img src=""" + g_song.Background + @""" >";
            header += @"<div>";
            for (int k = 0; k < g_song.Items.Count(); k++)
            {
                var slide = g_song.ItemKeys[k];
                // fullPath is overwritten on each pass, so after the loop it holds the path of the
                // last picture.
                fullPath = Path.GetFullPath(g_song.Items[slide][0]);

                header += @"<img class=""mySlides"" src=""http://appassets.example/" + Path.GetFileName(g_song.Items[slide][0]) + @""" >";
            }
            header += @"</div>";
            // showDivs collapses every image to height 0 and gives the chosen one 100vh, wrapping
            // the index the same way as the lyric version. With 3 pictures, 3 becomes 0 and -1
            // becomes 2.
            header += @"<script>	var myIndex = " + versesCombo.SelectedIndex + @"; 
						showDivs(myIndex);

						function gotoDiv(n)
						{
							myIndex = n;
							showDivs();
						}

						function plusDivs(n)
						{
							myIndex += n;
							showDivs();
						}

						function nextDiv()
						{
							myIndex += 1;
							showDivs();
						}

						function showDivs() 
						{
							var i;
							var x = document.getElementsByClassName('mySlides');
							for (i = 0; i < x.length; i++)
							{
								x[i].style.height = 0;
							}
			
							if (myIndex >= x.length)
								{ myIndex = 0;}
							else if (myIndex < 0)
								myIndex = x.length - 1;
							x[myIndex].style.height = '100vh';
						}
					</script>";
            header += @"</body></html>
";
            BibleProjectionScreen.ShowOnProjectionScreen(header, fullPath);
        }
        /// <summary>
        /// Previews a video or audio file in an HTML5 player. If mediaDisplay already plays the
        /// same file on the main screen, a notice replaces the player. The source type comes from
        /// the extension, checked without regard to case: .webm gives video/webm, .mp3 gives
        /// audio/mp3, and anything else is declared video/mp4.
        /// </summary>
        private void ShowVideoPreview()
        {
            YouTubeScreensHide(true);

            string nowPlaying = "";
            // With no mediaDisplay, nowPlaying stays empty and matches only an empty Background.
            if (mediaDisplay != null) nowPlaying = mediaDisplay.mediaFile;
            string videoPath = g_song.Background;

            if (nowPlaying == videoPath)
            {
                ShowMessageOnPreviewScreen("Video is playing on main screen<br>Use the Video Controls below");
            }
            else
            {
                string vheader = "";
                vheader += @"<!DOCTYPE html> ";
                vheader += @"<html> ";
                vheader += @"<head><style type = ""text/css"">";
                vheader += @" body { background-color: black; overflow: hidden; } 
";
                vheader += @"video{ height: 95vh; object-fit: contain; display: block; margin: auto; }";
                vheader += @"</style></head> ";
                vheader += @"<body> ";
                vheader += @"<div> ";
                // The player height is 90% of previewBrowser's height, so a height of 400 pixels
                // gives 360. controls adds playback controls, and muted keeps the preview silent.
                vheader += @"<video id=""myVideoPreview"" controls muted autoplay height=""" + (0.9 * previewBrowser.Height) + @"""";
                if (g_song.Background.EndsWith(".webm", true, System.Globalization.CultureInfo.InvariantCulture))
                    vheader += @"><source src=""http://appassets.example/" + Path.GetFileName(g_song.Background) + @""" type=""video/webm"">";
                else if (g_song.Background.EndsWith(".mp3", true, System.Globalization.CultureInfo.InvariantCulture))
                    vheader += @"><source src=""http://appassets.example/" + Path.GetFileName(g_song.Background) + @""" type=""audio/mp3"">";
                else
                    vheader += @"><source src=""http://appassets.example/" + Path.GetFileName(g_song.Background) + @""" type=""video/mp4"">";
                vheader += @"Your browser does not support the HTML5 Video element.";
                vheader += @"</video>";
                vheader += @"</div> ";
                vheader += @"</body>";
                vheader += @"</html>";

                previewBrowser.ShowOnPreviewScreen(vheader, g_song.Background);
            }
        }

        /// <summary>
        /// An alternative preview that hides the HTML preview browser and lets mediaPreviewBrowser
        /// play the song's Background.
        /// </summary>
        private void ShowVideoPreview2()
        {
            YouTubeScreensHide(true);
            previewBrowser.Visible = false;
            mediaPreviewBrowser.Create(g_song.Background);
        }

        /// <summary>
        /// Projects the song's video through mediaDisplay. It reuses the display when it already
        /// holds the same file; otherwise it creates it anew with mediaControls attached and shows
        /// it. The display is brought to the front in both cases, then hidden again if either fade
        /// flag is set, so a fade takes precedence over the new video.
        /// </summary>
        private void ShowVideoProjection()
        {
            if (powerPoint != null && !powerPoint.HasExited) powerPoint.CloseMainWindow();

            if (mediaDisplay != null && mediaDisplay.mediaFile == g_song.Background)
            {
                ShowMessageOnPreviewScreen("Video is playing on main screen<br>Use the Video Controls below");
                mediaDisplay.ShowScreen();
            }
            else
            {
                mediaDisplay.Create(g_song.Background, mediaControls);
                mediaDisplay.Show();
            }
            mediaDisplay.BringToFront();

            if (fadedToBlank || fadedToBackground)
            {
                mediaDisplay.HideScreen();
                ShowMessageOnPreviewScreen("Video faded out by user");
            }
        }

        /// <summary>
        /// Previews a YouTube item by finding each entry of YouTubeScreens whose Url text equals
        /// the song's Background. A match that is already on the projection output only produces a
        /// notice. Otherwise the screen is placed over the preview browser's area and the preview
        /// browser is hidden. Without an internet connection a message is shown instead, and when
        /// nothing matches, nothing new is shown.
        /// </summary>
        private void ShowYouTubePreview()
        {
            YouTubeScreensHide(true);

            if (Helper.CheckForInternetConnection())
            {
                foreach (var screen in YouTubeScreens)
                    if (screen.Url != null && screen.Url.ToString() == g_song.Background)
                    {
                        if (screen.OnProjectionScreen)
                        {
                            ShowMessageOnPreviewScreen("Video is playing on main screen<br>Use the Video Controls below");
                        }
                        else
                        {
                            // PointToScreen of Point.Empty gives the webview's top-left corner in
                            // screen coordinates. The screen therefore lands over the preview area
                            // with the browser's size.
                            screen.ShowOnPreviewScreen(previewBrowser.webView21.PointToScreen(System.Drawing.Point.Empty), previewBrowser.Size);
                            previewBrowser.Hide();
                        }
                    }
            }
            else
            {
                ShowMessageOnPreviewScreen("No internet connection");
            }
        }

        /// <summary>
        /// Projects the matching YouTube screen and hides every other one in the same pass. When
        /// either fade flag is set, or there is no internet connection, all YouTube screens are
        /// hidden, including a projecting one. The projection screen then shows an empty message or
        /// the offline message.
        /// </summary>
        private void ShowYouTubeProjection()
        {
            if (Helper.CheckForInternetConnection())
            {
                if (!fadedToBlank && !fadedToBackground)
                {
                    if (powerPoint != null && !powerPoint.HasExited) powerPoint.CloseMainWindow();
                    foreach (var screen in YouTubeScreens)
                        if (screen.Url != null && screen.Url.ToString() == g_song.Background)
                        {
                            screen.ShowOnProjectionScreen();
                        }
                        else
                        {
                            screen.HideScreen();
                        }
                    ShowMessageOnPreviewScreen("Video is playing on main screen<br>Use the Video Controls below");
                }
                else
                {
                    ShowMessageOnPreviewScreen("Video faded out by user");
                    ShowMessageOnProjectionScreen("");
                    // false means projecting screens are hidden as well, and each of them is
                    // reloaded first.
                    YouTubeScreensHide(false);
                }
            }
            else
            {
                YouTubeScreensHide(false);
                ShowMessageOnProjectionScreen("No internet connection");
            }
        }
        /// <summary>
        /// Hides YouTube screens. With dontHideIfProjecting true, a screen currently on the
        /// projection output is left as it is. A projecting screen that does get hidden is reloaded
        /// before it is hidden. Returns at once when the list is null. Because the method is
        /// static, YouTubeScreens is necessarily a static list shared by the class.
        /// </summary>
        internal static void YouTubeScreensHide(bool dontHideIfProjecting)
        {
            if (YouTubeScreens == null)
                return;
            foreach (var screen in YouTubeScreens)
            {
                if (screen.OnProjectionScreen & dontHideIfProjecting)
                {
                }
                else
                {
                    if (screen.OnProjectionScreen)
                    {
                        screen.Reload();
                    }
                    screen.HideScreen();
                }
            }
        }

        /// <summary>
        /// A presentation isn't rendered in the preview; only the song's title is shown as a
        /// message.
        /// </summary>
        private void ShowPowerPointPreview()
        {
            YouTubeScreensHide(true);
            ShowMessageOnPreviewScreen(g_song.Title);
        }

        /// <summary>
        /// Opens g_song.Background as a presentation through PowerPoint interop and runs its slide
        /// show. It sets every movie and sound shape to rewind and play on entry, then saves the
        /// file. If any step throws, the error is logged and simpress.exe is started from a fixed
        /// LibreOffice path with --show; if that also fails, the user is told to install one of the
        /// two. soffice records which route was taken. With a fade flag set, nothing is opened: the
        /// powerPoint process window is hidden and both screens are cleared.
        /// </summary>
        private void ShowPowerPointProjection()
        {
            if (!fadedToBlank && !fadedToBackground)
            {
                try
                {
                    oPPT = new PPT.Application();

                    objPresSet = oPPT.Presentations;
                    //Opening the Presentations 

                    objPres = objPresSet.Open(g_song.Background, Microsoft.Office.Core.MsoTriState.msoFalse, Microsoft.Office.Core.MsoTriState.msoFalse, Microsoft.Office.Core.MsoTriState.msoFalse);

                    // Start the slideshow
                    if (Properties.Settings.Default.PptPopout || cbPptFullControls.Checked)
                        objPres.SlideShowSettings.ShowPresenterView = Microsoft.Office.Core.MsoTriState.msoTrue;
                    else
                        objPres.SlideShowSettings.ShowPresenterView = Microsoft.Office.Core.MsoTriState.msoFalse;
                    // Presenter view is on when either the PptPopout setting or cbPptFullControls
                    // is set.
                    objPres.SlideShowSettings.Run();

                    oSlideShowView = objPres.SlideShowWindow.View;

                    soffice = false;
                    ShowMessageOnPreviewScreen("PowerPoint showing on main screen");
                    foreach (PPT.Slide slide in objPres.Slides)
                    {
                        foreach (PPT.Shape shape in slide.Shapes)
                        {
                            try
                            {

                                // A shape whose MediaType can't be read throws, and the catch
                                // below moves on to the next shape.
                                PPT.PpMediaType shapeType = shape.MediaType;

                                if (shapeType == PPT.PpMediaType.ppMediaTypeMovie || shapeType == PPT.PpMediaType.ppMediaTypeSound)
                                {
                                    shape.AnimationSettings.PlaySettings.RewindMovie = Microsoft.Office.Core.MsoTriState.msoTrue;
                                    shape.AnimationSettings.PlaySettings.PlayOnEntry = Microsoft.Office.Core.MsoTriState.msoTrue;
                                    var tmp = shape.MediaFormat;
                                }
                            }
                            catch (Exception) { continue; }
                        }
                    }

                    // Save writes the changed play settings back into the presentation file, which
                    // was opened with ReadOnly set to false.
                    objPres.Save();

                    // With full controls checked, the form moves behind the slide show.
                    if (cbPptFullControls.Checked)
                        SendToBack();
                }
                catch (System.Exception ex)
                {
                    SimpleLog.Error(ex.Message, true);
                    try
                    {
                        powerPoint = new System.Diagnostics.Process();
                        powerPoint.StartInfo.FileName = "C:\\Program Files\\LibreOffice\\program\\simpress.exe";
                        // Double quotes are removed from the path so it can be wrapped in quotes
                        // as a single argument; a null Background becomes an empty string.
                        powerPoint.StartInfo.Arguments = " --show \"" + (g_song.Background ?? "").Replace("\"", "") + "\"";
                        powerPoint.Exited += new EventHandler(PowerPoint_Exited);
                        powerPoint.Start();
                        soffice = true;
                        ShowMessageOnPreviewScreen("PowerPoint showing on main screen");
                    }
                    catch
                    {
                        // powerPoint is reset to null so the later HasExited checks are skipped.
                        powerPoint = null;
                        MessageBox.Show("To show PowerPoint presentations, install\r\nPowerPoint or LibreOffice on this PC");
                    }

                }
            }
            else
            {
                if (powerPoint != null && !powerPoint.HasExited)
                {
                    // ShowWindow with 0 hides the window without ending the process.
                    BibleForm.ShowWindow(powerPoint.MainWindowHandle, 0); // 0 = SW_HIDE
                }
                ShowMessageOnPreviewScreen("PowerPoint faded out by user");
                ShowMessageOnProjectionScreen("");
            }
        }
        private void PowerPoint_Exited(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Previews the current Bible item over the song's background picture, with the text size
        /// taken from m_fontSizeBiblePreview. In the CSS, h2 is italic and h3, h4, ol and a
        /// elements are hidden; these rules apply to markup carried inside the item's lines.
        /// g_showingBible is set only after the page has been passed to the preview.
        /// </summary>
        private void ShowBibleReferencePreview()
        {
            YouTubeScreensHide(true);
            double fontSize = m_fontSizeBiblePreview;
            string header = @"<!DOCTYPE html><html>
<head>
<style type = ""text/css""> 
 ";

            header += @" body { font-family: Arial, Helvetica, sans-serif; background-color: black; margin-left: 3%; margin-right: 3%; } 
";
            header += @" html, body { width: 100%; height: 100%;	} ";
            // Displaying html as a table and body as a table-cell with vertical-align middle
            // centres the body's content vertically on the page.
            header += @" html { display: table; } ";
            header += @" body { display: table-cell; vertical-align: middle; color: white;
					 font-size: " + (fontSize).ToString(System.Globalization.CultureInfo.InvariantCulture) + @"em; text-shadow: -1px 1px 2px black, 0 0 2px black, 0 0 2px black; transition: opacity 1s; } ";
            header += @" h2 {  font-style: italic; font-size: 1.2em; } 
 ";
            header += @" h3, h4,ol,a { display: none; } 
 ";
            header += @" div {  font-weight: bold;  margin: 0.5%; } 
 ";

            header += @"</style>
 </head>
 <body>
";

            header += @"<img id=""background"" style=""width: 100vw; height: 100vh; object-fit: cover; position: fixed; top: 0px; left: 0px; z-index: -1; transition: opacity 1s;"" src=""http://appassets.example/" + Path.GetFileName(g_song.Background) + @""" >";

            header += @"<div id=""main"" class=""element"" >";
            var slideKey = g_song.ItemKeys[currentDisplayItem];

            // The lines are joined with CRLF rather than <br>, so in HTML they run together unless
            // they carry their own block markup.
            header += "<p>" + String.Join("\r\n", g_song.Items[slideKey].ToArray()) + "</p></div>";
            header += @"</div>";

            header += @"
";
            header += @"</body></html>
";

            previewBrowser.ShowOnPreviewScreen(header, g_song.Background);
            g_showingBible = true;
        }
    }
}
