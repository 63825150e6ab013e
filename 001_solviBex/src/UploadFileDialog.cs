using System;
using System.Drawing;
using System.IO;
using System.Net.Http;
using System.ServiceProcess;
using System.Web.Script.Serialization;
using System.Windows;
using System.Windows.Forms;
using CustomMessageBox;
using solviBex.Properties;
using static solviBex.Common.Logger;
using static solviBex.Common.Constants;
using static solviBex.Common.Applogic;
using static solviBex.Common.Applogic.Common;
using static solviBex.Common.Strings.Enum;
using static solviBex.Dialogs.Alerts;
using static solviBex.Modules.Api;
using static solviBex.Common.Strings;
using static solviBex.Common.Applogic.PrintingDevices.SYS003_GetDefaultPrinter;
using static solviBex.Common.Applogic.ReadWriteLog;
using System.Device.Location;
using static solviBex.Common.Applogic.RestClient;

namespace solviBex
{
    public partial class UploadFileDialog : System.Windows.Forms.Form
    {
        #region variables

        /// <summary>
        /// Drives the automatic close after a period of inactivity.
        /// </summary>
        private Timer inactivityTimer;
        private bool isShowingAdditionalSettings = false;
        bool isKeepAlive = false;
        bool alphanumeric = false;
        /// <summary>
        /// NumericUpDown holds its value as a decimal, which is why the copies text is parsed as a
        /// decimal.
        /// </summary>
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
        /// The minimum and maximum are equal, so by default the passcode must be exactly six
        /// characters long.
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
        #endregion 


        /// <summary>
        /// printName is shown as the document name, username prefills the user field and copies
        /// arrives as text.
        /// </summary>
        public UploadFileDialog(string printName, string username, string copies)
        {
            // This must run first, because the controls assigned below are only created here.
            InitializeComponent();
            
            txtFileName.Text = printName;
            txtUsername.Text = username;
            // A null or empty copies string leaves the copy count at the value set by
            // InitializeComponent.
            if (!string.IsNullOrEmpty(copies))
            {
                // The text must parse as a number in the current culture, and the value must lie
                // within the control's Minimum and Maximum, or this line throws.
                txtCopies.Value = decimal.Parse(copies);
            }

            log("printName: " + printName);
            log("username: " + username);

            setViews();
            CenterElements();
            // The inactivity timer is set up last, after the dialog has been filled in and laid
            // out.
            InitializeInactivityTimer();
        }
    }
}
