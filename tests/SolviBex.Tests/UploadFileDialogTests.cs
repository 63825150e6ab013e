/*
 * Each test writes a settings file through Ui.Run and then builds UploadFileDialog with a document
 * name, a user and a copy count. The tests check how the form lays itself out from the printer
 * record, what it hands on after the upload click, and how it checks the passcode. They also cover
 * the idle timeout, a user taken from the registry, and the error path that opens the settings
 * dialog. The private helpers reach controls by their field names through reflection.
 */
using System;
using System.Diagnostics;
using System.Threading.Tasks;
using System.Windows.Forms;
using Microsoft.Win32;
using solviBex;
using Xunit;

namespace SolviBex.Tests
{
    [Collection("Dialogs")]
    public class UploadFileDialogTests
    {
        /// <summary>
        /// Dismiss waits for a form with exactly this title.
        /// </summary>
        const string errorCaption = "SolviBex Driver - Error";

        static T Get<T>(UploadFileDialog dialog, string name)
        {
            return Ui.Field<T>(dialog, name);
        }

        /// <summary>
        /// Visible is true only once the dialog itself is shown, so each test that uses this helper
        /// calls Show first.
        /// </summary>
        static bool Shown(UploadFileDialog dialog, string name)
        {
            return Get<Control>(dialog, name).Visible;
        }

        /// <summary>
        /// btUpload is a PictureBox, which has no PerformClick, so its OnClick is invoked by
        /// reflection.
        /// </summary>
        static void Upload(UploadFileDialog dialog)
        {
            Ui.Raise(Get<Control>(dialog, "btUpload"), "OnClick", EventArgs.Empty);
        }

        /// <summary>
        /// Each row gives the expected visibility of the passcode box, the user box, the options
        /// header, and the copies and duplex controls, then the expected notes text.
        /// </summary>
        [Theory]
        // passcode and user rows, options shown; a login printer shows the passcode row although
        // showPassCode is off; with showPrintOption off only the header of the options shows.
        [InlineData("RL-MAIN-01", true, true, true, true, "Colour pages cost 25 cents.")]
        [InlineData("RL-MAIN-03", true, true, true, false, "")]
        [InlineData("NC-HALLA-02", false, false, false, false, "")]
        public void LaysOutTheJobFormFromThePrinterRecord(string deviceID, bool passCode, bool user, bool header, bool options, string notes)
        {
            Ui.Run(Ui.Settings(deviceID), () =>
            {
                // The third argument is the copy count as a string. The next test reads it back as
                // NumberCopiesValue 2.
                UploadFileDialog dialog = new UploadFileDialog("Report.pdf", "alice", "2");
                dialog.Show();
                // These checks run right after Show, with no wait, so the record must already be
                // applied when Show returns.
                Assert.False(Shown(dialog, "loadingImage"));
                Assert.True(Shown(dialog, "btUpload"));
                Assert.Equal("Report.pdf", Get<Label>(dialog, "txtFileName").Text);
                Assert.Equal(passCode, Shown(dialog, "txtPassword"));
                Assert.Equal(user, Shown(dialog, "txtUsername"));
                Assert.Equal(header, Shown(dialog, "lShowAdditionalSettings"));
                Assert.Equal(options, Shown(dialog, "txtCopies"));
                Assert.Equal(options, Shown(dialog, "cbxDuplex"));
                Assert.Equal(notes, Get<Label>(dialog, "lblDriverNotes").Text);
            });
        }

        [Fact]
        public void UploadHandsTheChoicesOn()
        {
            Ui.Run(Ui.Settings("RL-MAIN-01"), () =>
            {
                UploadFileDialog dialog = new UploadFileDialog("Report.pdf", "alice", "2");
                dialog.Show();
                TextBox pages = Get<TextBox>(dialog, "txtPages");
                // Enter is raised before the text is typed because the designer attaches
                // TxtPages_Enter to that event, as a user's focus would trigger it.
                Ui.Raise(pages, "OnEnter", EventArgs.Empty);
                pages.Text = "1-3, 7";
                // Index 1 is "Black & White" in the items that InitializeComponent adds.
                Get<ComboBox>(dialog, "cbColor").SelectedIndex = 1;
                Get<TextBox>(dialog, "txtPassword").Text = "4321";
                Upload(dialog);

                // DuplexValue is expected true, and a summary message is expected, although the
                // test touches neither cbxDuplex nor any message.
                Assert.Equal(DialogResult.OK, dialog.DialogResult);
                Assert.Equal(2, dialog.NumberCopiesValue);
                Assert.Equal("Report.pdf", dialog.FileNameValue);
                Assert.Equal("alice", dialog.UsernameValue);
                Assert.Equal("4321", dialog.PasswordValue);
                Assert.Equal("Black & White", dialog.ColorValue);
                Assert.Equal("1-3, 7", dialog.PagesValue);
                Assert.True(dialog.DuplexValue);
                Assert.Equal("Release your job at the front desk.", dialog.summaryMessage);
            });
        }

        /// <summary>
        /// RL-MAIN-01 takes 4 to 6 digits, so "12" is too short, "1234567" too long and "12ab" has
        /// letters. A null rejection means RL-MAIN-02 accepts "abc123".
        /// </summary>
        [Theory]
        [InlineData("RL-MAIN-01", "12", "Your PIN is 4 to 6 digits.")]
        [InlineData("RL-MAIN-01", "1234567", "Your PIN is 4 to 6 digits.")]
        [InlineData("RL-MAIN-01", "12ab", "Your PIN is 4 to 6 digits.")]
        [InlineData("RL-MAIN-02", "abc123", null)]
        public void PassCodeFollowsTheRecordsRules(string deviceID, string passCode, string rejection)
        {
            Ui.Run(Ui.Settings(deviceID), async () =>
            {
                UploadFileDialog dialog = new UploadFileDialog("Report.pdf", "alice", "1");
                dialog.Show();
                Get<TextBox>(dialog, "txtPassword").Text = passCode;
                if (rejection == null)
                {
                    Upload(dialog);
                    Assert.Equal(passCode, dialog.PasswordValue);
                }
                else
                {
                    // The watcher starts before the click because the error box is modal: Upload
                    // returns only after the watcher's timer, ticking inside that box's loop,
                    // closes it.
                    Task<string> message = Ui.Dismiss(errorCaption);
                    Upload(dialog);
                    Assert.Equal(rejection, await message);
                    Assert.True(dialog.Visible);
                    Assert.Null(dialog.PasswordValue);
                }
            });
        }

        [Fact]
        public void ClosesWithoutHandingOnAfterTheTimeoutThatInputRestarts()
        {
            // NC-HALLA-02 has a driverTimeout of 4 seconds; a key at 2.5 seconds starts it again.
            Ui.Run(Ui.Settings("NC-HALLA-02"), () =>
            {
                UploadFileDialog dialog = new UploadFileDialog("Report.pdf", "alice", "1");
                // Fires once at 2.5 seconds (it stops itself) and sends a key to the form.
                Timer typing = new Timer { Interval = 2500 };
                typing.Tick += (sender, e) =>
                {
                    typing.Stop();
                    Ui.Raise(dialog, "OnKeyDown", new KeyEventArgs(Keys.A));
                };
                typing.Start();
                Stopwatch clock = Stopwatch.StartNew();

                // With a 4-second timeout restarted at 2.5 seconds, the form closes at about 6.5
                // seconds. Without the restart it would close at about 4, below the 6.3 lower
                // bound. The upper bound of 12 allows for timer slack.
                Assert.Equal(DialogResult.Cancel, dialog.ShowDialog());
                Assert.InRange(clock.Elapsed.TotalSeconds, 6.3, 12);
                Assert.Null(dialog.FileNameValue);
            });
        }

        [Fact]
        public void LibdataHandsOnTheRegistryUserAndHidesThePassCodeOfADigitsOnlyUser()
        {
            // The key is written under HKLM before the run and deleted in the finally block so
            // that no other test sees it.
            const string subkey = @"SOFTWARE\WOW6432Node\LibShield";
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(subkey))
            {
                key.SetValue("LastUser", "20231234");
            }
            try
            {
                // The "libdata" integration makes the form hand on the registry's LastUser instead
                // of the "guest" passed in. That value is all digits, so the passcode row stays
                // hidden.
                Ui.Run(Ui.Settings("RL-MAIN-01", "libdata"), () =>
                {
                    UploadFileDialog dialog = new UploadFileDialog("Report.pdf", "guest", "1");
                    dialog.Show();
                    Assert.False(Shown(dialog, "txtPassword"));
                    Upload(dialog);

                    Assert.Equal("20231234", dialog.UsernameValue);
                    // An untouched pages box hands on an empty string, not null.
                    Assert.Equal("", dialog.PagesValue);
                });
            }
            finally
            {
                Registry.LocalMachine.DeleteSubKeyTree(subkey);
            }
        }

        [Fact]
        public void IntegrationNoneClearsTheUser()
        {
            Ui.Run(Ui.Settings("RL-MAIN-01", ""), () =>
            {
                // Only the constructor is needed: with an empty integration, the user box is
                // already empty before Show.
                UploadFileDialog dialog = new UploadFileDialog("Report.pdf", "alice", "1");
                Assert.Equal("", Get<TextBox>(dialog, "txtUsername").Text);
            });
        }

        [Fact]
        public void AnErrorAnswerOpensTheSettingsDialog()
        {
            // The address leads to a path the service does not serve: it answers 404.
            Ui.Run("address=region1.printservice.example/none\nusehttps=true\ndeviceID=RL-MAIN-01\n", async () =>
            {
                // Both watchers start before the constructor, since the error box and the settings
                // dialog appear while the dialog is being made.
                Task<string> message = Ui.Dismiss(errorCaption);
                Task<Form> settings = Ui.WhenShown(f => f is SettingsDialog);
                UploadFileDialog dialog = new UploadFileDialog("Report.pdf", "alice", "1");

                Assert.Equal("Error connecting to the server", await message);
                (await settings).Close();
                // After the error answer, the upload button stays hidden.
                Assert.False(Shown(dialog, "btUpload"));
            });
        }
    }
}
