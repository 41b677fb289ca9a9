using System;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using TorlaNex;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TorlaNex.Tests
{
    /// <summary>
    /// Builds the main window as Program does, on fresh song and running-order databases, and
    /// reaches its private handlers by reflection.
    /// </summary>
    internal static class Harness
    {
        internal static string NewFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), "torlanex-tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }

        internal static Form1 NewForm(bool keepDatabases = false)
        {
            if (!keepDatabases)
            {
                string folder = NewFolder();
                Form1.songDb = Path.Combine(folder, "SongData2.db");
                Form1.tempDb = Path.Combine(folder, "CurrentSongs.db");
            }
            Form1.g_songs.Clear();
            Form1.g_song = null;
            Properties.Settings.Default.ShowStartupTips = false;
            Properties.Settings.Default.BibleServiceUrl = "http://127.0.0.1:9";
            var form = new Form1();
            form.Show();
            Pump(() => false, 300);
            return form;
        }

        /// <summary>Runs the message loop until the condition holds or the time is up.</summary>
        internal static bool Pump(Func<bool> done, int milliseconds = 5000)
        {
            var end = DateTime.Now.AddMilliseconds(milliseconds);
            while (DateTime.Now < end)
            {
                Application.DoEvents();
                if (done()) return true;
                Thread.Sleep(10);
            }
            return done();
        }

        internal static object Call(object target, string method, params object[] args)
        {
            return target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)
                .Invoke(target, args);
        }

        internal static T Get<T>(object target, string field)
        {
            return (T)target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)
                .GetValue(target);
        }

        /// <summary>
        /// Answers the next message box (or other dialog) that opens with the given result, as
        /// the operator would, and keeps its title and the texts of its controls in Answered.
        /// </summary>
        internal static void AnswerNextDialog(DialogResult answer)
        {
            var timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                foreach (Form open in Application.OpenForms)
                {
                    if (open.Modal)
                    {
                        timer.Stop();
                        Answered.Add(open.Text + ": " + string.Join(" ", AllText(open)));
                        open.DialogResult = answer;
                        return;
                    }
                }
            };
            timer.Start();
        }

        internal static readonly System.Collections.Generic.List<string> Answered = new System.Collections.Generic.List<string>();

        static System.Collections.Generic.IEnumerable<string> AllText(Control control)
        {
            foreach (Control child in control.Controls)
            {
                yield return child.Text;
                foreach (string text in AllText(child)) yield return text;
            }
        }

        internal static void Key(Form1 form, string handler, Keys key)
        {
            Call(form, handler, form.versesCombo, new KeyEventArgs(key));
        }
    }
}
