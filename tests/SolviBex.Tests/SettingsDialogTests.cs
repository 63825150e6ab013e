/*
 * Runs SettingsDialog through Ui.Run with a settings file naming a device ID. The tests check the
 * device-location list it loads, its filtering as the user types, and how it handles an unknown or
 * empty ID. The last test follows the path where the print dialog falls back to this dialog, saves
 * a device, and reloads it.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using solviBex;
using Xunit;

namespace SolviBex.Tests
{
    /// <summary>
    /// Joining the "Dialogs" collection shares the PrintService fixture, so the service is running
    /// before these tests start.
    /// </summary>
    [Collection("Dialogs")]
    public class SettingsDialogTests
    {
        /// <summary>
        /// Cast&lt;string&gt; throws if any item is not a string, so the item list must hold plain
        /// names.
        /// </summary>
        static string[] Names(ComboBox box)
        {
            return box.Items.Cast<string>().ToArray();
        }

        /// <summary>
        /// Setting Text raises no key event, so OnKeyUp is invoked by reflection with an arbitrary
        /// key to make the box react as it would to typing.
        /// </summary>
        static void Type(ComboBox box, string text)
        {
            box.Text = text;
            Ui.Raise(box, "OnKeyUp", new KeyEventArgs(Keys.B));
        }

        [Fact]
        public void OpensWithTheDevicesPrintersAndTheSavedOneChosen()
        {
            // With RL-MAIN-02 saved, three locations are expected, and index 1, "Lab Mono @ Main
            // Branch", is preselected as the saved device.
            Ui.Run(Ui.Settings("RL-MAIN-02"), async () =>
            {
                SettingsDialog settings = await SettingsDialog.SettingsDialogAsync(null);
                Assert.Equal(new[] { "Front Desk Color @ Main Branch", "Lab Mono @ Main Branch", "Kiosk @ Main Branch" }, Names(settings.cbDeviceLocation));
                Assert.Equal(1, settings.cbDeviceLocation.SelectedIndex);
            });
        }

        [Fact]
        public void ASavedServerThatIsNotBuiltInIsTheOneTested()
        {
            // The Replace turns the address line into "region1.printservice.example:443", a value
            // that is not one of the built-in servers. It must still be the selected endpoint, and
            // the list must still load.
            Ui.Run(Ui.Settings("RL-MAIN-02").Replace(".example", ".example:443"), async () =>
            {
                SettingsDialog settings = await SettingsDialog.SettingsDialogAsync(null);
                Assert.Equal("region1.printservice.example:443", Ui.Field<ComboBox>(settings, "cbEndPoint").SelectedValue);
                Assert.Equal(3, settings.cbDeviceLocation.Items.Count);
            });
        }

        [Fact]
        public void AnUnknownDeviceListsNothing()
        {
            Ui.Run(Ui.Settings("ZZ-UNKNOWN"), async () =>
            {
                SettingsDialog settings = await SettingsDialog.SettingsDialogAsync(null);
                // Show is needed first, because a control's Visible reads false while its form is
                // not shown.
                settings.Show();
                Assert.Empty(settings.cbDeviceLocation.Items);
                Assert.True(Ui.Field<Label>(settings, "lblErrorMessage").Visible);
                Assert.False(Ui.Field<Button>(settings, "btnSave").Visible);
            });
        }

        [Fact]
        public void AnEmptyDeviceIDIsRequired()
        {
            Ui.Run(Ui.Settings(""), async () =>
            {
                // The watcher is started before the dialog is awaited so that it is already
                // polling when the error box appears.
                Task<string> message = Ui.Dismiss("Error");
                await SettingsDialog.SettingsDialogAsync(null);
                Assert.Equal("- Device ID required.\n", await message);
            });
        }

        [Fact]
        public void TypingFiltersTheListAndANameThatMatchesNothingBringsAllBack()
        {
            // Typing "LAB" keeps the "Select" entry plus the one case-insensitive match. "zzz"
            // matches nothing, so all four items come back (Select and three locations) and the
            // text is cleared.
            Ui.Run(Ui.Settings("RL-MAIN-01"), async () =>
            {
                SettingsDialog settings = await SettingsDialog.SettingsDialogAsync(null);
                settings.Show();
                ComboBox box = settings.cbDeviceLocation;
                Type(box, "LAB");
                Assert.Equal(new[] { "Select", "Lab Mono @ Main Branch" }, Names(box));
                Type(box, "zzz");
                Assert.Equal(4, box.Items.Count);
                Assert.Equal("", box.Text);
            });
        }

        [Fact]
        public void SaveAfterFilteringWritesTheChosenDeviceAndThePrintDialogLoadsIt()
        {
            // The print dialog does not know the saved device, so it opens the settings dialog.
            Ui.Run(Ui.Settings("ZZ-UNKNOWN"), async () =>
            {
                // Both watchers are set up before the dialog is created, because the error box and
                // the settings dialog appear while it loads.
                Task<string> notFound = Ui.Dismiss("SolviBex Driver - Error");
                Task<Form> shown = Ui.WhenShown(f => f is SettingsDialog);
                UploadFileDialog dialog = new UploadFileDialog("Report.pdf", "alice", "1");
                dialog.Show();
                Assert.Equal("Device Location not found. Check the server information", await notFound);

                SettingsDialog settings = (SettingsDialog)await shown;
                // The loading of the list finishes later, so the test waits until the three
                // entries are present.
                Ui.Field<TextBox>(settings, "txtdeviceID").Text = "RL-MAIN-01";
                Ui.Field<Button>(settings, "btnTest").PerformClick();
                await Ui.Until(() => settings.cbDeviceLocation.Items.Count == 3);
                Type(settings.cbDeviceLocation, "lab");
                // After filtering on "lab", index 1 is "Lab Mono @ Main Branch", and the saved
                // file must hold its device ID, RL-MAIN-02, rather than the RL-MAIN-01 typed into
                // the ID box.
                settings.cbDeviceLocation.SelectedIndex = 1;
                Ui.Field<Button>(settings, "btnSave").PerformClick();

                Assert.Contains("deviceID=RL-MAIN-02", File.ReadAllLines(@"C:\SolviBex\PrintDriver\settings.cfg"));
                // After the save, the print dialog shows the passcode rule of RL-MAIN-02's record,
                // reloads its list, and selects deviceIDIndex.
                Assert.Equal("The passcode is 6 to 8 letters or digits.", Ui.Field<Label>(dialog, "passCodeLengthLabel").Text);
                ComboBox deviceLocation = Ui.Field<ComboBox>(dialog, "cbDeviceLocation");
                await Ui.Until(() => deviceLocation.Items.Count == 3);
                Assert.Equal(SettingsDialog.deviceIDIndex, deviceLocation.SelectedIndex);
            });
        }
    }
}
