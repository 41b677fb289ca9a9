using System.Drawing;
using System.Windows.Forms;

namespace TorlaNex
{
    /// <summary>
    /// A notice shown as a band across the bottom of the projection screen, over whatever is projected.
    /// </summary>
    internal class RandomMessage : Form
    {
        Label messageLabel = new Label();

        public RandomMessage()
        {
            FormBorderStyle = FormBorderStyle.None;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            TopMost = true;
            messageLabel.Dock = DockStyle.Fill;
            messageLabel.TextAlign = ContentAlignment.MiddleCenter;
            messageLabel.ForeColor = Color.White;
            messageLabel.BackColor = Color.DarkBlue;
            messageLabel.Font = new Font("Arial", 32F, FontStyle.Bold);
            Controls.Add(messageLabel);
        }

        // The operator keeps typing in Form1's message box, so the notice must not take the keyboard.
        protected override bool ShowWithoutActivation
        {
            get { return true; }
        }

        internal void ShowMessage(string text)
        {
            if (Helper.ProjectionScreen == null)
                return;
            Rectangle screen = Helper.ProjectionScreen.Bounds;
            messageLabel.Text = text;
            Bounds = new Rectangle(screen.Left, screen.Bottom - screen.Height / 5, screen.Width, screen.Height / 5);
            Show();
        }

        internal void HideMessage()
        {
            Hide();
        }
    }
}
