/*
 * Collects the options for one print job and hands them back to the caller through public
 * properties. The form shows the job name, the user, the copy count, the page range, colour,
 * duplex and a passcode. The constructor fills the boxes, calls setViews, centres the visible
 * controls when the form is shown and starts an inactivity timer. Clicking the upload image checks
 * the passcode; if it passes, the properties are filled and the form closes with DialogResult OK.
 * getPrinter posts a deviceID to the print service, and DoesPropertyExist tests a key in a
 * deserialized JSON object.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using System.ServiceProcess;
using System.Web.Script.Serialization;
using System.Windows;
using System.Windows.Forms;
using static solviBex.SettingsDialog;
using System.Device.Location;

namespace solviBex
{
    public partial class UploadFileDialog : System.Windows.Forms.Form
    {
        #region variables

        /// <summary>
        /// A Windows Forms timer, so Tick runs on the UI thread and can close the form directly.
        /// </summary>
        private Timer inactivityTimer;
        private bool isShowingAdditionalSettings = false;
        bool isKeepAlive = false;
        /// <summary>
        /// When false, the passcode must consist of digits only.
        /// </summary>
        bool alphanumeric = false;
        private NumericUpDown txtCopies;
        public Object printersArr;
        bool showCopiesOption;
        bool showColorOption;
        bool showPageRangeOption;
        bool showDuplexOption;
        bool isDuplexAsDefault;
        bool showPassCode;
        bool guestOption;
        bool isColorAsDefault;
        bool loginOption;
        bool isContainOnlyNumbers;


        // Properties for propagating user inputs

        // Number Copies
        public int NumberCopiesValue { get; set; }

        // File Name
        public string FileNameValue { get; set; }

        // Username
        public string UsernameValue { get; set; }

        //Password
        public string PasswordValue { get; set; }

        // Summary message
        public string summaryMessage { get; set; }

        // Color
        public string ColorValue { get; set; }

        // Pages
        public string PagesValue { get; set; }

        // Duplex
        public bool DuplexValue { get; set; }

        #endregion variables 

        #region ui elements
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label printNameLabel;
        private System.Windows.Forms.Label passCodeLabel;
        private System.Windows.Forms.TextBox txtUsername;
        private System.Windows.Forms.TextBox txtPassword;
        private System.Windows.Forms.Label lfileName;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.PictureBox btUpload;
        private System.Windows.Forms.Label txtFileName;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label lCopies;
        private System.Windows.Forms.Label lPages;
        private System.Windows.Forms.Label lColor;
        private System.Windows.Forms.ComboBox cbColor;
        private System.Windows.Forms.Label lDuplex;
        private System.Windows.Forms.CheckBox cbxDuplex;
        private System.Windows.Forms.TextBox txtPages;
        private System.Windows.Forms.Label lShowAdditionalSettings;
        private System.Windows.Forms.Label lDivider;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.PictureBox loadingImage;
        private System.Windows.Forms.Label passCodeLengthLabel;
        private System.Windows.Forms.ComboBox cbDeviceLocation;
        private System.Windows.Forms.Label lblDriverNotes;
        private Panel panel2;
        private Panel panel3;
        private Panel panel4;
        private Panel panel5;
        #endregion ui elements


        #region property members
        /// <summary>
        /// With both limits at 6, the passcode must be exactly six characters long: "12345" and
        /// "1234567" both fail.
        /// </summary>
        private int minPassCode = 6;
        private int maxPassCode = 6;
        public string driverException = "Unsupported print job. Print submission has failed.";
        private string printNamePrompt = "PrintName";
        private string passCodePrompt = "PassCode";
        private string driverInstructions = "PassCodeError";
        private string driverNotes = "";
        private string keyValue = "";
        private const string traceSourceName = "solviBex";
        private bool showAdditionalSettings = true;
        private string deviceID = "";
        private string address = "";
        private string integration = "";
        private string defaultPrinter = "";
        /// <summary>
        /// Milliseconds without input before the dialog closes by itself; the printer record's
        /// driverTimeout replaces it.
        /// </summary>
        private int driverTimeout = 60000;
        #endregion 


        /// <summary>
        /// copies goes through decimal.Parse. Text that is not a number throws FormatException, and
        /// a value outside txtCopies' Minimum and Maximum throws ArgumentOutOfRangeException.
        /// </summary>
        public UploadFileDialog(string printName, string username, string copies)
        {
            InitializeComponent();
            
            txtFileName.Text = printName;
            txtUsername.Text = username;
            if (!string.IsNullOrEmpty(copies))
            {
                txtCopies.Value = decimal.Parse(copies);
            }

            log("printName: " + printName);
            log("username: " + username);

            // InitializeInactivityTimer reads driverTimeout only once, so any new value must be
            // set before it runs. Changing driverTimeout later leaves the running interval as it
            // was.
            setViews();
            CenterElements();
            InitializeInactivityTimer();
        }

        /// <summary>
        /// Centres the block of visible controls horizontally in the form. Controls report
        /// Visible only once the form is on screen, so this is done when it is shown.
        /// </summary>
        private void CenterElements()
        {
            Shown += (sender, e) =>
            {
                // Docked controls are left out because docking sets their position.
                List<Control> shown = Controls.Cast<Control>().Where(c => c.Visible && c.Dock == DockStyle.None).ToList();
                if (shown.Count > 0)
                {
                    // The offset makes the left and right margins equal. For example, with a width
                    // of 400, a leftmost edge at 20 and a rightmost edge at 300, the offset is
                    // (400-300-20)/2 = 40, which gives margins of 60 and 60. Integer division can
                    // leave the margins one pixel apart.
                    int offset = (ClientSize.Width - shown.Max(c => c.Right) - shown.Min(c => c.Left)) / 2;
                    foreach (Control control in shown)
                    {
                        control.Left += offset;
                    }
                }
            };
        }

        /// <summary>
        /// Closes the dialog, handing nothing on, after driverTimeout milliseconds in which the
        /// user neither typed nor clicked in it.
        /// </summary>
        private void InitializeInactivityTimer()
        {
            inactivityTimer = new Timer(components);
            inactivityTimer.Interval = driverTimeout;
            // Close runs without DialogResult being set to OK, so the caller can tell a timeout
            // from an upload.
            inactivityTimer.Tick += (sender, e) => Close();
            // KeyPreview lets the form's KeyDown fire for keys typed into any focused control, so
            // typing anywhere restarts the countdown.
            KeyPreview = true;
            KeyDown += RestartInactivityTimer;
            MouseDown += RestartInactivityTimer;
            // Controls holds only the form's direct children, so only their clicks are hooked
            // here.
            foreach (Control control in Controls)
            {
                control.MouseDown += RestartInactivityTimer;
            }
            inactivityTimer.Start();
        }

        private void RestartInactivityTimer(object sender, EventArgs e)
        {
            // Stopping and then starting again begins a full new interval.
            inactivityTimer.Stop();
            inactivityTimer.Start();
        }

        /// <summary>
        /// Checks the passcode as the printer record says, then hands the user's choices on.
        /// </summary>
        private void BtUpload_Click(object sender, EventArgs e)
        {
            string passCode = txtPassword.Text;
            // The passcode is checked only while its box is shown. For example, with limits of 6
            // and 6 and alphanumeric false, "12345a" has the right length but fails the digit
            // test.
            if (txtPassword.Visible
                && (passCode.Length < minPassCode || passCode.Length > maxPassCode || (!alphanumeric && !ContainsOnlyNumbers(passCode))))
            {
                // The method returns with the dialog still open and no property set, so the user
                // can correct the passcode.
                dordaNo.clawPDF.Helper.AutoClosingMessageBox.Show(driverInstructions, "SolviBex Driver - Error");
                return;
            }

            NumberCopiesValue = (int)txtCopies.Value;
            FileNameValue = txtFileName.Text;
            // For the LIBDATA and MYPC integrations, keyValue is sent in place of the typed
            // username.
            UsernameValue = (integration == "LIBDATA" || integration == "MYPC") ? keyValue : txtUsername.Text;
            PasswordValue = passCode;
            ColorValue = cbColor.Text;
            // The grey text is the sample that setViews puts in the box, not a range.
            PagesValue = txtPages.ForeColor == Color.Gray ? "" : txtPages.Text;
            DuplexValue = cbxDuplex.Checked;
            DialogResult = DialogResult.OK;
            Close();
        }

        private void TxtPages_Enter(object sender, EventArgs e)
        {
            // Clearing the sample on first entry and switching to the normal colour lets
            // BtUpload_Click treat any non-grey text as the user's own page range.
            if (txtPages.ForeColor == Color.Gray)
            {
                txtPages.Text = "";
                txtPages.ForeColor = SystemColors.WindowText;
            }
        }

        private void BtUpload_MouseEnter(object sender, EventArgs e)
        {
            Cursor = Cursors.Hand;
        }

        private void BtUpload_MouseLeave(object sender, EventArgs e)
        {
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Asks the print service for the printer record of deviceID.
        /// </summary>
        private async Task<HttpResponseMessage> getPrinter(string serverPath, string deviceID)
        {
            // The await sits inside the using block, so formData is disposed only after the
            // request has been sent. The caller receives the response and is responsible for
            // disposing it.
            using (MultipartFormDataContent formData = new MultipartFormDataContent())
            {
                formData.Add(new StringContent(deviceID), "deviceID");
                return await new HttpClient().PostAsync(serverPath, formData);
            }
        }

        /// <summary>
        /// JavaScriptSerializer gives JSON objects as Dictionary&lt;string, object&gt;.
        /// </summary>
        private bool DoesPropertyExist(dynamic settings, string name)
        {
            // The cast throws InvalidCastException when settings is not an object, for example a
            // JSON array, which the serializer returns as object[].
            return ((IDictionary<string, object>)settings).ContainsKey(name);
        }

        private bool ContainsOnlyNumbers(string text)
        {
            // An empty string returns true, so the length limits are what reject an empty
            // passcode. char.IsDigit also accepts Unicode decimal digits outside 0–9.
            return text.All(char.IsDigit);
        }
    }
}
