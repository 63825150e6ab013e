/*
 * Shows a fixed-size settings window where the user enters a device ID, picks a server end point,
 * tests the connection, chooses a cloud printer and saves the choice to a key=value settings file.
 * SettingsDialogAsync builds the form, binds the end point list, loads any saved file and runs a
 * connection test before it returns the dialog. The test posts the device ID to the chosen end
 * point over HTTPS, and an OK reply's JSON printer list fills the printer combo. The end point is
 * remembered so Save can demand a new test after it changes. printersArr holds the printer records
 * shown in the combo, possibly filtered by typing, while printersArrBackup keeps the full list;
 * Save maps the selected combo row back to a record in printersArr.
 */
using System;
using System.Net.Http;
using System.Windows.Forms;
using System.Drawing;
using System.Web.Script.Serialization;
using System.Net;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.IO;
using System.Device.Location;
using dordaNo.clawPDF.Helper;

namespace solviBex
{
    public class SettingsDialog : Form
    {
        public string address { get; set; }
        public string port { get; set; }
        public bool useHttps { get; set; }
        public bool showPassword { get; set; }
        public static string version = "v25.05.180";

        public string siteCode { get; set; }

        private UploadFileDialog uploadFileDialog;

        /// <summary>
        /// Shared by ReadDataFromFile and BtnSave_Click, so the file that is read is the file that
        /// is rewritten.
        /// </summary>
        private string fileName = @"C:\SolviBex\PrintDriver\settings.cfg";
        private double longitude = 0, latitude = 0;
        private string resultPrinters, integration, defaultPrinter, note;

        // A BindingList, so that the end point combo bound to it shows entries added later.
        private System.ComponentModel.BindingList<KeyValuePair<string, string>> endPoints = new System.ComponentModel.BindingList<KeyValuePair<string, string>>();
        /// <summary>
        /// Device ID last taken from the textbox or the settings file; testConnection and
        /// isValidFields overwrite it from the textbox.
        /// </summary>
        private string deviceIDGlobal = "";
        /// <summary>
        /// End point of the last successful test, or of the settings file before any test;
        /// isValidFields blocks saving while the selected end point differs from it.
        /// </summary>
        private string initialAddress = "", initialPort = "";
        private bool initialUseHttps = true;

        public dynamic printersArr;
        private dynamic printersArrBackup;
        public List<string> printersName;
        /// <summary>
        /// Static, so its value is shared by every dialog instance; setCbLocation resets it on each
        /// load.
        /// </summary>
        public static int deviceIDIndex = 0;

        private System.ComponentModel.IContainer components;
        private Button btnSave;
        private Button btnTest;
        private Label deviceLocationLabel;
        private Label label8;
        private Label lVersion;
        public ComboBox cbDeviceLocation;
        private PictureBox loading;
        private Label lblDeviceID;
        private TextBox txtdeviceID;
        private Label labelEndPoint;
        private ComboBox cbEndPoint;
        private Label lblErrorMessage;

        #region GUI Base

        /// <summary>
        /// Private, so a dialog can only be made through SettingsDialogAsync, which binds the end
        /// point list and loads the fields before anyone sees the form.
        /// </summary>
        private SettingsDialog()
        {
        }

        public static async Task<SettingsDialog> SettingsDialogAsync(UploadFileDialog uploadDialog)
        {
            SettingsDialog settingsDialog = new SettingsDialog();
            settingsDialog.InitializeComponent();
            settingsDialog.uploadFileDialog = uploadDialog;
            settingsDialog.endPoints.Add(new KeyValuePair<string, string>("Portal USA", "main.printservice.example"));
            settingsDialog.endPoints.Add(new KeyValuePair<string, string>("Portal ONE", "region1.printservice.example"));
            settingsDialog.endPoints.Add(new KeyValuePair<string, string>("Portal TWO", "region2.printservice.example"));
            settingsDialog.endPoints.Add(new KeyValuePair<string, string>("Portal CAN", "ca1.printservice.example"));
            settingsDialog.endPoints.Add(new KeyValuePair<string, string>("Portal CANTWO", "ca2.printservice.example"));
            settingsDialog.endPoints.Add(new KeyValuePair<string, string>("Portal DEV", "dev.printservice.example"));
            settingsDialog.cbEndPoint.Items.Clear();
            // Binding replaces the item list; each entry shows its Key and yields the host name in
            // Value as SelectedValue.
            settingsDialog.cbEndPoint.DataSource = settingsDialog.endPoints;
            settingsDialog.cbEndPoint.DisplayMember = "Key";
            settingsDialog.cbEndPoint.ValueMember = "Value";
            // The second entry is the default, and ReadDataFromFile may change it to the saved
            // address afterwards.
            settingsDialog.cbEndPoint.SelectedIndex = 1;
            // Awaited, so the caller receives a dialog whose printer list already reflects a
            // connection test with any saved device ID.
            await settingsDialog.setFields();
            return settingsDialog;
        }

        private void Watcher_StatusChanged(object sender, GeoPositionStatusChangedEventArgs e)
        {
            // Each branch only breaks, so the handler leaves the dialog unchanged whatever the
            // status.
            switch (e.Status)
            {
                case GeoPositionStatus.Ready:
                    // Location is working.
                    break;
                case GeoPositionStatus.Initializing:
                    break;
                case GeoPositionStatus.NoData:
                    // The Location Service is working, but it cannot get location data.
                    break;
                case GeoPositionStatus.Disabled:
                    // The Location Service is not working.
                    break;
                default:
                    break;
            }
        }

        private async Task setFields()
        {
            try
            {
                // On a first run there is no file, so the device ID box stays empty and the test
                // below stops at isValidFieldsTest's message box.
                if (File.Exists(fileName))
                {
                    ReadDataFromFile();
                }

                // The file must be read first, because the test sends the device ID and the end
                // point taken from it.
                await testConnectionClick();

                // Replaces the placeholder text set in InitializeComponent.
                lVersion.Text = Application.ProductVersion;
            }
            catch (Exception ex)
            {
                log("Exception settings SettingsDialog fields: " + ex.Message);
            }
        }

        private void BtnSave_Click(object sender, EventArgs e)
        {
            if (isValidFields())
            {
                // Either typed text or any entry in the printer list lets saving go on.
                if (cbDeviceLocation.Text != "" || cbDeviceLocation.Items.Count > 0)
                {
                    if (cbEndPoint.SelectedIndex > -1 || cbEndPoint.Items.Count > 0)
                    {
                        string solviBexFolder = @"C:\SolviBex\PrintDriver";

                        try
                        {
                            if (!Directory.Exists(solviBexFolder))
                            {
                                Directory.CreateDirectory(solviBexFolder);
                            }

                            // The file is rewritten from scratch, so only the keys written below
                            // survive a save.
                            if (File.Exists(fileName))
                            {
                                File.Delete(fileName);
                            }

                            using (FileStream fs = File.Create(fileName))
                            {
                                // Writes the host name from the selected entry's Value, not its
                                // display name.
                                Byte[] addressInfo = new UTF8Encoding(true).GetBytes("address=" + cbEndPoint.SelectedValue.ToString() + Environment.NewLine);
                                fs.Write(addressInfo, 0, addressInfo.Length);
                                // Port is always written empty and usehttps always true;
                                // ReadDataFromFile matches neither key, so these lines have no
                                // effect when read back here.
                                Byte[] portInfo = new UTF8Encoding(true).GetBytes("port=" + Environment.NewLine);
                                fs.Write(portInfo, 0, portInfo.Length);
                                // UTF8Encoding.GetBytes does not add a byte order mark, so none of
                                // these writes puts one in the file.
                                Byte[] httpsInfo = new UTF8Encoding(true).GetBytes("usehttps=" + "true" + Environment.NewLine);
                                fs.Write(httpsInfo, 0, httpsInfo.Length);

                                // The device ID saved is the one on the chosen printer record, not
                                // the text typed into the box. printersArr does not hold the
                                // "Select" placeholder that may head the names list.
                                dynamic deviceInfo = printersArr[cbDeviceLocation.SelectedIndex - (cbDeviceLocation.Items[0].Equals("Select") ? 1 : 0)];
                                string deviceID = deviceInfo["deviceID"].ToString();
                                Byte[] deviceIDInfo = new UTF8Encoding(true).GetBytes("deviceID=" + deviceID + Environment.NewLine);
                                fs.Write(deviceIDInfo, 0, deviceIDInfo.Length);
                                // The integration and defaultPrinter entries read from the file are kept.
                                Byte[] keptInfo = new UTF8Encoding(true).GetBytes((integration != null ? "integration=" + integration + Environment.NewLine : "") + (defaultPrinter != null ? "defaultPrinter=" + defaultPrinter + Environment.NewLine : ""));
                                fs.Write(keptInfo, 0, keptInfo.Length);
                            }

                            // setViews on the owning upload dialog is called only after the file
                            // has been written and closed.
                            DialogResult = DialogResult.OK;
                            Close();
                            uploadFileDialog.setViews();
                        }
                        catch (Exception ex)
                        {
                            // Any failure while writing, including a bad printer index, ends here
                            // and the dialog stays open.
                            log("Exception Uploading file: " + ex.Message);
                            AutoClosingMessageBox.Show("Process failed: " + ex.ToString(), "Error");
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The handler is async void, so it relies on testConnectionClick catching its own
        /// exceptions.
        /// </summary>
        private async void BtnTest_ClickAsync(object sender, EventArgs e)
        {
            await testConnectionClick();
        }

        /// <summary>
        /// Validates the device ID, asks the end point for the printers linked to it and shows the
        /// printer picker or the error label. The loading image gets a tick on an OK reply and a
        /// cross on any other status. After a thrown exception it keeps the initial image.
        /// </summary>
        private async Task testConnectionClick()
        {
            loading.Image = loading.InitialImage;

            if (isValidFieldsTest())
            {
                try
                {
                    // The scheme is always https, whatever the port and HTTPS fields hold.
                    string getDriversURL = @"https://" + cbEndPoint.SelectedValue.ToString() + @"/netzcore/location/service/printerForDrivers";

                    HttpResponseMessage response = await testConnection(getDriversURL);

                    // Save is shown and the error hidden before the status check; the non-OK
                    // branch below hides Save and shows the error again.
                    btnSave.Visible = true;
                    lblErrorMessage.Visible = false;

                    log(String.Format("response.StatusCode {0}", response.StatusCode));
                    if (response.StatusCode == HttpStatusCode.OK)
                    {
                        deviceLocationLabel.Visible = true;
                        cbDeviceLocation.Visible = true;
                        btnSave.Visible = true;
                        lblErrorMessage.Visible = false;
                        resultPrinters = await response.Content.ReadAsStringAsync();

                        if (!string.IsNullOrEmpty(deviceIDGlobal))
                        {
                            // testConnection has just copied the textbox into deviceIDGlobal, so
                            // the printer matching the typed ID is preselected.
                            setCbLocation(deviceIDGlobal);
                        }
                        else
                        {
                            setCbLocation(txtdeviceID.Text);
                        }

                        // Recorded only after an OK reply; isValidFields compares only
                        // initialAddress, not the port or HTTPS values.
                        initialAddress = cbEndPoint.SelectedValue.ToString();
                        initialPort = "";
                        initialUseHttps = true;
                        loading.Image = dordaNo.clawPDF.Properties.Resources.tick;

                        // Show error message if there is not cloud printers associated with the device
                        if (cbDeviceLocation.Items.Count == 0)
                        {
                            deviceLocationLabel.Visible = false;
                            cbDeviceLocation.Visible = false;
                            btnSave.Visible = false;
                            lblErrorMessage.Visible = true;
                        }
                    }
                    else
                    {
                        // A failed status, including the 500 that testConnection fabricates after
                        // an exception, clears the printer records and shows the error label.
                        deviceLocationLabel.Visible = false;
                        cbDeviceLocation.Visible = false;
                        cbDeviceLocation.Items.Clear();
                        printersArr = null;
                        cbDeviceLocation.Items.Clear();
                        loading.Image = dordaNo.clawPDF.Properties.Resources.close;
                        deviceLocationLabel.Visible = false;
                        cbDeviceLocation.Visible = false;
                        btnSave.Visible = false;
                        lblErrorMessage.Visible = true;
                    }
                }
                catch (Exception ex)
                {
                    deviceLocationLabel.Visible = false;
                    cbDeviceLocation.Visible = false;
                    cbDeviceLocation.Items.Clear();
                    log("Exception testing connection with valid fields: " + ex.Message);
                }
            }
            else
            {
                deviceLocationLabel.Visible = false;
                cbDeviceLocation.Visible = false;
                cbDeviceLocation.Items.Clear();
            }
        }

        /// <summary>
        /// JavaScriptSerializer turns JSON objects into Dictionary&lt;string, object&gt; and arrays
        /// into object[] (Mono's into ArrayList). That is why the printer entries are indexed by key
        /// and printersArrBackup is counted as an ICollection in the key handler.
        /// printersArrBackup keeps the full list while printersArr is replaced by filtered copies.
        /// </summary>
        private void setCbLocation(string deviceID)
        {
            // The reply must be a JSON object with a "printers" array whose entries carry
            // printerName, siteName and deviceID; anything else ends in the catch below and leaves
            // the combo as it was.
            try
            {
                JavaScriptSerializer js = new JavaScriptSerializer();
                dynamic result = js.Deserialize<dynamic>(resultPrinters);
                var printers = result["printers"];
                List<string> printersName = new List<string>();
                // Both fields point to the same parsed list here; later filtering replaces only
                // printersArr.
                printersArr = printers;
                printersArrBackup = printers;

                int i = 0;
                deviceIDIndex = 0;
                foreach (var printer in printers)
                {
                    printersName.Add(printer["printerName"].ToString() + " @ " + printer["siteName"]);

                    // When no printer matches, the first one is selected. When several match, the
                    // last one wins.
                    if (printer["deviceID"].ToString().Equals(deviceID))
                    {
                        deviceIDIndex = i;
                    }
                    i++;
                }

                log("Printers Count : " + printersName.Count.ToString());

                cbDeviceLocation.Items.Clear();

                // No "Select" placeholder is added on this path, so combo row n is printersArr[n]
                // and Save uses an offset of 0.
                if (printersName.Count > 0)
                {
                    this.printersName = printersName;
                    cbDeviceLocation.Items.AddRange(printersName.ToArray());

                    cbDeviceLocation.SelectedIndex = deviceIDIndex;
                }
            }
            catch (Exception ex)
            {
                log("Exception setting cbLocation: " + ex.Message);
            }
        }

        /// <summary>
        /// Gathers every problem into one message box and returns false if there is any. A valid
        /// device ID is stored in deviceIDGlobal as a side effect. With no printer selected, the
        /// combo is refilled with the placeholder and the full list, and printersArr is restored to
        /// match it.
        /// </summary>
        private bool isValidFields()
        {
            string errmessage = "";

            if (txtdeviceID.Text == "")
            {
                errmessage += "- DeviceID is required.\n";
            }
            else
            {
                deviceIDGlobal = txtdeviceID.Text;
            }

            if (cbEndPoint.SelectedValue == null)
            {
                errmessage += "- Select the End Point\n";
            }

            // A typed name that isn't in the list leaves SelectedIndex at -1, so it counts as no
            // selection.
            if (cbDeviceLocation.SelectedIndex < 0)
            {
                errmessage += "- Select the Cloud Printer\n";

                List<string> printersName = new List<string>();
                printersName.Add("Select");

                printersArr = printersArrBackup;
                foreach (var printer in printersArr)
                {
                    printersName.Add(printer["printerName"].ToString() + " @ " + printer["siteName"]);
                }

                if (printersName.Count > 0)
                {
                    cbDeviceLocation.Items.Clear();
                    cbDeviceLocation.Items.AddRange(printersName.ToArray());
                    cbDeviceLocation.SelectedIndex = 0;
                }
            }

            // Forces a fresh test after the end point changes, so the saved device ID belongs to a
            // printer list from the saved end point.
            if (!cbEndPoint.SelectedValue.ToString().Equals(initialAddress))
            {
                errmessage += "- The server information has been changed. Click on \"Test the connection and get Cloud Printers\" before saving it.\n";
            }

            if (errmessage != "")
            {
                AutoClosingMessageBox.Show(errmessage, "Error");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Only the device ID is needed to run a test; the end point always has a bound entry.
        /// </summary>
        private bool isValidFieldsTest()
        {
            string errmessage = "";

            if (txtdeviceID.Text == "")
            {
                errmessage += "- Device ID required.\n";
            }

            if (errmessage != "")
            {
                AutoClosingMessageBox.Show(errmessage, "Error");
                return false;
            }

            return true;
        }

        #endregion GUI base


        #region aux

        /// <summary>
        /// Posts the device ID as multipart form data and returns the response. Network or TLS
        /// failures don't propagate: a response with status 500 and the exception message as reason
        /// phrase is returned instead. PostAsync itself does not throw on error statuses, so those
        /// arrive unchanged.
        /// </summary>
        private async Task<HttpResponseMessage> testConnection(string getDriversURL)
        {
            using (MultipartFormDataContent formData = new MultipartFormDataContent())
            {
                HttpClient client = new HttpClient();

                HttpResponseMessage response = null;

                // Since deviceIDGlobal is set from the textbox here, both branches below send the
                // textbox text.
                deviceIDGlobal = txtdeviceID.Text;
                HttpContent deviceid = new StringContent(deviceIDGlobal);
                if (String.IsNullOrEmpty(deviceIDGlobal))
                {
                    deviceIDGlobal = txtdeviceID.Text;
                    deviceid = new StringContent(txtdeviceID.Text);
                }
                else
                {
                    deviceid = new StringContent(deviceIDGlobal);
                }

                formData.Add(deviceid, "deviceID");

                // printerNumber is sent only when the settings file's defaultPrinter value is
                // exactly "1".
                if (defaultPrinter == "1")
                {
                    formData.Add(new StringContent("1"), "printerNumber");
                }

                try
                {
                    // ServicePointManager is process-wide, so this forces TLS 1.2 for later
                    // requests made anywhere in the process as well.
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                    response = await client.PostAsync(getDriversURL, formData);
                }
                catch (Exception ex)
                {
                    log("Exception sending test connection request: " + ex.Message);
                    log("Exception: " + ex);

                    // The response is always null at this point, so a new one is always created.
                    if (response == null)
                    {
                        response = new HttpResponseMessage();
                    }
                    response.StatusCode = HttpStatusCode.InternalServerError;
                    response.ReasonPhrase = String.Format("RestHttpClient.SendRequest failed: {0}", ex.Message);
                }
                return response;
            }
        }

        private void Label8_Click(object sender, EventArgs e)
        {

        }

        private void Label5_Click(object sender, EventArgs e)
        {

        }

        private void label1_Click(object sender, EventArgs e)
        {

        }
        #endregion aux

        private void cbEndPoint_TextChanged(object sender, EventArgs e)
        {

        }

        private void txtPort_TextChanged(object sender, EventArgs e)
        {

        }

        private void cbUseHttps_CheckedChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// A result below 1 means nothing or the placeholder was picked. Then printersArr and the
        /// list are reset to the full set with "Select" on top. Closing on a real printer keeps any
        /// filtered list and printersArr as they are, so row indexes still match for Save.
        /// </summary>
        private void cbDeviceLocation_DropDownClosed(object sender, EventArgs e)
        {
            if (cbDeviceLocation.SelectedIndex < 1)
            {
                cbDeviceLocation.Items.Clear();

                List<string> printersName = new List<string>();
                printersName.Add("Select");

                printersArr = printersArrBackup;
                foreach (var printer in printersArr)
                {
                    printersName.Add(printer["printerName"].ToString() + " @ " + printer["siteName"]);
                }

                // Rows are added only if there is at least one printer besides the placeholder.
                if (printersName.Count > 1)
                {
                    cbDeviceLocation.Items.AddRange(printersName.ToArray());
                }

                cbDeviceLocation.SelectedIndex = 0;
            }
        }

        private void cbDeviceLocation_OnClick(object sender, EventArgs e)
        {
            cbDeviceLocation.DroppedDown = true;
        }

        /// <summary>
        /// Filters the printer list as the user types, matching the typed text case-insensitively
        /// anywhere within "printerName @ siteName". printersArr is rebuilt so that combo row n
        /// (after the "Select" row) is printersArr[n-1]. Example: typing "lab" over "Lab1 @ HQ" and
        /// "Desk @ HQ" gives rows Select and Lab1 @ HQ, and printersArr [Lab1 record, null].
        /// </summary>
        private void cbDeviceLocation_KeyUp(object sender, KeyEventArgs e)
        {
            string typedText = ((ComboBox)sender).Text;

            // Keys codes for letters, digits and space equal their character codes, so those keys
            // pass, as do Enter and Tab, whose codes are whitespace characters; arrow keys do not.
            // Backspace, Delete and an emptied box also pass.
            if (Char.IsWhiteSpace((char)e.KeyData)
                || Char.IsLetter((char)e.KeyData)
                || Char.IsLetterOrDigit((char)e.KeyData)
                || Char.IsNumber((char)e.KeyData)
                || typedText.Equals("")
                || e.KeyData == Keys.Back
                || e.KeyData == Keys.Delete)
            {
                cbDeviceLocation.Items.Clear();

                List<string> printersName = new List<string>();
                printersName.Add("Select");

                if (typedText.Equals(""))
                {
                    printersArr = printersArrBackup;
                    foreach (var printer in printersArr)
                    {
                        printersName.Add(printer["printerName"].ToString() + " @ " + printer["siteName"]);
                    }

                    if (printersName.Count > 1)
                    {
                        cbDeviceLocation.Items.AddRange(printersName.ToArray());
                        cbDeviceLocation.SelectedIndex = -1;
                    }
                }
                else
                {
                    int i = 0;
                    // Sized to the full list; matches are packed at the front and the remaining
                    // slots stay null.
                    printersArr = new object[((System.Collections.ICollection)printersArrBackup).Count];

                    foreach (var printer in printersArrBackup)
                    {
                        if (((string)(printer["printerName"].ToString() + " @ " + printer["siteName"])).ToLower().Contains(typedText.ToLower()))
                        {
                            printersArr[i] = printer;

                            printersName.Add(printer["printerName"].ToString() + " @ " + printer["siteName"]);

                            i++;
                        }
                    }

                    if (printersName.Count > 1)
                    {
                        cbDeviceLocation.Items.AddRange(printersName.ToArray());

                        // Nothing is selected, so a filtered row counts only once the user picks
                        // it.
                        cbDeviceLocation.SelectedIndex = -1;

                        cbDeviceLocation.SelectionStart = cbDeviceLocation.Text.Length;
                        cbDeviceLocation.SelectionLength = 0;
                    }
                    else
                    {
                        // When nothing matches, the typed text is cleared and the full list with
                        // placeholder comes back.
                        cbDeviceLocation.Text = "";

                        printersArr = printersArrBackup;

                        int l = 0;
                        foreach (var printer in printersArr)
                        {
                            printersName.Add(printer["printerName"].ToString() + " @ " + printer["siteName"]);
                            l++;
                        }

                        if (printersName.Count > 1)
                        {
                            cbDeviceLocation.Items.AddRange(printersName.ToArray());
                        }

                        cbDeviceLocation.SelectedIndex = -1;
                    }
                }

                // The list opens after every handled key so the filtered rows are visible.
                cbDeviceLocation.DroppedDown = true;
            }
        }

        /// <summary>
        /// Static, so any code can append to the shared log file. The logs folder is created if
        /// needed; CreateDirectory does nothing when it already exists.
        /// </summary>
        public static void log(string message)
        {
            Directory.CreateDirectory(@"C:\SolviBex\PrintDriver\logs\");

            string logFileName = @"C:\SolviBex\PrintDriver\logs\log.txt";
            
            if (!File.Exists(logFileName))
            {
                // Create a file to write to.
                using (StreamWriter sw = File.CreateText(logFileName))
                {
                    sw.WriteLine("");
                }
            }
            else
            {
                FileInfo fileInfo = new FileInfo(logFileName);
                // Past 10,000,000 bytes the whole log is deleted, and AppendText below starts a
                // new file.
                if (fileInfo.Length > 10000000) //bigger than 10 MB
                {
                    File.Delete(logFileName);
                }
            }

            StringBuilder sb = new StringBuilder();
            DateTime date = System.DateTime.Now;
            // The leading "\n" plus WriteLine's newline leaves a blank line between entries; hours
            // are 24-hour without a leading zero.
            sb.Append("\n" + date.ToString("yyyy-MM-dd H:mm:ss - "));
            sb.Append(message);

            using (StreamWriter sw = File.AppendText(logFileName))
            {
                sw.WriteLine(sb);
            }

            sb.Clear();
        }

        private void SettingsDialog_Load(object sender, EventArgs e)
        {

        }

        private void cbDeviceLocation_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void label1_Click_1(object sender, EventArgs e)
        {

        }

        private void cbEndPoint_SelectedIndexChanged(object sender, EventArgs e)
        {
            
        }


        private void txtdeviceID_TextChanged(object sender, EventArgs e)
        {

        }

        private void lblCloseButton_Click(object sender, EventArgs e)
        {
            // Lets the user dismiss the error label by hand; the next test sets it again.
            lblErrorMessage.Visible = false;
        }

        /// <summary>
        /// Each line is matched with Contains rather than by prefix, and the first key found wins,
        /// so a value containing "address" makes the line count as an address. Only the text
        /// between the first and second '=' is kept as the value.
        /// </summary>
        private void  ReadDataFromFile()
        {
            string[] data = File.ReadAllLines(fileName);

            foreach (string line in data)
            {
                if (line.Contains("address"))
                {
                    string[] addressArr = line.Split('=');
                    if (addressArr.Length > 1)
                    {
                        initialAddress = addressArr[1];
                        // An address not in the built-in list is added with the host as both name
                        // and value. The binding list makes it appear in the combo at once.
                        if(!endPoints.Any(x => x.Value == initialAddress))
                        {
                            endPoints.Add(new KeyValuePair<string, string>(initialAddress, initialAddress));
                        }

                        KeyValuePair<string, string> KVP = endPoints.FirstOrDefault(x => x.Value == initialAddress);

                        // cbEndPoint is a DropDownList, so setting Text selects an entry only when
                        // its display name matches; that is why a missing address is added first.
                        cbEndPoint.Text = KVP.Key;
                    }
                }
                else if (line.Contains("deviceID"))
                {
                    string[] deviceIDArr = line.Split('=');
                    if (deviceIDArr.Length > 1)
                    {
                        deviceIDGlobal = deviceIDArr[1];
                        txtdeviceID.Text = deviceIDGlobal;
                    }
                }
                else if (line.Contains("integration"))
                {
                    // integration and defaultPrinter are only kept so BtnSave_Click can write them
                    // back, and defaultPrinter also drives printerNumber in testConnection.
                    integration = line.Split('=')[1];
                }
                else if (line.Contains("defaultPrinter"))
                {
                    defaultPrinter = line.Split('=')[1];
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

        /// <summary>
        /// The printer label, printer combo and error label start hidden; testConnectionClick shows
        /// or hides them after each test. The window has equal minimum and maximum sizes, so it
        /// cannot be resized.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SettingsDialog));
            this.btnSave = new System.Windows.Forms.Button();
            this.btnTest = new System.Windows.Forms.Button();
            this.deviceLocationLabel = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.lVersion = new System.Windows.Forms.Label();
            this.cbDeviceLocation = new System.Windows.Forms.ComboBox();
            this.loading = new System.Windows.Forms.PictureBox();
            this.lblDeviceID = new System.Windows.Forms.Label();
            this.txtdeviceID = new System.Windows.Forms.TextBox();
            this.labelEndPoint = new System.Windows.Forms.Label();
            this.cbEndPoint = new System.Windows.Forms.ComboBox();
            this.lblErrorMessage = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.loading)).BeginInit();
            this.SuspendLayout();
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(253, 396);
            this.btnSave.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(140, 35);
            this.btnSave.TabIndex = 6;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.BtnSave_Click);
            // 
            // btnTest
            // 
            this.btnTest.Location = new System.Drawing.Point(150, 248);
            this.btnTest.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.btnTest.Name = "btnTest";
            this.btnTest.Size = new System.Drawing.Size(325, 35);
            this.btnTest.TabIndex = 7;
            this.btnTest.Text = "Test Connection";
            this.btnTest.UseVisualStyleBackColor = true;
            this.btnTest.Click += new System.EventHandler(this.BtnTest_ClickAsync);
            // 
            // deviceLocationLabel
            // 
            this.deviceLocationLabel.AutoSize = true;
            this.deviceLocationLabel.Location = new System.Drawing.Point(13, 310);
            this.deviceLocationLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.deviceLocationLabel.Name = "deviceLocationLabel";
            this.deviceLocationLabel.Size = new System.Drawing.Size(137, 25);
            this.deviceLocationLabel.TabIndex = 10;
            this.deviceLocationLabel.Text = "Cloud Printer";
            this.deviceLocationLabel.Visible = false;
            this.deviceLocationLabel.Click += new System.EventHandler(this.Label5_Click);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(155, 29);
            this.label8.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(147, 25);
            this.label8.TabIndex = 14;
            this.label8.Text = "SolviBex Driver";
            this.label8.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lVersion
            // 
            this.lVersion.AutoSize = true;
            this.lVersion.Location = new System.Drawing.Point(297, 29);
            this.lVersion.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lVersion.Name = "lVersion";
            this.lVersion.Size = new System.Drawing.Size(113, 25);
            this.lVersion.TabIndex = 15;
            this.lVersion.Text = "v.00.00.00";
            this.lVersion.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // cbDeviceLocation
            // 
            this.cbDeviceLocation.FormattingEnabled = true;
            this.cbDeviceLocation.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.cbDeviceLocation.Location = new System.Drawing.Point(150, 307);
            this.cbDeviceLocation.Name = "cbDeviceLocation";
            this.cbDeviceLocation.Size = new System.Drawing.Size(325, 33);
            this.cbDeviceLocation.TabIndex = 16;
            this.cbDeviceLocation.Visible = false;
            this.cbDeviceLocation.SelectedIndexChanged += new System.EventHandler(this.cbDeviceLocation_SelectedIndexChanged);
            this.cbDeviceLocation.DropDownClosed += new System.EventHandler(this.cbDeviceLocation_DropDownClosed);
            this.cbDeviceLocation.Click += new System.EventHandler(this.cbDeviceLocation_OnClick);
            this.cbDeviceLocation.KeyUp += new System.Windows.Forms.KeyEventHandler(this.cbDeviceLocation_KeyUp);
            // 
            // loading
            // 
            this.loading.Image = this.loading.InitialImage;
            this.loading.InitialImage = ((System.Drawing.Image)(resources.GetObject("loading.InitialImage")));
            this.loading.Location = new System.Drawing.Point(495, 248);
            this.loading.Name = "loading";
            this.loading.Size = new System.Drawing.Size(50, 54);
            this.loading.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.loading.TabIndex = 17;
            this.loading.TabStop = false;
            // 
            // lblDeviceID
            // 
            this.lblDeviceID.AutoSize = true;
            this.lblDeviceID.Location = new System.Drawing.Point(48, 104);
            this.lblDeviceID.Name = "lblDeviceID";
            this.lblDeviceID.Size = new System.Drawing.Size(104, 25);
            this.lblDeviceID.TabIndex = 19;
            this.lblDeviceID.Text = "Device ID";
            this.lblDeviceID.Click += new System.EventHandler(this.label1_Click_1);
            // 
            // txtdeviceID
            // 
            this.txtdeviceID.Location = new System.Drawing.Point(150, 101);
            this.txtdeviceID.Name = "txtdeviceID";
            this.txtdeviceID.Size = new System.Drawing.Size(325, 31);
            this.txtdeviceID.TabIndex = 20;
            this.txtdeviceID.TextChanged += new System.EventHandler(this.txtdeviceID_TextChanged);
            // 
            // labelEndPoint
            // 
            this.labelEndPoint.AutoSize = true;
            this.labelEndPoint.Location = new System.Drawing.Point(53, 185);
            this.labelEndPoint.Name = "labelEndPoint";
            this.labelEndPoint.Size = new System.Drawing.Size(99, 25);
            this.labelEndPoint.TabIndex = 21;
            this.labelEndPoint.Text = "EndPoint";
            // 
            // cbEndPoint
            // 
            this.cbEndPoint.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbEndPoint.FormattingEnabled = true;
            this.cbEndPoint.Location = new System.Drawing.Point(150, 182);
            this.cbEndPoint.Name = "cbEndPoint";
            this.cbEndPoint.Size = new System.Drawing.Size(325, 33);
            this.cbEndPoint.TabIndex = 22;
            this.cbEndPoint.SelectedIndexChanged += new System.EventHandler(this.cbEndPoint_SelectedIndexChanged);
            // 
            // lblErrorMessage
            // 
            this.lblErrorMessage.Font = new System.Drawing.Font("Microsoft Sans Serif", 12.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblErrorMessage.ForeColor = System.Drawing.Color.Red;
            this.lblErrorMessage.Location = new System.Drawing.Point(150, 140);
            this.lblErrorMessage.Name = "lblErrorMessage";
            this.lblErrorMessage.Size = new System.Drawing.Size(243, 25);
            this.lblErrorMessage.TabIndex = 23;
            this.lblErrorMessage.Text = "Device ID is invalid.";
            this.lblErrorMessage.Visible = false;
            // 
            // SettingsDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(12F, 25F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(542, 464);
            this.Controls.Add(this.lblErrorMessage);
            this.Controls.Add(this.cbEndPoint);
            this.Controls.Add(this.labelEndPoint);
            this.Controls.Add(this.txtdeviceID);
            this.Controls.Add(this.lblDeviceID);
            this.Controls.Add(this.loading);
            this.Controls.Add(this.cbDeviceLocation);
            this.Controls.Add(this.lVersion);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.deviceLocationLabel);
            this.Controls.Add(this.btnTest);
            this.Controls.Add(this.btnSave);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 12.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(560, 511);
            this.MinimumSize = new System.Drawing.Size(560, 511);
            this.Name = "SettingsDialog";
            this.ShowIcon = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Settings";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.SettingsDialog_Load);
            ((System.ComponentModel.ISupportInitialize)(this.loading)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
