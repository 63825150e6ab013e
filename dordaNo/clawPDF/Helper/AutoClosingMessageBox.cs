/*
 * Builds a small modal form at run time, with a wrapping label and an OK button, and closes it
 * from a Windows Forms timer after a fixed delay unless the user presses OK or Enter first. The
 * form and the timer are both disposed when Show returns.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace dordaNo.clawPDF.Helper
{
    /// <summary>
    /// A message box that closes by itself after a few seconds, so an unattended print job is
    /// never held up by it.
    /// </summary>
    public static class AutoClosingMessageBox
    {
        /// <summary>
        /// Timer interval in milliseconds: the box closes 5 seconds after the timer starts.
        /// </summary>
        private const int timeout = 5000;

        public static void Show(string text, string caption)
        {
            using (Form box = new Form())
            using (Timer timer = new Timer())
            {
                Label message = new Label();
                message.Text = text;
                // A height of 0 sets no height limit, so with AutoSize the text wraps at 400
                // pixels and the label grows downward.
                message.MaximumSize = new Size(400, 0);
                message.AutoSize = true;
                message.Location = new Point(12, 12);

                Button ok = new Button();
                ok.Text = "OK";
                ok.DialogResult = DialogResult.OK;
                ok.Location = new Point(12, message.Bottom + 12);

                box.Text = caption;
                // Width is the wider of the label and the button, plus a 12-pixel margin on each
                // side (24). Height ends 12 pixels below the button.
                box.ClientSize = new Size(Math.Max(message.Width, ok.Width) + 24, ok.Bottom + 12);
                box.FormBorderStyle = FormBorderStyle.FixedDialog;
                box.MinimizeBox = false;
                box.MaximizeBox = false;
                box.ShowInTaskbar = false;
                box.StartPosition = FormStartPosition.CenterScreen;
                box.TopMost = true;
                box.AcceptButton = ok;
                box.Controls.Add(message);
                box.Controls.Add(ok);

                timer.Interval = timeout;
                // The timer's ticks are handled by the ShowDialog message loop, and Close ends
                // that loop.
                timer.Tick += (sender, e) => box.Close();
                timer.Start();
                box.ShowDialog();
            }
        }
    }
}
