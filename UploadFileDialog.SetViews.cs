/*
 * Populates the upload form from a local key=value settings file and from a printer record fetched
 * from a server for the configured device ID. setViews fills the shared address, deviceID,
 * integration and defaultPrinter fields from the file. It then opens the settings dialog when no
 * device ID exists; otherwise it blocks on the lookup and copies the returned flags, prompts and
 * pass code limits into fields. Those flags decide which option rows appear, their positions for
 * the screen's DPI, and whether the user name and pass code inputs show, and a registry read can
 * prefill the user. A non-200 reply, an empty printer record or an exception leads to the settings
 * dialog instead of the form.
 */
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Web.Script.Serialization;
using System.Windows.Forms;
using System.Net;
using System.Net.Http;
using static solviBex.SettingsDialog;
using System.Threading.Tasks;
using NLog;

namespace solviBex
{
    public partial class UploadFileDialog : Form
    {
        /// <summary>
        /// Because this is async void, the caller cannot await it or observe its exceptions. The
        /// server request below is waited on with .Result rather than awaited, and the only awaits
        /// are the calls that create the settings dialog. So on the success path the whole method,
        /// including the network round trip and all layout, runs synchronously on the caller's
        /// thread before control returns. On the failure paths the dialog creation may yield, and
        /// the rest of the method continues later on the UI thread.
        /// </summary>
        public async void setViews()
        {
            // Fixed absolute location that is read on every call. If the file is absent, parsing
            // is skipped entirely and address, deviceID, integration and defaultPrinter keep
            // whatever values they already held from field initializers or an earlier call.
            string settingFilePath = @"C:\SolviBex\PrintDriver\settings.cfg";
            // Local, so the scheme choice is made fresh on each call. It stays false unless a
            // usehttps line is present whose value, after lowercasing, is exactly "true". For
            // example "usehttps=TRUE" gives true, but "usehttps= true" with a leading space gives
            // false, because values are never trimmed.
            var usehttps = false;

            // A missing file is not treated as an error and nothing is logged. Control falls
            // straight through to the device ID check, which then decides between the settings
            // dialog and the server lookup based on the prior field values.
            if (File.Exists(settingFilePath))
            {
                // The try covers only the file read. If reading fails partway through, assignments
                // already made from earlier lines are kept, so the fields can end up as a mix of
                // new and old values before the device ID check runs.
                try
                {
                    // The using block disposes the reader on both normal exit and exception, which
                    // releases the file handle before any later code, such as the settings dialog,
                    // might try to rewrite the same file.
                    using (StreamReader sr = File.OpenText(settingFilePath))
                    {
                        // Holds the current line. Its starting value is overwritten by the first
                        // ReadLine before it is ever tested.
                        string s = "";
                        // ReadLine returns null only at end of file, so each line is examined
                        // exactly once. An empty line has length 0, fails every length guard below
                        // and is skipped.
                        while ((s = sr.ReadLine()) != null)
                        {
                            // Each key is matched as a case-sensitive prefix, and the length guard
                            // comes first so that Substring never throws on a shorter line. Any
                            // line starting with these letters matches, so "addressBook=x" would
                            // also set address. None of the five keys is a prefix of another, so
                            // the order of this else-if chain never changes which branch a line
                            // takes.
                            if (s.Length >= 7 && (s.Substring(0, 7)).Equals("address"))
                            {
                                // Split cuts at every '=', and only element 1 is used, so the
                                // value is the text between the first and second '='. For example,
                                // "address=srv01=x" yields "srv01". For "address = srv01", the
                                // prefix still matches and the value is " srv01" with its leading
                                // space kept.
                                string[] values = s.Split('=');
                                // A line holding the key but no '=' (for example just "address")
                                // yields a single element and leaves the field untouched. When a
                                // key appears on several lines, the last line wins because each
                                // match overwrites the field.
                                if (values.Length > 1)
                                {
                                    address = values[1];
                                }

                            }
                            else if (s.Length >= 8 && (s.Substring(0, 8)).Equals("usehttps"))
                            {
                                // Same split rule as the address line: only the text after the
                                // first '=' and before any second '=' is considered.
                                string[] values = s.Split('=');
                                if (values.Length > 1)
                                {
                                    // The lowercase comparison accepts "True", "TRUE" or "true".
                                    // Any other text, including "yes" or "1", switches the request
                                    // to plain http.
                                    usehttps = values[1].ToLower().Equals("true");
                                }

                            }
                            else if (s.Length >= 8 && (s.Substring(0, 8)).Equals("deviceID"))
                            {
                                // The device ID line decides the method's main branch. "deviceID="
                                // gives an empty value, which counts as unset and sends the user
                                // to the settings dialog.
                                string[] values = s.Split('=');
                                if (values.Length > 1)
                                {
                                    // This is the ID sent to the server lookup. It is kept exactly
                                    // as written in the file, including any surrounding spaces.
                                    deviceID = values[1];
                                }

                            }
                            else if (s.Length >= 11 && (s.Substring(0, 11)).Equals("integration"))
                            {
                                // The integration mode is read here in its raw case. It is
                                // normalised to upper case only after a successful printer lookup.
                                string[] values = s.Split('=');
                                if (values.Length > 1)
                                {
                                    // Later compared against NONE, WINLOGIN and two
                                    // registry-backed names. An unrecognised value is rewritten to
                                    // "WinLogin" further down.
                                    integration = values[1];
                                }

                            }
                            else if (s.Length >= 14 && (s.Substring(0, 14)).Equals("defaultPrinter"))
                            {
                                // Same prefix-and-split rule as the other keys. The longest key is
                                // checked by its full 14-character length.
                                string[] values = s.Split('=');
                                if (values.Length > 1)
                                {
                                    // Stored on the shared field for use by other members of the
                                    // form. No branch of this method reads it.
                                    defaultPrinter = values[1];
                                }

                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    // Only the message is logged. Execution continues with whatever values were
                    // read before the failure, so an unreadable file acts like a partly read or
                    // missing one.
                    log("Exception reading settings: " + e.Message);
                }
            }

            // An exact comparison with the empty string. A device ID consisting only of spaces
            // counts as set and is sent to the server as is.
            if (deviceID.Equals(""))
            {
                // Environment.UserInteractive is false when the process has no interactive
                // desktop, such as under a service. A modal dialog cannot be shown there, so that
                // case only logs.
                if (Environment.UserInteractive)
                {

                    // Guards only the creation and display of the settings dialog. A failure here
                    // is logged and the form is left without any of its server-driven setup.
                    try
                    {
                        // Open the settings dialog
                        using (var settingsDialog = await SettingsDialog.SettingsDialogAsync(this))
                        {

                            // ShowDialog blocks until the user closes the settings dialog and
                            // passes this form as owner. None of the form's controls are
                            // configured on this path.
                            settingsDialog.ShowDialog(this);
                            // Returning inside the using block disposes the settings dialog. The
                            // method ends here without attempting a lookup, even if the dialog has
                            // just saved a device ID, so a later call is needed to build the form.
                            return;
                        }
                    }
                    catch (Exception e)
                    {
                        // Logged only. The form stays in its designer state with the upload button
                        // and inputs untouched.
                        log("Exception opening SettingsDialog: " + e.Message);
                    }
                }
                else
                {
                    // Nothing else happens in the non-interactive case. No lookup is attempted and
                    // the form is not populated.
                    log("SettingsDialog is not running in interactive mode.");
                }
            }
            else
            {

                // This try spans the request, the JSON reading and all of the layout below. A
                // missing key, a bad number or an exception from a control therefore lands in the
                // final catch, which shows an error and opens the settings dialog.
                try
                {
                    // Assigned in both branches below, so it is always defined before the request
                    // is made.
                    string serverPath;
                    //Check if it is http/https
                    if (usehttps == true)
                    {// https
                        serverPath = "https://" + address + "/ralbevo/location/service/printerByID";
                        // ServicePointManager.SecurityProtocol is process-wide, so this setting
                        // applies to every later connection in the process that uses the
                        // framework's default protocol selection, not only to this request.
                        ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                    }
                    else
                    {// http
                        // The same path as the https branch, only with the plain http scheme.
                        serverPath = "http://" + address + "/ralbevo/location/service/printerByID";
                        // The same process-wide TLS setting is assigned here as in the https
                        // branch, so it is in force whichever scheme was chosen.
                        ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                    }

                    // Task.Run moves getPrinter onto a pool thread, so its internal awaits do not
                    // need this blocked UI thread to resume. .Result then waits for the response.
                    // A failure inside getPrinter surfaces here wrapped in an AggregateException,
                    // which the outer catch receives, so its logged message is that of the
                    // wrapper.
                    HttpResponseMessage response = System.Threading.Tasks.Task.Run(async () =>
                    {
                        // getPrinter receives the URL built above and the device ID read from the
                        // settings file. Its response object is what every later check inspects.
                        return await getPrinter(serverPath, deviceID);
                    }).Result;

                    // Only 200 OK counts as success. Every other status, including other 2xx
                    // codes, goes to the "Error connecting to the server" branch at the bottom.
                    if (response.StatusCode == System.Net.HttpStatusCode.OK)
                    {//For Get Device

                        // Logged before the body is read, so this line appears even when the body
                        // later fails to parse.
                        log("Get Device Success");
                        // JavaScriptSerializer maps each JSON object to a Dictionary<string,
                        // object>, so every obj[...] below is a dictionary lookup. Looking up a
                        // key that is absent throws, and the exception is handled by the outer
                        // catch.
                        JavaScriptSerializer serializer = new JavaScriptSerializer();
                        // ReadAsStringAsync().Result blocks until the whole body is buffered. The
                        // string is parsed once, and all later reads come from the resulting
                        // dictionaries.
                        dynamic obj = serializer.Deserialize<dynamic>(response.Content.ReadAsStringAsync().Result);
                        // Count is the number of fields in the printer object. A reply such as
                        // {"printer":{}} has Count 0 and takes the "Device Location not found"
                        // branch. A reply without a printer key throws before the comparison.
                        if ((obj["printer"]).Count > 0)
                        {
                            // printerName is read only for this log line, but it must still be
                            // present or the lookup throws.
                            log("printer: " + obj["printer"]["printerName"].ToString());
                            // JSON true deserialises to a bool whose ToString is "True", and
                            // lowercasing gives "true". The string "true" also matches. Any other
                            // text or false yields false, while a JSON null makes ToString throw.
                            showPassCode = (obj["printer"]["showPassCode"].ToString().ToLower().Equals("true"));
                            // Controls whether the print name prompt and user name box stay
                            // visible, which is checked near the end of the method.
                            guestOption = (obj["printer"]["guestOption"].ToString().ToLower().Equals("true"));
                            // Read from the printerByID key showPrintOption, not from a key named
                            // after this field. It gates the whole option-row area.
                            showAdditionalSettings = (obj["printer"]["showPrintOption"].ToString().ToLower().Equals("true"));
                            // Each of the four per-row flags below selects one of the fifteen
                            // layout blocks and, later, the visibility of its own label and input.
                            showCopiesOption = (obj["printer"]["showCopiesOption"].ToString().ToLower().Equals("true"));
                            showColorOption = (obj["printer"]["showColorOption"].ToString().ToLower().Equals("true"));
                            showPageRangeOption = (obj["printer"]["showPageRangeOption"].ToString().ToLower().Equals("true"));
                            showDuplexOption = (obj["printer"]["showDuplexOption"].ToString().ToLower().Equals("true"));
                            // Applied to cbxDuplex.Checked after layout, and again when the option
                            // rows are shown.
                            isDuplexAsDefault = (obj["printer"]["isDuplexAsDefault"].ToString().ToLower().Equals("true"));
                            // Kept as text. An empty string leaves printNameLabel with its
                            // designer text.
                            printNamePrompt = (obj["printer"]["printNamePrompt"].ToString());
                            // Like the print name prompt, an empty value keeps passCodeLabel's
                            // existing text.
                            passCodePrompt = (obj["printer"]["passCodePrompt"].ToString());
                            // bool.Parse accepts "True" or "false" in any case with surrounding
                            // whitespace. Unlike the flags above, any other text throws
                            // FormatException instead of becoming false.
                            alphanumeric = bool.Parse(obj["printer"]["alphanumeric"].ToString());
                            // A JSON number such as 6 turns into "6" and parses to 6. A fractional
                            // value such as 6.5, or empty text, throws and reaches the outer
                            // catch.
                            minPassCode = int.Parse(obj["printer"]["minPassCode"].ToString());
                            // Parsed the same way as minPassCode. Neither method checks that the
                            // minimum is not greater than the maximum.
                            maxPassCode = int.Parse(obj["printer"]["maxPassCode"].ToString());
                            // Read from the singular key driverInstruction. The text is shown in
                            // passCodeLengthLabel below.
                            driverInstructions = (obj["printer"]["driverInstruction"].ToString());
                            // Read from the key colorAsDefault. It picks the cbColor item selected
                            // further down.
                            isColorAsDefault = (obj["printer"]["colorAsDefault"].ToString().ToLower().Equals("true"));

                            // driverTimeout is optional. When DoesPropertyExist reports it
                            // missing, the field keeps its previous value, whether from its
                            // initializer or an earlier call.
                            if (DoesPropertyExist(obj["printer"], "driverTimeout"))
                            {
                                // The server sends seconds and the field holds milliseconds. For
                                // example, "45" becomes 45 * 1000 = 45000. A non-integer string
                                // throws here.
                                driverTimeout = int.Parse(obj["printer"]["driverTimeout"].ToString()) * 1000;// Convert seconds to milliseconds
                            }
                            // Optional like driverTimeout. When it is absent, driverException is
                            // left as it was rather than cleared.
                            if (DoesPropertyExist(obj["printer"], "driverException"))
                            {
                                // Stored as plain text for other members of the form to use.
                                driverException = obj["printer"]["driverException"].ToString();
                            }
                            // Unlike driverTimeout and driverException, this field is reset on
                            // every successful lookup: either to the server text or to the fixed
                            // message below.
                            if (DoesPropertyExist(obj["printer"], "summaryMessage"))
                            {
                                summaryMessage = obj["printer"]["summaryMessage"].ToString();
                            }
                            else
                            {
                                // The fallback text used when the printer record carries no
                                // summaryMessage.
                                summaryMessage = "Job forwarded to Release Station. Please find the one nearest to you";
                            }
                            // Also reset on every lookup. A missing driverNotes key clears any
                            // notes left from an earlier call.
                            if (DoesPropertyExist(obj["printer"], "driverNotes"))
                            {
                                driverNotes = obj["printer"]["driverNotes"].ToString();
                            }
                            else
                            {
                                // Empty notes give an empty label instead of stale text.
                                driverNotes = "";
                            }
                            // Set unconditionally, so the label always mirrors the current record.
                            lblDriverNotes.Text = driverNotes;

                            // Like every required key here, siteName must be present in the record
                            // or the lookup throws.
                            string siteName = obj["printer"]["siteName"].ToString();
                            // Parsed with the same lowercase-"true" rule as the other flags.
                            loginOption = (obj["printer"]["loginOption"].ToString().ToLower().Equals("true"));

                            // When loginOption is true, the pass code is treated as required
                            // whatever showPassCode said. As a result, the hiding step near the
                            // end, which runs only when showPassCode is false, is skipped.
                            if (loginOption)
                            {
                                // Overrides the value read from showPassCode a few lines earlier.
                                // This only ever turns the flag on, never off.
                                showPassCode = true;
                            }

                            // The label next to the pass code shows the driverInstruction text
                            // from the server, not a text built from minPassCode and maxPassCode.
                            passCodeLengthLabel.Text = driverInstructions;

                            // When the option area is enabled, this branch only positions the
                            // rows. Their final visibility is set from the individual flags after
                            // the integration handling.
                            if (showAdditionalSettings)
                            {
                                // Shown provisionally. The check just below hides them when no
                                // option is enabled, and the block after the integration handling
                                // settles their visibility again.
                                lDivider.Visible = true;
                                lShowAdditionalSettings.Visible = true;

                                // All eight option controls are hidden first, so that none of them
                                // shows while being moved.
                                lColor.Visible = false;
                                cbColor.Visible = false;
                                lCopies.Visible = false;
                                txtCopies.Visible = false;
                                lPages.Visible = false;
                                txtPages.Visible = false;
                                lDuplex.Visible = false;
                                cbxDuplex.Visible = false;

                                // The screen's horizontal DPI as an integer, used to pick a fixed
                                // coordinate set. Only exact matches count.
                                int dpiX;
                                // CreateGraphics needs the form's handle. The using block disposes
                                // the Graphics object right after its DPI is read.
                                using (Graphics graphics = this.CreateGraphics())
                                {
                                    // Convert.ToInt32 on a float rounds to the nearest integer,
                                    // with ties going to the even value. A DpiX of 96.0 becomes
                                    // 96, which matches the baseline branch.
                                    dpiX = Convert.ToInt32(graphics.DpiX);
                                }
                                // With all four option flags false there is nothing to show under
                                // the heading, so the divider and heading label are hidden.
                                if (showColorOption == false &&
                                    showCopiesOption == false &&
                                    showPageRangeOption == false &&
                                    showDuplexOption == false)
                                {
                                    lDivider.Visible = false;
                                    lShowAdditionalSettings.Visible = false;
                                }

                                // One of fifteen blocks, one for each non-empty combination of the
                                // four flags. The conditions are mutually exclusive, so at most
                                // one block runs. Inside, dpiX is compared with thirteen values.
                                // Any other DPI, such as 110, matches no branch, and the controls
                                // keep their designer positions.
                                if (showColorOption == true && showCopiesOption == false && showPageRangeOption == false && showDuplexOption == false)
                                {
                                    // 120 is 1.25 times the 96 baseline, and these coordinates
                                    // follow that ratio. For example, 143 * 1.25 = 178.75, which
                                    // gives 179, and 404 * 1.25 = 505.
                                    if (dpiX == 120)
                                    {
                                        lColor.Location = new System.Drawing.Point(179, 505);
                                        cbColor.Location = new System.Drawing.Point(265, 503);
                                    }
                                    else if (dpiX == 96)
                                    {
                                        // The 96-DPI coordinates that the other branches scale
                                        // from. Row one puts its label at x 143, y 404 and its
                                        // input at x 212, y 402, so the input's top sits 2 pixels
                                        // higher than the label's.
                                        lColor.Location = new System.Drawing.Point(143, 404);
                                        cbColor.Location = new System.Drawing.Point(212, 402);
                                    }
                                    else if (dpiX == 106)
                                    {
                                        // For 106 DPI the ratio is 106 / 96 ≈ 1.104. So 404
                                        // becomes about 446 and 212 becomes about 234, matching
                                        // the values here.
                                        lColor.Location = new System.Drawing.Point(158, 446);
                                        cbColor.Location = new System.Drawing.Point(234, 444);
                                    }
                                    else if (dpiX == 144)
                                    {
                                        // 1.5 times the baseline: 143 * 1.5 = 214.5, which gives
                                        // 215, and 404 * 1.5 = 606.
                                        lColor.Location = new System.Drawing.Point(215, 606);
                                        cbColor.Location = new System.Drawing.Point(318, 604);
                                    }
                                    else if (dpiX == 168)
                                    {
                                        // 1.75 times the baseline: 404 * 1.75 = 707 and 212 * 1.75
                                        // = 371.
                                        lColor.Location = new System.Drawing.Point(251, 707);
                                        cbColor.Location = new System.Drawing.Point(371, 704);
                                    }
                                    else if (dpiX == 192)
                                    {
                                        // Double the baseline: 143 * 2 = 286 and 404 * 2 = 808.
                                        // The input's y of 805 is a little off the straight
                                        // doubling of 402.
                                        lColor.Location = new System.Drawing.Point(286, 808);
                                        cbColor.Location = new System.Drawing.Point(424, 805);
                                    }
                                    else if (dpiX == 216)
                                    {
                                        // 2.25 times the baseline: 404 * 2.25 = 909 and 212 * 2.25
                                        // = 477.
                                        lColor.Location = new System.Drawing.Point(322, 909);
                                        cbColor.Location = new System.Drawing.Point(477, 905);
                                    }
                                    else if (dpiX == 240)
                                    {
                                        // 2.5 times the baseline: 404 * 2.5 = 1010 and 212 * 2.5 =
                                        // 530.
                                        lColor.Location = new System.Drawing.Point(358, 1010);
                                        cbColor.Location = new System.Drawing.Point(530, 1006);
                                    }
                                    else if (dpiX == 288)
                                    {
                                        // Triple the baseline: 404 * 3 = 1212 and 212 * 3 = 636.
                                        // The label's x of 430 is close to 143 * 3 = 429.
                                        lColor.Location = new System.Drawing.Point(430, 1212);
                                        cbColor.Location = new System.Drawing.Point(636, 1207);
                                    }
                                    else if (dpiX == 336)
                                    {
                                        // 3.5 times the baseline: 404 * 3.5 = 1414 and 212 * 3.5 =
                                        // 742.
                                        lColor.Location = new System.Drawing.Point(501, 1414);
                                        cbColor.Location = new System.Drawing.Point(742, 1408);
                                    }
                                    else if (dpiX == 384)
                                    {
                                        // Four times the baseline: 404 * 4 = 1616 and 212 * 4 =
                                        // 848.
                                        lColor.Location = new System.Drawing.Point(573, 1616);
                                        cbColor.Location = new System.Drawing.Point(848, 1610);
                                    }
                                    else if (dpiX == 432)
                                    {
                                        // 4.5 times the baseline: 404 * 4.5 = 1818 and 212 * 4.5 =
                                        // 954.
                                        lColor.Location = new System.Drawing.Point(644, 1818);
                                        cbColor.Location = new System.Drawing.Point(954, 1810);
                                    }
                                    else if (dpiX == 480)
                                    {
                                        // Five times the baseline: 404 * 5 = 2020 and 212 * 5 =
                                        // 1060. This is the highest DPI handled; anything above it
                                        // keeps the designer positions.
                                        lColor.Location = new System.Drawing.Point(716, 2020);
                                        cbColor.Location = new System.Drawing.Point(1060, 2011);
                                    }
                                }

                                // Copies alone gets exactly the row-one slot that color alone
                                // uses. Whichever single option is enabled moves into the top row,
                                // so no empty gap is left above it.
                                if (showColorOption == false && showCopiesOption == true && showPageRangeOption == false && showDuplexOption == false)
                                {
                                    if (dpiX == 120)
                                    {
                                        // The same 120-DPI row-one coordinates as the single color
                                        // case, applied here to the copies label and text box.
                                        lCopies.Location = new System.Drawing.Point(179, 505);
                                        txtCopies.Location = new System.Drawing.Point(265, 503);
                                    }
                                    else if (dpiX == 96)
                                    {
                                        // At 96 DPI the copies row uses the baseline row-one slot,
                                        // label at (143, 404) and input at (212, 402).
                                        lCopies.Location = new System.Drawing.Point(143, 404);
                                        txtCopies.Location = new System.Drawing.Point(212, 402);
                                    }
                                    else if (dpiX == 106)
                                    {
                                        lCopies.Location = new System.Drawing.Point(158, 446);
                                        txtCopies.Location = new System.Drawing.Point(234, 444);
                                    }
                                    else if (dpiX == 144)
                                    {
                                        lCopies.Location = new System.Drawing.Point(215, 606);
                                        txtCopies.Location = new System.Drawing.Point(318, 604);
                                    }
                                    else if (dpiX == 168)
                                    {
                                        lCopies.Location = new System.Drawing.Point(251, 707);
                                        txtCopies.Location = new System.Drawing.Point(371, 704);
                                    }
                                    else if (dpiX == 192)
                                    {
                                        lCopies.Location = new System.Drawing.Point(286, 808);
                                        txtCopies.Location = new System.Drawing.Point(424, 805);
                                    }
                                    else if (dpiX == 216)
                                    {
                                        lCopies.Location = new System.Drawing.Point(322, 909);
                                        txtCopies.Location = new System.Drawing.Point(477, 905);
                                    }
                                    else if (dpiX == 240)
                                    {
                                        lCopies.Location = new System.Drawing.Point(358, 1010);
                                        txtCopies.Location = new System.Drawing.Point(530, 1006);
                                    }
                                    else if (dpiX == 288)
                                    {
                                        lCopies.Location = new System.Drawing.Point(430, 1212);
                                        txtCopies.Location = new System.Drawing.Point(636, 1207);
                                    }
                                    else if (dpiX == 336)
                                    {
                                        lCopies.Location = new System.Drawing.Point(501, 1414);
                                        txtCopies.Location = new System.Drawing.Point(742, 1408);
                                    }
                                    else if (dpiX == 384)
                                    {
                                        lCopies.Location = new System.Drawing.Point(573, 1616);
                                        txtCopies.Location = new System.Drawing.Point(848, 1610);
                                    }
                                    else if (dpiX == 432)
                                    {
                                        lCopies.Location = new System.Drawing.Point(644, 1818);
                                        txtCopies.Location = new System.Drawing.Point(954, 1810);
                                    }
                                    else if (dpiX == 480)
                                    {
                                        lCopies.Location = new System.Drawing.Point(716, 2020);
                                        txtCopies.Location = new System.Drawing.Point(1060, 2011);
                                    }
                                }

                                // Page range alone also lands in the row-one slot. The page range
                                // box keeps its hint text set further down.
                                if (showColorOption == false && showCopiesOption == false && showPageRangeOption == true && showDuplexOption == false)
                                {
                                    if (dpiX == 120)
                                    {
                                        // Row-one coordinates for 120 DPI, this time applied to
                                        // the page range label and text box.
                                        lPages.Location = new System.Drawing.Point(179, 505);
                                        txtPages.Location = new System.Drawing.Point(265, 503);
                                    }
                                    else if (dpiX == 96)
                                    {
                                        // Row-one coordinates for 96 DPI, this time applied to the
                                        // page range label and text box.
                                        lPages.Location = new System.Drawing.Point(143, 404);
                                        txtPages.Location = new System.Drawing.Point(212, 402);
                                    }
                                    else if (dpiX == 106)
                                    {
                                        lPages.Location = new System.Drawing.Point(158, 446);
                                        txtPages.Location = new System.Drawing.Point(234, 444);
                                    }
                                    else if (dpiX == 144)
                                    {
                                        lPages.Location = new System.Drawing.Point(215, 606);
                                        txtPages.Location = new System.Drawing.Point(318, 604);
                                    }
                                    else if (dpiX == 168)
                                    {
                                        lPages.Location = new System.Drawing.Point(251, 707);
                                        txtPages.Location = new System.Drawing.Point(371, 704);
                                    }
                                    else if (dpiX == 192)
                                    {
                                        lPages.Location = new System.Drawing.Point(286, 808);
                                        txtPages.Location = new System.Drawing.Point(424, 805);
                                    }
                                    else if (dpiX == 216)
                                    {
                                        lPages.Location = new System.Drawing.Point(322, 909);
                                        txtPages.Location = new System.Drawing.Point(477, 905);
                                    }
                                    else if (dpiX == 240)
                                    {
                                        lPages.Location = new System.Drawing.Point(358, 1010);
                                        txtPages.Location = new System.Drawing.Point(530, 1006);
                                    }
                                    else if (dpiX == 288)
                                    {
                                        lPages.Location = new System.Drawing.Point(430, 1212);
                                        txtPages.Location = new System.Drawing.Point(636, 1207);
                                    }
                                    else if (dpiX == 336)
                                    {
                                        lPages.Location = new System.Drawing.Point(501, 1414);
                                        txtPages.Location = new System.Drawing.Point(742, 1408);
                                    }
                                    else if (dpiX == 384)
                                    {
                                        lPages.Location = new System.Drawing.Point(573, 1616);
                                        txtPages.Location = new System.Drawing.Point(848, 1610);
                                    }
                                    else if (dpiX == 432)
                                    {
                                        lPages.Location = new System.Drawing.Point(644, 1818);
                                        txtPages.Location = new System.Drawing.Point(954, 1810);
                                    }
                                    else if (dpiX == 480)
                                    {
                                        lPages.Location = new System.Drawing.Point(716, 2020);
                                        txtPages.Location = new System.Drawing.Point(1060, 2011);
                                    }
                                }

                                // Duplex alone moves its label and checkbox into the row-one slot.
                                if (showColorOption == false && showCopiesOption == false && showPageRangeOption == false && showDuplexOption == true)
                                {
                                    if (dpiX == 120)
                                    {
                                        // Row-one coordinates for 120 DPI, this time applied to
                                        // the duplex label and checkbox.
                                        lDuplex.Location = new System.Drawing.Point(179, 505);
                                        cbxDuplex.Location = new System.Drawing.Point(265, 503);
                                    }
                                    else if (dpiX == 96)
                                    {
                                        // Row-one coordinates for 96 DPI, this time applied to the
                                        // duplex label and checkbox.
                                        lDuplex.Location = new System.Drawing.Point(143, 404);
                                        cbxDuplex.Location = new System.Drawing.Point(212, 402);
                                    }
                                    else if (dpiX == 106)
                                    {
                                        lDuplex.Location = new System.Drawing.Point(158, 446);
                                        cbxDuplex.Location = new System.Drawing.Point(234, 444);
                                    }
                                    else if (dpiX == 144)
                                    {
                                        lDuplex.Location = new System.Drawing.Point(215, 606);
                                        cbxDuplex.Location = new System.Drawing.Point(318, 604);
                                    }
                                    else if (dpiX == 168)
                                    {
                                        lDuplex.Location = new System.Drawing.Point(251, 707);
                                        cbxDuplex.Location = new System.Drawing.Point(371, 704);
                                    }
                                    else if (dpiX == 192)
                                    {
                                        lDuplex.Location = new System.Drawing.Point(286, 808);
                                        cbxDuplex.Location = new System.Drawing.Point(424, 805);
                                    }
                                    else if (dpiX == 216)
                                    {
                                        lDuplex.Location = new System.Drawing.Point(322, 909);
                                        cbxDuplex.Location = new System.Drawing.Point(477, 905);
                                    }
                                    else if (dpiX == 240)
                                    {
                                        lDuplex.Location = new System.Drawing.Point(358, 1010);
                                        cbxDuplex.Location = new System.Drawing.Point(530, 1006);
                                    }
                                    else if (dpiX == 288)
                                    {
                                        lDuplex.Location = new System.Drawing.Point(430, 1212);
                                        cbxDuplex.Location = new System.Drawing.Point(636, 1207);
                                    }
                                    else if (dpiX == 336)
                                    {
                                        lDuplex.Location = new System.Drawing.Point(501, 1414);
                                        cbxDuplex.Location = new System.Drawing.Point(742, 1408);
                                    }
                                    else if (dpiX == 384)
                                    {
                                        lDuplex.Location = new System.Drawing.Point(573, 1616);
                                        cbxDuplex.Location = new System.Drawing.Point(848, 1610);
                                    }
                                    else if (dpiX == 432)
                                    {
                                        lDuplex.Location = new System.Drawing.Point(644, 1818);
                                        cbxDuplex.Location = new System.Drawing.Point(954, 1810);
                                    }
                                    else if (dpiX == 480)
                                    {
                                        lDuplex.Location = new System.Drawing.Point(716, 2020);
                                        cbxDuplex.Location = new System.Drawing.Point(1060, 2011);
                                    }
                                }

                                // With two options shown, the rows always follow the same
                                // top-to-bottom order in every block: copies, color, pages,
                                // duplex. Here color takes row one and pages takes row two.
                                if (showColorOption == true && showCopiesOption == false && showPageRangeOption == true && showDuplexOption == false)
                                {
                                    // Row two at 120 DPI: 427 * 1.25 ≈ 534 for the label and 428 *
                                    // 1.25 = 535 for the input. Its input x of 264 comes from 211
                                    // rather than 212.
                                    if (dpiX == 120)
                                    {
                                        lColor.Location = new System.Drawing.Point(179, 505);
                                        cbColor.Location = new System.Drawing.Point(265, 503);
                                        lPages.Location = new System.Drawing.Point(179, 534);
                                        txtPages.Location = new System.Drawing.Point(264, 535);
                                    }
                                    else if (dpiX == 96)
                                    {
                                        // At 96 DPI row two sits at y 427 for the label, 23 pixels
                                        // below row one, and y 428 for the input. The input x for
                                        // rows two to four is 211, one pixel left of row one.
                                        lColor.Location = new System.Drawing.Point(143, 404);
                                        cbColor.Location = new System.Drawing.Point(212, 402);
                                        lPages.Location = new System.Drawing.Point(143, 427);
                                        txtPages.Location = new System.Drawing.Point(211, 428);
                                    }
                                    else if (dpiX == 106)
                                    {
                                        lColor.Location = new System.Drawing.Point(158, 446);
                                        cbColor.Location = new System.Drawing.Point(234, 444);
                                        lPages.Location = new System.Drawing.Point(158, 472);
                                        txtPages.Location = new System.Drawing.Point(233, 473);
                                    }
                                    else if (dpiX == 144)
                                    {
                                        // At 144 DPI row two is at 427 * 1.5 ≈ 641 and 428 * 1.5 =
                                        // 642, consistent with the 1.5 ratio.
                                        lColor.Location = new System.Drawing.Point(215, 606);
                                        cbColor.Location = new System.Drawing.Point(318, 604);
                                        lPages.Location = new System.Drawing.Point(215, 641);
                                        txtPages.Location = new System.Drawing.Point(317, 642);
                                    }
                                    else if (dpiX == 168)
                                    {
                                        lColor.Location = new System.Drawing.Point(251, 707);
                                        cbColor.Location = new System.Drawing.Point(371, 704);
                                        lPages.Location = new System.Drawing.Point(251, 748);
                                        txtPages.Location = new System.Drawing.Point(370, 749);
                                    }
                                    else if (dpiX == 192)
                                    {
                                        // At 192 DPI row two is exactly double the baseline: 427 *
                                        // 2 = 854 and 428 * 2 = 856.
                                        lColor.Location = new System.Drawing.Point(286, 808);
                                        cbColor.Location = new System.Drawing.Point(424, 805);
                                        lPages.Location = new System.Drawing.Point(286, 854);
                                        txtPages.Location = new System.Drawing.Point(422, 856);
                                    }
                                    else if (dpiX == 216)
                                    {
                                        lColor.Location = new System.Drawing.Point(322, 909);
                                        cbColor.Location = new System.Drawing.Point(477, 905);
                                        lPages.Location = new System.Drawing.Point(322, 961);
                                        txtPages.Location = new System.Drawing.Point(475, 963);
                                    }
                                    else if (dpiX == 240)
                                    {
                                        lColor.Location = new System.Drawing.Point(358, 1010);
                                        cbColor.Location = new System.Drawing.Point(530, 1006);
                                        lPages.Location = new System.Drawing.Point(358, 1068);
                                        txtPages.Location = new System.Drawing.Point(528, 1070);
                                    }
                                    else if (dpiX == 288)
                                    {
                                        lColor.Location = new System.Drawing.Point(430, 1212);
                                        cbColor.Location = new System.Drawing.Point(636, 1207);
                                        lPages.Location = new System.Drawing.Point(430, 1282);
                                        txtPages.Location = new System.Drawing.Point(634, 1284);
                                    }
                                    else if (dpiX == 336)
                                    {
                                        lColor.Location = new System.Drawing.Point(501, 1414);
                                        cbColor.Location = new System.Drawing.Point(742, 1408);
                                        lPages.Location = new System.Drawing.Point(501, 1495);
                                        txtPages.Location = new System.Drawing.Point(739, 1498);
                                    }
                                    else if (dpiX == 384)
                                    {
                                        lColor.Location = new System.Drawing.Point(573, 1616);
                                        cbColor.Location = new System.Drawing.Point(848, 1610);
                                        lPages.Location = new System.Drawing.Point(573, 1709);
                                        txtPages.Location = new System.Drawing.Point(845, 1712);
                                    }
                                    else if (dpiX == 432)
                                    {
                                        lColor.Location = new System.Drawing.Point(644, 1818);
                                        cbColor.Location = new System.Drawing.Point(954, 1810);
                                        lPages.Location = new System.Drawing.Point(644, 1922);
                                        txtPages.Location = new System.Drawing.Point(950, 1926);
                                    }
                                    else if (dpiX == 480)
                                    {
                                        // At 480 DPI row two is at 427 * 5 ≈ 2136 and 428 * 5 =
                                        // 2140.
                                        lColor.Location = new System.Drawing.Point(716, 2020);
                                        cbColor.Location = new System.Drawing.Point(1060, 2011);
                                        lPages.Location = new System.Drawing.Point(716, 2136);
                                        txtPages.Location = new System.Drawing.Point(1056, 2140);
                                    }
                                }

                                // Color and duplex: color fills row one and duplex drops to row
                                // two, because pages and copies are both off.
                                if (showColorOption == true && showCopiesOption == false && showPageRangeOption == false && showDuplexOption == true)
                                {
                                    // The same two-row coordinates as the color and pages block,
                                    // with the duplex controls taking the second slot.
                                    if (dpiX == 120)
                                    {
                                        lColor.Location = new System.Drawing.Point(179, 505);
                                        cbColor.Location = new System.Drawing.Point(265, 503);
                                        lDuplex.Location = new System.Drawing.Point(179, 534);
                                        cbxDuplex.Location = new System.Drawing.Point(264, 535);
                                    }
                                    else if (dpiX == 96)
                                    {
                                        // At 96 DPI the duplex label goes to (143, 427) and the
                                        // checkbox to (211, 428), the baseline row-two slot.
                                        lColor.Location = new System.Drawing.Point(143, 404);
                                        cbColor.Location = new System.Drawing.Point(212, 402);
                                        lDuplex.Location = new System.Drawing.Point(143, 427);
                                        cbxDuplex.Location = new System.Drawing.Point(211, 428);
                                    }
                                    else if (dpiX == 106)
                                    {
                                        lColor.Location = new System.Drawing.Point(158, 446);
                                        cbColor.Location = new System.Drawing.Point(234, 444);
                                        lDuplex.Location = new System.Drawing.Point(158, 472);
                                        cbxDuplex.Location = new System.Drawing.Point(233, 473);
                                    }
                                    else if (dpiX == 144)
                                    {
                                        lColor.Location = new System.Drawing.Point(215, 606);
                                        cbColor.Location = new System.Drawing.Point(318, 604);
                                        lDuplex.Location = new System.Drawing.Point(215, 641);
                                        cbxDuplex.Location = new System.Drawing.Point(317, 642);
                                    }
                                    else if (dpiX == 168)
                                    {
                                        lColor.Location = new System.Drawing.Point(251, 707);
                                        cbColor.Location = new System.Drawing.Point(371, 704);
                                        lDuplex.Location = new System.Drawing.Point(251, 748);
                                        cbxDuplex.Location = new System.Drawing.Point(370, 749);
                                    }
                                    else if (dpiX == 192)
                                    {
                                        lColor.Location = new System.Drawing.Point(286, 808);
                                        cbColor.Location = new System.Drawing.Point(424, 805);
                                        lDuplex.Location = new System.Drawing.Point(286, 854);
                                        cbxDuplex.Location = new System.Drawing.Point(422, 856);
                                    }
                                    else if (dpiX == 216)
                                    {
                                        lColor.Location = new System.Drawing.Point(322, 909);
                                        cbColor.Location = new System.Drawing.Point(477, 905);
                                        lDuplex.Location = new System.Drawing.Point(322, 961);
                                        cbxDuplex.Location = new System.Drawing.Point(475, 963);
                                    }
                                    else if (dpiX == 240)
                                    {
                                        lColor.Location = new System.Drawing.Point(358, 1010);
                                        cbColor.Location = new System.Drawing.Point(530, 1006);
                                        lDuplex.Location = new System.Drawing.Point(358, 1068);
                                        cbxDuplex.Location = new System.Drawing.Point(528, 1070);
                                    }
                                    else if (dpiX == 288)
                                    {
                                        lColor.Location = new System.Drawing.Point(430, 1212);
                                        cbColor.Location = new System.Drawing.Point(636, 1207);
                                        lDuplex.Location = new System.Drawing.Point(430, 1282);
                                        cbxDuplex.Location = new System.Drawing.Point(634, 1284);
                                    }
                                    else if (dpiX == 336)
                                    {
                                        lColor.Location = new System.Drawing.Point(501, 1414);
                                        cbColor.Location = new System.Drawing.Point(742, 1408);
                                        lDuplex.Location = new System.Drawing.Point(501, 1495);
                                        cbxDuplex.Location = new System.Drawing.Point(739, 1498);
                                    }
                                    else if (dpiX == 384)
                                    {
                                        lColor.Location = new System.Drawing.Point(573, 1616);
                                        cbColor.Location = new System.Drawing.Point(848, 1610);
                                        lDuplex.Location = new System.Drawing.Point(573, 1709);
                                        cbxDuplex.Location = new System.Drawing.Point(845, 1712);
                                    }
                                    else if (dpiX == 432)
                                    {
                                        lColor.Location = new System.Drawing.Point(644, 1818);
                                        cbColor.Location = new System.Drawing.Point(954, 1810);
                                        lDuplex.Location = new System.Drawing.Point(644, 1922);
                                        cbxDuplex.Location = new System.Drawing.Point(950, 1926);
                                    }
                                    else if (dpiX == 480)
                                    {
                                        lColor.Location = new System.Drawing.Point(716, 2020);
                                        cbColor.Location = new System.Drawing.Point(1060, 2011);
                                        lDuplex.Location = new System.Drawing.Point(716, 2136);
                                        cbxDuplex.Location = new System.Drawing.Point(1056, 2140);
                                    }
                                }

                                // Copies and pages: copies is first in the fixed order, so it
                                // takes row one and pages takes row two.
                                if (showColorOption == false && showCopiesOption == true && showPageRangeOption == true && showDuplexOption == false)
                                {
                                    if (dpiX == 120)
                                    {
                                        // Copies in row one and pages in row two, using the
                                        // 120-DPI coordinates shared by every two-row layout.
                                        lCopies.Location = new System.Drawing.Point(179, 505);
                                        txtCopies.Location = new System.Drawing.Point(265, 503);
                                        lPages.Location = new System.Drawing.Point(179, 534);
                                        txtPages.Location = new System.Drawing.Point(264, 535);
                                    }
                                    else if (dpiX == 96)
                                    {
                                        // Copies in row one and pages in row two, using the 96-DPI
                                        // baseline slots.
                                        lCopies.Location = new System.Drawing.Point(143, 404);
                                        txtCopies.Location = new System.Drawing.Point(212, 402);
                                        lPages.Location = new System.Drawing.Point(143, 427);
                                        txtPages.Location = new System.Drawing.Point(211, 428);
                                    }
                                    else if (dpiX == 106)
                                    {
                                        lCopies.Location = new System.Drawing.Point(158, 446);
                                        txtCopies.Location = new System.Drawing.Point(234, 444);
                                        lPages.Location = new System.Drawing.Point(158, 472);
                                        txtPages.Location = new System.Drawing.Point(233, 473);
                                    }
                                    else if (dpiX == 144)
                                    {
                                        lCopies.Location = new System.Drawing.Point(215, 606);
                                        txtCopies.Location = new System.Drawing.Point(318, 604);
                                        lPages.Location = new System.Drawing.Point(215, 641);
                                        txtPages.Location = new System.Drawing.Point(317, 642);
                                    }
                                    else if (dpiX == 168)
                                    {
                                        lCopies.Location = new System.Drawing.Point(251, 707);
                                        txtCopies.Location = new System.Drawing.Point(371, 704);
                                        lPages.Location = new System.Drawing.Point(251, 748);
                                        txtPages.Location = new System.Drawing.Point(370, 749);
                                    }
                                    else if (dpiX == 192)
                                    {
                                        lCopies.Location = new System.Drawing.Point(286, 808);
                                        txtCopies.Location = new System.Drawing.Point(424, 805);
                                        lPages.Location = new System.Drawing.Point(286, 854);
                                        txtPages.Location = new System.Drawing.Point(422, 856);
                                    }
                                    else if (dpiX == 216)
                                    {
                                        lCopies.Location = new System.Drawing.Point(322, 909);
                                        txtCopies.Location = new System.Drawing.Point(477, 905);
                                        lPages.Location = new System.Drawing.Point(322, 961);
                                        txtPages.Location = new System.Drawing.Point(475, 963);
                                    }
                                    else if (dpiX == 240)
                                    {
                                        lCopies.Location = new System.Drawing.Point(358, 1010);
                                        txtCopies.Location = new System.Drawing.Point(530, 1006);
                                        lPages.Location = new System.Drawing.Point(358, 1068);
                                        txtPages.Location = new System.Drawing.Point(528, 1070);
                                    }
                                    else if (dpiX == 288)
                                    {
                                        lCopies.Location = new System.Drawing.Point(430, 1212);
                                        txtCopies.Location = new System.Drawing.Point(636, 1207);
                                        lPages.Location = new System.Drawing.Point(430, 1282);
                                        txtPages.Location = new System.Drawing.Point(634, 1284);
                                    }
                                    else if (dpiX == 336)
                                    {
                                        lCopies.Location = new System.Drawing.Point(501, 1414);
                                        txtCopies.Location = new System.Drawing.Point(742, 1408);
                                        lPages.Location = new System.Drawing.Point(501, 1495);
                                        txtPages.Location = new System.Drawing.Point(739, 1498);
                                    }
                                    else if (dpiX == 384)
                                    {
                                        lCopies.Location = new System.Drawing.Point(573, 1616);
                                        txtCopies.Location = new System.Drawing.Point(848, 1610);
                                        lPages.Location = new System.Drawing.Point(573, 1709);
                                        txtPages.Location = new System.Drawing.Point(845, 1712);
                                    }
                                    else if (dpiX == 432)
                                    {
                                        lCopies.Location = new System.Drawing.Point(644, 1818);
                                        txtCopies.Location = new System.Drawing.Point(954, 1810);
                                        lPages.Location = new System.Drawing.Point(644, 1922);
                                        txtPages.Location = new System.Drawing.Point(950, 1926);
                                    }
                                    else if (dpiX == 480)
                                    {
                                        lCopies.Location = new System.Drawing.Point(716, 2020);
                                        txtCopies.Location = new System.Drawing.Point(1060, 2011);
                                        lPages.Location = new System.Drawing.Point(716, 2136);
                                        txtPages.Location = new System.Drawing.Point(1056, 2140);
                                    }
                                }

                                // Copies and duplex: copies fills row one and duplex fills row
                                // two.
                                if (showColorOption == false && showCopiesOption == true && showPageRangeOption == false && showDuplexOption == true)
                                {
                                    if (dpiX == 120)
                                    {
                                        // The two-row 120-DPI slots, with copies on top and duplex
                                        // below.
                                        lCopies.Location = new System.Drawing.Point(179, 505);
                                        txtCopies.Location = new System.Drawing.Point(265, 503);
                                        lDuplex.Location = new System.Drawing.Point(179, 534);
                                        cbxDuplex.Location = new System.Drawing.Point(264, 535);
                                    }
                                    else if (dpiX == 96)
                                    {
                                        // The two-row 96-DPI baseline slots, with copies on top
                                        // and duplex below.
                                        lCopies.Location = new System.Drawing.Point(143, 404);
                                        txtCopies.Location = new System.Drawing.Point(212, 402);
                                        lDuplex.Location = new System.Drawing.Point(143, 427);
                                        cbxDuplex.Location = new System.Drawing.Point(211, 428);
                                    }
                                    else if (dpiX == 106)
                                    {
                                        lCopies.Location = new System.Drawing.Point(158, 446);
                                        txtCopies.Location = new System.Drawing.Point(234, 444);
                                        lDuplex.Location = new System.Drawing.Point(158, 472);
                                        cbxDuplex.Location = new System.Drawing.Point(233, 473);
                                    }
                                    else if (dpiX == 144)
                                    {
                                        lCopies.Location = new System.Drawing.Point(215, 606);
                                        txtCopies.Location = new System.Drawing.Point(318, 604);
                                        lDuplex.Location = new System.Drawing.Point(215, 641);
                                        cbxDuplex.Location = new System.Drawing.Point(317, 642);
                                    }
                                    else if (dpiX == 168)
                                    {
                                        lCopies.Location = new System.Drawing.Point(251, 707);
                                        txtCopies.Location = new System.Drawing.Point(371, 704);
                                        lDuplex.Location = new System.Drawing.Point(251, 748);
                                        cbxDuplex.Location = new System.Drawing.Point(370, 749);
                                    }
                                    else if (dpiX == 192)
                                    {
                                        lCopies.Location = new System.Drawing.Point(286, 808);
                                        txtCopies.Location = new System.Drawing.Point(424, 805);
                                        lDuplex.Location = new System.Drawing.Point(286, 854);
                                        cbxDuplex.Location = new System.Drawing.Point(422, 856);
                                    }
                                    else if (dpiX == 216)
                                    {
                                        lCopies.Location = new System.Drawing.Point(322, 909);
                                        txtCopies.Location = new System.Drawing.Point(477, 905);
                                        lDuplex.Location = new System.Drawing.Point(322, 961);
                                        cbxDuplex.Location = new System.Drawing.Point(475, 963);
                                    }
                                    else if (dpiX == 240)
                                    {
                                        lCopies.Location = new System.Drawing.Point(358, 1010);
                                        txtCopies.Location = new System.Drawing.Point(530, 1006);
                                        lDuplex.Location = new System.Drawing.Point(358, 1068);
                                        cbxDuplex.Location = new System.Drawing.Point(528, 1070);
                                    }
                                    else if (dpiX == 288)
                                    {
                                        lCopies.Location = new System.Drawing.Point(430, 1212);
                                        txtCopies.Location = new System.Drawing.Point(636, 1207);
                                        lDuplex.Location = new System.Drawing.Point(430, 1282);
                                        cbxDuplex.Location = new System.Drawing.Point(634, 1284);
                                    }
                                    else if (dpiX == 336)
                                    {
                                        lCopies.Location = new System.Drawing.Point(501, 1414);
                                        txtCopies.Location = new System.Drawing.Point(742, 1408);
                                        lDuplex.Location = new System.Drawing.Point(501, 1495);
                                        cbxDuplex.Location = new System.Drawing.Point(739, 1498);
                                    }
                                    else if (dpiX == 384)
                                    {
                                        lCopies.Location = new System.Drawing.Point(573, 1616);
                                        txtCopies.Location = new System.Drawing.Point(848, 1610);
                                        lDuplex.Location = new System.Drawing.Point(573, 1709);
                                        cbxDuplex.Location = new System.Drawing.Point(845, 1712);
                                    }
                                    else if (dpiX == 432)
                                    {
                                        lCopies.Location = new System.Drawing.Point(644, 1818);
                                        txtCopies.Location = new System.Drawing.Point(954, 1810);
                                        lDuplex.Location = new System.Drawing.Point(644, 1922);
                                        cbxDuplex.Location = new System.Drawing.Point(950, 1926);
                                    }
                                    else if (dpiX == 480)
                                    {
                                        lCopies.Location = new System.Drawing.Point(716, 2020);
                                        txtCopies.Location = new System.Drawing.Point(1060, 2011);
                                        lDuplex.Location = new System.Drawing.Point(716, 2136);
                                        cbxDuplex.Location = new System.Drawing.Point(1056, 2140);
                                    }
                                }

                                // Color and copies: even though color is checked first in the
                                // flags, copies is placed above color, which follows the fixed
                                // copies-then-color order.
                                if (showColorOption == true && showCopiesOption == true && showPageRangeOption == false && showDuplexOption == false)
                                {
                                    if (dpiX == 120)
                                    {
                                        // The copies text box takes row one at (265, 503), and the
                                        // color combo box drops to row two at (264, 535).
                                        lCopies.Location = new System.Drawing.Point(179, 505);
                                        txtCopies.Location = new System.Drawing.Point(265, 503);
                                        lColor.Location = new System.Drawing.Point(179, 534);
                                        cbColor.Location = new System.Drawing.Point(264, 535);
                                    }
                                    else if (dpiX == 96)
                                    {
                                        // At 96 DPI copies sits at y 404 and color at y 427, so
                                        // color is the second row here rather than the first.
                                        lCopies.Location = new System.Drawing.Point(143, 404);
                                        txtCopies.Location = new System.Drawing.Point(212, 402);
                                        lColor.Location = new System.Drawing.Point(143, 427);
                                        cbColor.Location = new System.Drawing.Point(211, 428);
                                    }
                                    else if (dpiX == 106)
                                    {
                                        lCopies.Location = new System.Drawing.Point(158, 446);
                                        txtCopies.Location = new System.Drawing.Point(234, 444);
                                        lColor.Location = new System.Drawing.Point(158, 472);
                                        cbColor.Location = new System.Drawing.Point(233, 473);
                                    }
                                    else if (dpiX == 144)
                                    {
                                        lCopies.Location = new System.Drawing.Point(215, 606);
                                        txtCopies.Location = new System.Drawing.Point(318, 604);
                                        lColor.Location = new System.Drawing.Point(215, 641);
                                        cbColor.Location = new System.Drawing.Point(317, 642);
                                    }
                                    else if (dpiX == 168)
                                    {
                                        lCopies.Location = new System.Drawing.Point(251, 707);
                                        txtCopies.Location = new System.Drawing.Point(371, 704);
                                        lColor.Location = new System.Drawing.Point(251, 748);
                                        cbColor.Location = new System.Drawing.Point(370, 749);
                                    }
                                    else if (dpiX == 192)
                                    {
                                        lCopies.Location = new System.Drawing.Point(286, 808);
                                        txtCopies.Location = new System.Drawing.Point(424, 805);
                                        lColor.Location = new System.Drawing.Point(286, 854);
                                        cbColor.Location = new System.Drawing.Point(422, 856);
                                    }
                                    else if (dpiX == 216)
                                    {
                                        lCopies.Location = new System.Drawing.Point(322, 909);
                                        txtCopies.Location = new System.Drawing.Point(477, 905);
                                        lColor.Location = new System.Drawing.Point(322, 961);
                                        cbColor.Location = new System.Drawing.Point(475, 963);
                                    }
                                    else if (dpiX == 240)
                                    {
                                        lCopies.Location = new System.Drawing.Point(358, 1010);
                                        txtCopies.Location = new System.Drawing.Point(530, 1006);
                                        lColor.Location = new System.Drawing.Point(358, 1068);
                                        cbColor.Location = new System.Drawing.Point(528, 1070);
                                    }
                                    else if (dpiX == 288)
                                    {
                                        lCopies.Location = new System.Drawing.Point(430, 1212);
                                        txtCopies.Location = new System.Drawing.Point(636, 1207);
                                        lColor.Location = new System.Drawing.Point(430, 1282);
                                        cbColor.Location = new System.Drawing.Point(634, 1284);
                                    }
                                    else if (dpiX == 336)
                                    {
                                        lCopies.Location = new System.Drawing.Point(501, 1414);
                                        txtCopies.Location = new System.Drawing.Point(742, 1408);
                                        lColor.Location = new System.Drawing.Point(501, 1495);
                                        cbColor.Location = new System.Drawing.Point(739, 1498);
                                    }
                                    else if (dpiX == 384)
                                    {
                                        lCopies.Location = new System.Drawing.Point(573, 1616);
                                        txtCopies.Location = new System.Drawing.Point(848, 1610);
                                        lColor.Location = new System.Drawing.Point(573, 1709);
                                        cbColor.Location = new System.Drawing.Point(845, 1712);
                                    }
                                    else if (dpiX == 432)
                                    {
                                        lCopies.Location = new System.Drawing.Point(644, 1818);
                                        txtCopies.Location = new System.Drawing.Point(954, 1810);
                                        lColor.Location = new System.Drawing.Point(644, 1922);
                                        cbColor.Location = new System.Drawing.Point(950, 1926);
                                    }
                                    else if (dpiX == 480)
                                    {
                                        lCopies.Location = new System.Drawing.Point(716, 2020);
                                        txtCopies.Location = new System.Drawing.Point(1060, 2011);
                                        lColor.Location = new System.Drawing.Point(716, 2136);
                                        cbColor.Location = new System.Drawing.Point(1056, 2140);
                                    }
                                }

                                // Pages and duplex: with copies and color off, pages moves up into
                                // row one and duplex takes row two.
                                if (showColorOption == false && showCopiesOption == false && showPageRangeOption == true && showDuplexOption == true)
                                {
                                    if (dpiX == 120)
                                    {
                                        // At 120 DPI the page range box moves up to the row-one
                                        // slot at (265, 503), and the duplex checkbox takes row
                                        // two.
                                        lPages.Location = new System.Drawing.Point(179, 505);
                                        txtPages.Location = new System.Drawing.Point(265, 503);
                                        lDuplex.Location = new System.Drawing.Point(179, 534);
                                        cbxDuplex.Location = new System.Drawing.Point(264, 535);
                                    }
                                    else if (dpiX == 96)
                                    {
                                        // At 96 DPI the page range label goes to (143, 404), the
                                        // top row, rather than the y 427 it gets when color is
                                        // also shown.
                                        lPages.Location = new System.Drawing.Point(143, 404);
                                        txtPages.Location = new System.Drawing.Point(212, 402);
                                        lDuplex.Location = new System.Drawing.Point(143, 427);
                                        cbxDuplex.Location = new System.Drawing.Point(211, 428);
                                    }
                                    else if (dpiX == 106)
                                    {
                                        lPages.Location = new System.Drawing.Point(158, 446);
                                        txtPages.Location = new System.Drawing.Point(234, 444);
                                        lDuplex.Location = new System.Drawing.Point(158, 472);
                                        cbxDuplex.Location = new System.Drawing.Point(233, 473);
                                    }
                                    else if (dpiX == 144)
                                    {
                                        lPages.Location = new System.Drawing.Point(215, 606);
                                        txtPages.Location = new System.Drawing.Point(318, 604);
                                        lDuplex.Location = new System.Drawing.Point(215, 641);
                                        cbxDuplex.Location = new System.Drawing.Point(317, 642);
                                    }
                                    else if (dpiX == 168)
                                    {
                                        lPages.Location = new System.Drawing.Point(251, 707);
                                        txtPages.Location = new System.Drawing.Point(371, 704);
                                        lDuplex.Location = new System.Drawing.Point(251, 748);
                                        cbxDuplex.Location = new System.Drawing.Point(370, 749);
                                    }
                                    else if (dpiX == 192)
                                    {
                                        lPages.Location = new System.Drawing.Point(286, 808);
                                        txtPages.Location = new System.Drawing.Point(424, 805);
                                        lDuplex.Location = new System.Drawing.Point(286, 854);
                                        cbxDuplex.Location = new System.Drawing.Point(422, 856);
                                    }
                                    else if (dpiX == 216)
                                    {
                                        lPages.Location = new System.Drawing.Point(322, 909);
                                        txtPages.Location = new System.Drawing.Point(477, 905);
                                        lDuplex.Location = new System.Drawing.Point(322, 961);
                                        cbxDuplex.Location = new System.Drawing.Point(475, 963);
                                    }
                                    else if (dpiX == 240)
                                    {
                                        lPages.Location = new System.Drawing.Point(358, 1010);
                                        txtPages.Location = new System.Drawing.Point(530, 1006);
                                        lDuplex.Location = new System.Drawing.Point(358, 1068);
                                        cbxDuplex.Location = new System.Drawing.Point(528, 1070);
                                    }
                                    else if (dpiX == 288)
                                    {
                                        lPages.Location = new System.Drawing.Point(430, 1212);
                                        txtPages.Location = new System.Drawing.Point(636, 1207);
                                        lDuplex.Location = new System.Drawing.Point(430, 1282);
                                        cbxDuplex.Location = new System.Drawing.Point(634, 1284);
                                    }
                                    else if (dpiX == 336)
                                    {
                                        lPages.Location = new System.Drawing.Point(501, 1414);
                                        txtPages.Location = new System.Drawing.Point(742, 1408);
                                        lDuplex.Location = new System.Drawing.Point(501, 1495);
                                        cbxDuplex.Location = new System.Drawing.Point(739, 1498);
                                    }
                                    else if (dpiX == 384)
                                    {
                                        lPages.Location = new System.Drawing.Point(573, 1616);
                                        txtPages.Location = new System.Drawing.Point(848, 1610);
                                        lDuplex.Location = new System.Drawing.Point(573, 1709);
                                        cbxDuplex.Location = new System.Drawing.Point(845, 1712);
                                    }
                                    else if (dpiX == 432)
                                    {
                                        lPages.Location = new System.Drawing.Point(644, 1818);
                                        txtPages.Location = new System.Drawing.Point(954, 1810);
                                        lDuplex.Location = new System.Drawing.Point(644, 1922);
                                        cbxDuplex.Location = new System.Drawing.Point(950, 1926);
                                    }
                                    else if (dpiX == 480)
                                    {
                                        lPages.Location = new System.Drawing.Point(716, 2020);
                                        txtPages.Location = new System.Drawing.Point(1060, 2011);
                                        lDuplex.Location = new System.Drawing.Point(716, 2136);
                                        cbxDuplex.Location = new System.Drawing.Point(1056, 2140);
                                    }
                                }

                                // Three rows: copies, color, duplex. Duplex fills the third slot
                                // because pages is off.
                                if (showColorOption == true && showCopiesOption == true && showPageRangeOption == false && showDuplexOption == true)
                                {
                                    // Row three at 120 DPI: 452 * 1.25 = 565 for the label and 455
                                    // * 1.25 ≈ 569 for the checkbox.
                                    if (dpiX == 120)
                                    {
                                        lCopies.Location = new System.Drawing.Point(179, 505);
                                        txtCopies.Location = new System.Drawing.Point(265, 503);
                                        lColor.Location = new System.Drawing.Point(179, 534);
                                        cbColor.Location = new System.Drawing.Point(264, 535);
                                        lDuplex.Location = new System.Drawing.Point(179, 565);
                                        cbxDuplex.Location = new System.Drawing.Point(264, 569);
                                    }
                                    else if (dpiX == 96)
                                    {
                                        // At 96 DPI row three is at y 452 for the label, 25 pixels
                                        // below row two, and y 455 for the input. The gaps between
                                        // rows are not uniform: 23 pixels, then 25.
                                        lCopies.Location = new System.Drawing.Point(143, 404);
                                        txtCopies.Location = new System.Drawing.Point(212, 402);
                                        lColor.Location = new System.Drawing.Point(143, 427);
                                        cbColor.Location = new System.Drawing.Point(211, 428);
                                        lDuplex.Location = new System.Drawing.Point(143, 452);
                                        cbxDuplex.Location = new System.Drawing.Point(211, 455);
                                    }
                                    else if (dpiX == 106)
                                    {
                                        lCopies.Location = new System.Drawing.Point(158, 446);
                                        txtCopies.Location = new System.Drawing.Point(234, 444);
                                        lColor.Location = new System.Drawing.Point(158, 472);
                                        cbColor.Location = new System.Drawing.Point(233, 473);
                                        lDuplex.Location = new System.Drawing.Point(158, 499);
                                        cbxDuplex.Location = new System.Drawing.Point(233, 503);
                                    }
                                    else if (dpiX == 144)
                                    {
                                        // At 144 DPI row three is at 452 * 1.5 = 678 and 455 * 1.5
                                        // ≈ 683.
                                        lCopies.Location = new System.Drawing.Point(215, 606);
                                        txtCopies.Location = new System.Drawing.Point(318, 604);
                                        lColor.Location = new System.Drawing.Point(215, 641);
                                        cbColor.Location = new System.Drawing.Point(317, 642);
                                        lDuplex.Location = new System.Drawing.Point(215, 678);
                                        cbxDuplex.Location = new System.Drawing.Point(317, 683);
                                    }
                                    else if (dpiX == 168)
                                    {
                                        lCopies.Location = new System.Drawing.Point(251, 707);
                                        txtCopies.Location = new System.Drawing.Point(371, 704);
                                        lColor.Location = new System.Drawing.Point(251, 748);
                                        cbColor.Location = new System.Drawing.Point(370, 749);
                                        lDuplex.Location = new System.Drawing.Point(251, 791);
                                        cbxDuplex.Location = new System.Drawing.Point(370, 797);
                                    }
                                    else if (dpiX == 192)
                                    {
                                        // At 192 DPI row three is double the baseline: 452 * 2 =
                                        // 904 and 455 * 2 = 910.
                                        lCopies.Location = new System.Drawing.Point(286, 808);
                                        txtCopies.Location = new System.Drawing.Point(424, 805);
                                        lColor.Location = new System.Drawing.Point(286, 854);
                                        cbColor.Location = new System.Drawing.Point(422, 856);
                                        lDuplex.Location = new System.Drawing.Point(286, 904);
                                        cbxDuplex.Location = new System.Drawing.Point(422, 910);
                                    }
                                    else if (dpiX == 216)
                                    {
                                        lCopies.Location = new System.Drawing.Point(322, 909);
                                        txtCopies.Location = new System.Drawing.Point(477, 905);
                                        lColor.Location = new System.Drawing.Point(322, 961);
                                        cbColor.Location = new System.Drawing.Point(475, 963);
                                        lDuplex.Location = new System.Drawing.Point(322, 1017);
                                        cbxDuplex.Location = new System.Drawing.Point(475, 1024);
                                    }
                                    else if (dpiX == 240)
                                    {
                                        lCopies.Location = new System.Drawing.Point(358, 1010);
                                        txtCopies.Location = new System.Drawing.Point(530, 1006);
                                        lColor.Location = new System.Drawing.Point(358, 1068);
                                        cbColor.Location = new System.Drawing.Point(528, 1070);
                                        lDuplex.Location = new System.Drawing.Point(358, 1130);
                                        cbxDuplex.Location = new System.Drawing.Point(528, 1138);
                                    }
                                    else if (dpiX == 288)
                                    {
                                        // At 288 DPI row three is triple the baseline: 452 * 3 =
                                        // 1356 and 455 * 3 = 1365, close to the 1366 used.
                                        lCopies.Location = new System.Drawing.Point(430, 1212);
                                        txtCopies.Location = new System.Drawing.Point(636, 1207);
                                        lColor.Location = new System.Drawing.Point(430, 1282);
                                        cbColor.Location = new System.Drawing.Point(634, 1284);
                                        lDuplex.Location = new System.Drawing.Point(430, 1356);
                                        cbxDuplex.Location = new System.Drawing.Point(634, 1366);
                                    }
                                    else if (dpiX == 336)
                                    {
                                        lCopies.Location = new System.Drawing.Point(501, 1414);
                                        txtCopies.Location = new System.Drawing.Point(742, 1408);
                                        lColor.Location = new System.Drawing.Point(501, 1495);
                                        cbColor.Location = new System.Drawing.Point(739, 1498);
                                        lDuplex.Location = new System.Drawing.Point(501, 1582);
                                        cbxDuplex.Location = new System.Drawing.Point(739, 1593);
                                    }
                                    else if (dpiX == 384)
                                    {
                                        lCopies.Location = new System.Drawing.Point(573, 1616);
                                        txtCopies.Location = new System.Drawing.Point(848, 1610);
                                        lColor.Location = new System.Drawing.Point(573, 1709);
                                        cbColor.Location = new System.Drawing.Point(845, 1712);
                                        lDuplex.Location = new System.Drawing.Point(573, 1808);
                                        cbxDuplex.Location = new System.Drawing.Point(845, 1821);
                                    }
                                    else if (dpiX == 432)
                                    {
                                        lCopies.Location = new System.Drawing.Point(644, 1818);
                                        txtCopies.Location = new System.Drawing.Point(954, 1810);
                                        lColor.Location = new System.Drawing.Point(644, 1922);
                                        cbColor.Location = new System.Drawing.Point(950, 1926);
                                        lDuplex.Location = new System.Drawing.Point(644, 2034);
                                        cbxDuplex.Location = new System.Drawing.Point(950, 2048);
                                    }
                                    else if (dpiX == 480)
                                    {
                                        // At 480 DPI row three is at 452 * 5 = 2260 and 455 * 5 =
                                        // 2275, close to the 2276 used.
                                        lCopies.Location = new System.Drawing.Point(716, 2020);
                                        txtCopies.Location = new System.Drawing.Point(1060, 2011);
                                        lColor.Location = new System.Drawing.Point(716, 2136);
                                        cbColor.Location = new System.Drawing.Point(1056, 2140);
                                        lDuplex.Location = new System.Drawing.Point(716, 2260);
                                        cbxDuplex.Location = new System.Drawing.Point(1056, 2276);
                                    }
                                }

                                // Three rows: color, pages, duplex. With copies off, color moves
                                // up to row one and the rest follow in order.
                                if (showColorOption == true && showCopiesOption == false && showPageRangeOption == true && showDuplexOption == true)
                                {
                                    if (dpiX == 120)
                                    {
                                        // Color takes the row-one slot at 120 DPI, pages row two
                                        // and duplex row three, using the same coordinates as the
                                        // other three-row blocks.
                                        lColor.Location = new System.Drawing.Point(179, 505);
                                        cbColor.Location = new System.Drawing.Point(265, 503);
                                        lPages.Location = new System.Drawing.Point(179, 534);
                                        txtPages.Location = new System.Drawing.Point(264, 535);
                                        lDuplex.Location = new System.Drawing.Point(179, 565);
                                        cbxDuplex.Location = new System.Drawing.Point(264, 569);
                                    }
                                    else if (dpiX == 96)
                                    {
                                        // At 96 DPI color sits at y 404, pages at y 427 and duplex
                                        // at y 452.
                                        lColor.Location = new System.Drawing.Point(143, 404);
                                        cbColor.Location = new System.Drawing.Point(212, 402);
                                        lPages.Location = new System.Drawing.Point(143, 427);
                                        txtPages.Location = new System.Drawing.Point(211, 428);
                                        lDuplex.Location = new System.Drawing.Point(143, 452);
                                        cbxDuplex.Location = new System.Drawing.Point(211, 455);
                                    }
                                    else if (dpiX == 106)
                                    {
                                        lColor.Location = new System.Drawing.Point(158, 446);
                                        cbColor.Location = new System.Drawing.Point(234, 444);
                                        lPages.Location = new System.Drawing.Point(158, 472);
                                        txtPages.Location = new System.Drawing.Point(233, 473);
                                        lDuplex.Location = new System.Drawing.Point(158, 499);
                                        cbxDuplex.Location = new System.Drawing.Point(233, 503);
                                    }
                                    else if (dpiX == 144)
                                    {
                                        lColor.Location = new System.Drawing.Point(215, 606);
                                        cbColor.Location = new System.Drawing.Point(318, 604);
                                        lPages.Location = new System.Drawing.Point(215, 641);
                                        txtPages.Location = new System.Drawing.Point(317, 642);
                                        lDuplex.Location = new System.Drawing.Point(215, 678);
                                        cbxDuplex.Location = new System.Drawing.Point(317, 683);
                                    }
                                    else if (dpiX == 168)
                                    {
                                        lColor.Location = new System.Drawing.Point(251, 707);
                                        cbColor.Location = new System.Drawing.Point(371, 704);
                                        lPages.Location = new System.Drawing.Point(251, 748);
                                        txtPages.Location = new System.Drawing.Point(370, 749);
                                        lDuplex.Location = new System.Drawing.Point(251, 791);
                                        cbxDuplex.Location = new System.Drawing.Point(370, 797);
                                    }
                                    else if (dpiX == 192)
                                    {
                                        lColor.Location = new System.Drawing.Point(286, 808);
                                        cbColor.Location = new System.Drawing.Point(424, 805);
                                        lPages.Location = new System.Drawing.Point(286, 854);
                                        txtPages.Location = new System.Drawing.Point(422, 856);
                                        lDuplex.Location = new System.Drawing.Point(286, 904);
                                        cbxDuplex.Location = new System.Drawing.Point(422, 910);
                                    }
                                    else if (dpiX == 216)
                                    {
                                        lColor.Location = new System.Drawing.Point(322, 909);
                                        cbColor.Location = new System.Drawing.Point(477, 905);
                                        lPages.Location = new System.Drawing.Point(322, 961);
                                        txtPages.Location = new System.Drawing.Point(475, 963);
                                        lDuplex.Location = new System.Drawing.Point(322, 1017);
                                        cbxDuplex.Location = new System.Drawing.Point(475, 1024);
                                    }
                                    else if (dpiX == 240)
                                    {
                                        lColor.Location = new System.Drawing.Point(358, 1010);
                                        cbColor.Location = new System.Drawing.Point(530, 1006);
                                        lPages.Location = new System.Drawing.Point(358, 1068);
                                        txtPages.Location = new System.Drawing.Point(528, 1070);
                                        lDuplex.Location = new System.Drawing.Point(358, 1130);
                                        cbxDuplex.Location = new System.Drawing.Point(528, 1138);
                                    }
                                    else if (dpiX == 288)
                                    {
                                        lColor.Location = new System.Drawing.Point(430, 1212);
                                        cbColor.Location = new System.Drawing.Point(636, 1207);
                                        lPages.Location = new System.Drawing.Point(430, 1282);
                                        txtPages.Location = new System.Drawing.Point(634, 1284);
                                        lDuplex.Location = new System.Drawing.Point(430, 1356);
                                        cbxDuplex.Location = new System.Drawing.Point(634, 1366);
                                    }
                                    else if (dpiX == 336)
                                    {
                                        lColor.Location = new System.Drawing.Point(501, 1414);
                                        cbColor.Location = new System.Drawing.Point(742, 1408);
                                        lPages.Location = new System.Drawing.Point(501, 1495);
                                        txtPages.Location = new System.Drawing.Point(739, 1498);
                                        lDuplex.Location = new System.Drawing.Point(501, 1582);
                                        cbxDuplex.Location = new System.Drawing.Point(739, 1593);
                                    }
                                    else if (dpiX == 384)
                                    {
                                        lColor.Location = new System.Drawing.Point(573, 1616);
                                        cbColor.Location = new System.Drawing.Point(848, 1610);
                                        lPages.Location = new System.Drawing.Point(573, 1709);
                                        txtPages.Location = new System.Drawing.Point(845, 1712);
                                        lDuplex.Location = new System.Drawing.Point(573, 1808);
                                        cbxDuplex.Location = new System.Drawing.Point(845, 1821);
                                    }
                                    else if (dpiX == 432)
                                    {
                                        lColor.Location = new System.Drawing.Point(644, 1818);
                                        cbColor.Location = new System.Drawing.Point(954, 1810);
                                        lPages.Location = new System.Drawing.Point(644, 1922);
                                        txtPages.Location = new System.Drawing.Point(950, 1926);
                                        lDuplex.Location = new System.Drawing.Point(644, 2034);
                                        cbxDuplex.Location = new System.Drawing.Point(950, 2048);
                                    }
                                    else if (dpiX == 480)
                                    {
                                        lColor.Location = new System.Drawing.Point(716, 2020);
                                        cbColor.Location = new System.Drawing.Point(1060, 2011);
                                        lPages.Location = new System.Drawing.Point(716, 2136);
                                        txtPages.Location = new System.Drawing.Point(1056, 2140);
                                        lDuplex.Location = new System.Drawing.Point(716, 2260);
                                        cbxDuplex.Location = new System.Drawing.Point(1056, 2276);
                                    }
                                }

                                // Three rows: copies, color, pages. With duplex off, pages takes
                                // the third slot.
                                if (showColorOption == true && showCopiesOption == true && showPageRangeOption == true && showDuplexOption == false)
                                {
                                    if (dpiX == 120)
                                    {
                                        // Copies, color and pages fill rows one to three at 120
                                        // DPI, with pages in the row-three slot at y 565 / 569.
                                        lCopies.Location = new System.Drawing.Point(179, 505);
                                        txtCopies.Location = new System.Drawing.Point(265, 503);
                                        lColor.Location = new System.Drawing.Point(179, 534);
                                        cbColor.Location = new System.Drawing.Point(264, 535);
                                        lPages.Location = new System.Drawing.Point(179, 565);
                                        txtPages.Location = new System.Drawing.Point(264, 569);
                                    }
                                    else if (dpiX == 96)
                                    {
                                        // At 96 DPI pages ends up at y 452, one row lower than in
                                        // the two-row layouts where it appears.
                                        lCopies.Location = new System.Drawing.Point(143, 404);
                                        txtCopies.Location = new System.Drawing.Point(212, 402);
                                        lColor.Location = new System.Drawing.Point(143, 427);
                                        cbColor.Location = new System.Drawing.Point(211, 428);
                                        lPages.Location = new System.Drawing.Point(143, 452);
                                        txtPages.Location = new System.Drawing.Point(211, 455);
                                    }
                                    else if (dpiX == 106)
                                    {
                                        lCopies.Location = new System.Drawing.Point(158, 446);
                                        txtCopies.Location = new System.Drawing.Point(234, 444);
                                        lColor.Location = new System.Drawing.Point(158, 472);
                                        cbColor.Location = new System.Drawing.Point(233, 473);
                                        lPages.Location = new System.Drawing.Point(158, 499);
                                        txtPages.Location = new System.Drawing.Point(233, 503);
                                    }
                                    else if (dpiX == 144)
                                    {
                                        lCopies.Location = new System.Drawing.Point(215, 606);
                                        txtCopies.Location = new System.Drawing.Point(318, 604);
                                        lColor.Location = new System.Drawing.Point(215, 641);
                                        cbColor.Location = new System.Drawing.Point(317, 642);
                                        lPages.Location = new System.Drawing.Point(215, 678);
                                        txtPages.Location = new System.Drawing.Point(317, 683);
                                    }
                                    else if (dpiX == 168)
                                    {
                                        lCopies.Location = new System.Drawing.Point(251, 707);
                                        txtCopies.Location = new System.Drawing.Point(371, 704);
                                        lColor.Location = new System.Drawing.Point(251, 748);
                                        cbColor.Location = new System.Drawing.Point(370, 749);
                                        lPages.Location = new System.Drawing.Point(251, 791);
                                        txtPages.Location = new System.Drawing.Point(370, 797);
                                    }
                                    else if (dpiX == 192)
                                    {
                                        lCopies.Location = new System.Drawing.Point(286, 808);
                                        txtCopies.Location = new System.Drawing.Point(424, 805);
                                        lColor.Location = new System.Drawing.Point(286, 854);
                                        cbColor.Location = new System.Drawing.Point(422, 856);
                                        lPages.Location = new System.Drawing.Point(286, 904);
                                        txtPages.Location = new System.Drawing.Point(422, 910);
                                    }
                                    else if (dpiX == 216)
                                    {
                                        lCopies.Location = new System.Drawing.Point(322, 909);
                                        txtCopies.Location = new System.Drawing.Point(477, 905);
                                        lColor.Location = new System.Drawing.Point(322, 961);
                                        cbColor.Location = new System.Drawing.Point(475, 963);
                                        lPages.Location = new System.Drawing.Point(322, 1017);
                                        txtPages.Location = new System.Drawing.Point(475, 1024);
                                    }
                                    else if (dpiX == 240)
                                    {
                                        lCopies.Location = new System.Drawing.Point(358, 1010);
                                        txtCopies.Location = new System.Drawing.Point(530, 1006);
                                        lColor.Location = new System.Drawing.Point(358, 1068);
                                        cbColor.Location = new System.Drawing.Point(528, 1070);
                                        lPages.Location = new System.Drawing.Point(358, 1130);
                                        txtPages.Location = new System.Drawing.Point(528, 1138);
                                    }
                                    else if (dpiX == 288)
                                    {
                                        lCopies.Location = new System.Drawing.Point(430, 1212);
                                        txtCopies.Location = new System.Drawing.Point(636, 1207);
                                        lColor.Location = new System.Drawing.Point(430, 1282);
                                        cbColor.Location = new System.Drawing.Point(634, 1284);
                                        lPages.Location = new System.Drawing.Point(430, 1356);
                                        txtPages.Location = new System.Drawing.Point(634, 1366);
                                    }
                                    else if (dpiX == 336)
                                    {
                                        lCopies.Location = new System.Drawing.Point(501, 1414);
                                        txtCopies.Location = new System.Drawing.Point(742, 1408);
                                        lColor.Location = new System.Drawing.Point(501, 1495);
                                        cbColor.Location = new System.Drawing.Point(739, 1498);
                                        lPages.Location = new System.Drawing.Point(501, 1582);
                                        txtPages.Location = new System.Drawing.Point(739, 1593);
                                    }
                                    else if (dpiX == 384)
                                    {
                                        lCopies.Location = new System.Drawing.Point(573, 1616);
                                        txtCopies.Location = new System.Drawing.Point(848, 1610);
                                        lColor.Location = new System.Drawing.Point(573, 1709);
                                        cbColor.Location = new System.Drawing.Point(845, 1712);
                                        lPages.Location = new System.Drawing.Point(573, 1808);
                                        txtPages.Location = new System.Drawing.Point(845, 1821);
                                    }
                                    else if (dpiX == 432)
                                    {
                                        lCopies.Location = new System.Drawing.Point(644, 1818);
                                        txtCopies.Location = new System.Drawing.Point(954, 1810);
                                        lColor.Location = new System.Drawing.Point(644, 1922);
                                        cbColor.Location = new System.Drawing.Point(950, 1926);
                                        lPages.Location = new System.Drawing.Point(644, 2034);
                                        txtPages.Location = new System.Drawing.Point(950, 2048);
                                    }
                                    else if (dpiX == 480)
                                    {
                                        lCopies.Location = new System.Drawing.Point(716, 2020);
                                        txtCopies.Location = new System.Drawing.Point(1060, 2011);
                                        lColor.Location = new System.Drawing.Point(716, 2136);
                                        cbColor.Location = new System.Drawing.Point(1056, 2140);
                                        lPages.Location = new System.Drawing.Point(716, 2260);
                                        txtPages.Location = new System.Drawing.Point(1056, 2276);
                                    }
                                }

                                // Three rows: copies, pages, duplex. With color off, pages moves
                                // up to row two and duplex follows in row three.
                                if (showColorOption == false && showCopiesOption == true && showPageRangeOption == true && showDuplexOption == true)
                                {
                                    if (dpiX == 120)
                                    {
                                        // Pages takes the row-two slot here, and duplex takes row
                                        // three.
                                        lCopies.Location = new System.Drawing.Point(179, 505);
                                        txtCopies.Location = new System.Drawing.Point(265, 503);
                                        lPages.Location = new System.Drawing.Point(179, 534);
                                        txtPages.Location = new System.Drawing.Point(264, 535);
                                        lDuplex.Location = new System.Drawing.Point(179, 565);
                                        cbxDuplex.Location = new System.Drawing.Point(264, 569);
                                    }
                                    else if (dpiX == 96)
                                    {
                                        // At 96 DPI copies sits at y 404, pages at y 427 and
                                        // duplex at y 452.
                                        lCopies.Location = new System.Drawing.Point(143, 404);
                                        txtCopies.Location = new System.Drawing.Point(212, 402);
                                        lPages.Location = new System.Drawing.Point(143, 427);
                                        txtPages.Location = new System.Drawing.Point(211, 428);
                                        lDuplex.Location = new System.Drawing.Point(143, 452);
                                        cbxDuplex.Location = new System.Drawing.Point(211, 455);
                                    }
                                    else if (dpiX == 106)
                                    {
                                        lCopies.Location = new System.Drawing.Point(158, 446);
                                        txtCopies.Location = new System.Drawing.Point(234, 444);
                                        lPages.Location = new System.Drawing.Point(158, 472);
                                        txtPages.Location = new System.Drawing.Point(233, 473);
                                        lDuplex.Location = new System.Drawing.Point(158, 499);
                                        cbxDuplex.Location = new System.Drawing.Point(233, 503);
                                    }
                                    else if (dpiX == 144)
                                    {
                                        lCopies.Location = new System.Drawing.Point(215, 606);
                                        txtCopies.Location = new System.Drawing.Point(318, 604);
                                        lPages.Location = new System.Drawing.Point(215, 641);
                                        txtPages.Location = new System.Drawing.Point(317, 642);
                                        lDuplex.Location = new System.Drawing.Point(215, 678);
                                        cbxDuplex.Location = new System.Drawing.Point(317, 683);
                                    }
                                    else if (dpiX == 168)
                                    {
                                        lCopies.Location = new System.Drawing.Point(251, 707);
                                        txtCopies.Location = new System.Drawing.Point(371, 704);
                                        lPages.Location = new System.Drawing.Point(251, 748);
                                        txtPages.Location = new System.Drawing.Point(370, 749);
                                        lDuplex.Location = new System.Drawing.Point(251, 791);
                                        cbxDuplex.Location = new System.Drawing.Point(370, 797);
                                    }
                                    else if (dpiX == 192)
                                    {
                                        lCopies.Location = new System.Drawing.Point(286, 808);
                                        txtCopies.Location = new System.Drawing.Point(424, 805);
                                        lPages.Location = new System.Drawing.Point(286, 854);
                                        txtPages.Location = new System.Drawing.Point(422, 856);
                                        lDuplex.Location = new System.Drawing.Point(286, 904);
                                        cbxDuplex.Location = new System.Drawing.Point(422, 910);
                                    }
                                    else if (dpiX == 216)
                                    {
                                        lCopies.Location = new System.Drawing.Point(322, 909);
                                        txtCopies.Location = new System.Drawing.Point(477, 905);
                                        lPages.Location = new System.Drawing.Point(322, 961);
                                        txtPages.Location = new System.Drawing.Point(475, 963);
                                        lDuplex.Location = new System.Drawing.Point(322, 1017);
                                        cbxDuplex.Location = new System.Drawing.Point(475, 1024);
                                    }
                                    else if (dpiX == 240)
                                    {
                                        lCopies.Location = new System.Drawing.Point(358, 1010);
                                        txtCopies.Location = new System.Drawing.Point(530, 1006);
                                        lPages.Location = new System.Drawing.Point(358, 1068);
                                        txtPages.Location = new System.Drawing.Point(528, 1070);
                                        lDuplex.Location = new System.Drawing.Point(358, 1130);
                                        cbxDuplex.Location = new System.Drawing.Point(528, 1138);
                                    }
                                    else if (dpiX == 288)
                                    {
                                        lCopies.Location = new System.Drawing.Point(430, 1212);
                                        txtCopies.Location = new System.Drawing.Point(636, 1207);
                                        lPages.Location = new System.Drawing.Point(430, 1282);
                                        txtPages.Location = new System.Drawing.Point(634, 1284);
                                        lDuplex.Location = new System.Drawing.Point(430, 1356);
                                        cbxDuplex.Location = new System.Drawing.Point(634, 1366);
                                    }
                                    else if (dpiX == 336)
                                    {
                                        lCopies.Location = new System.Drawing.Point(501, 1414);
                                        txtCopies.Location = new System.Drawing.Point(742, 1408);
                                        lPages.Location = new System.Drawing.Point(501, 1495);
                                        txtPages.Location = new System.Drawing.Point(739, 1498);
                                        lDuplex.Location = new System.Drawing.Point(501, 1582);
                                        cbxDuplex.Location = new System.Drawing.Point(739, 1593);
                                    }
                                    else if (dpiX == 384)
                                    {
                                        lCopies.Location = new System.Drawing.Point(573, 1616);
                                        txtCopies.Location = new System.Drawing.Point(848, 1610);
                                        lPages.Location = new System.Drawing.Point(573, 1709);
                                        txtPages.Location = new System.Drawing.Point(845, 1712);
                                        lDuplex.Location = new System.Drawing.Point(573, 1808);
                                        cbxDuplex.Location = new System.Drawing.Point(845, 1821);
                                    }
                                    else if (dpiX == 432)
                                    {
                                        lCopies.Location = new System.Drawing.Point(644, 1818);
                                        txtCopies.Location = new System.Drawing.Point(954, 1810);
                                        lPages.Location = new System.Drawing.Point(644, 1922);
                                        txtPages.Location = new System.Drawing.Point(950, 1926);
                                        lDuplex.Location = new System.Drawing.Point(644, 2034);
                                        cbxDuplex.Location = new System.Drawing.Point(950, 2048);
                                    }
                                    else if (dpiX == 480)
                                    {
                                        lCopies.Location = new System.Drawing.Point(716, 2020);
                                        txtCopies.Location = new System.Drawing.Point(1060, 2011);
                                        lPages.Location = new System.Drawing.Point(716, 2136);
                                        txtPages.Location = new System.Drawing.Point(1056, 2140);
                                        lDuplex.Location = new System.Drawing.Point(716, 2260);
                                        cbxDuplex.Location = new System.Drawing.Point(1056, 2276);
                                    }
                                }

                                // All four options enabled. The full order copies, color, pages,
                                // duplex fills rows one to four.
                                if (showColorOption == true && showCopiesOption == true && showPageRangeOption == true && showDuplexOption == true)
                                {
                                    // Row four at 120 DPI: 478 * 1.25 = 597.5, matching the
                                    // label's y of 597, and 483 * 1.25 ≈ 604.
                                    if (dpiX == 120)
                                    {
                                        lCopies.Location = new System.Drawing.Point(179, 505);
                                        txtCopies.Location = new System.Drawing.Point(265, 503);
                                        lColor.Location = new System.Drawing.Point(179, 534);
                                        cbColor.Location = new System.Drawing.Point(264, 535);
                                        lPages.Location = new System.Drawing.Point(179, 565);
                                        txtPages.Location = new System.Drawing.Point(264, 569);
                                        lDuplex.Location = new System.Drawing.Point(179, 597);
                                        cbxDuplex.Location = new System.Drawing.Point(264, 604);
                                    }
                                    else if (dpiX == 96)
                                    {
                                        // At 96 DPI row four is at y 478 for the label, 26 pixels
                                        // below row three, and y 483 for the checkbox. This is the
                                        // lowest any option control is placed at this DPI.
                                        lCopies.Location = new System.Drawing.Point(143, 404);
                                        txtCopies.Location = new System.Drawing.Point(212, 402);
                                        lColor.Location = new System.Drawing.Point(143, 427);
                                        cbColor.Location = new System.Drawing.Point(211, 428);
                                        lPages.Location = new System.Drawing.Point(143, 452);
                                        txtPages.Location = new System.Drawing.Point(211, 455);
                                        lDuplex.Location = new System.Drawing.Point(143, 478);
                                        cbxDuplex.Location = new System.Drawing.Point(211, 483);
                                    }
                                    else if (dpiX == 106)
                                    {
                                        lCopies.Location = new System.Drawing.Point(158, 446);
                                        txtCopies.Location = new System.Drawing.Point(234, 444);
                                        lColor.Location = new System.Drawing.Point(158, 472);
                                        cbColor.Location = new System.Drawing.Point(233, 473);
                                        lPages.Location = new System.Drawing.Point(158, 499);
                                        txtPages.Location = new System.Drawing.Point(233, 503);
                                        lDuplex.Location = new System.Drawing.Point(158, 527);
                                        cbxDuplex.Location = new System.Drawing.Point(233, 534);
                                    }
                                    else if (dpiX == 144)
                                    {
                                        // At 144 DPI row four is at 478 * 1.5 = 717, close to the
                                        // 716 used, and 483 * 1.5 ≈ 725.
                                        lCopies.Location = new System.Drawing.Point(215, 606);
                                        txtCopies.Location = new System.Drawing.Point(318, 604);
                                        lColor.Location = new System.Drawing.Point(215, 641);
                                        cbColor.Location = new System.Drawing.Point(317, 642);
                                        lPages.Location = new System.Drawing.Point(215, 678);
                                        txtPages.Location = new System.Drawing.Point(317, 683);
                                        lDuplex.Location = new System.Drawing.Point(215, 716);
                                        cbxDuplex.Location = new System.Drawing.Point(317, 725);
                                    }
                                    else if (dpiX == 168)
                                    {
                                        lCopies.Location = new System.Drawing.Point(251, 707);
                                        txtCopies.Location = new System.Drawing.Point(371, 704);
                                        lColor.Location = new System.Drawing.Point(251, 748);
                                        cbColor.Location = new System.Drawing.Point(370, 749);
                                        lPages.Location = new System.Drawing.Point(251, 791);
                                        txtPages.Location = new System.Drawing.Point(370, 797);
                                        lDuplex.Location = new System.Drawing.Point(251, 836);
                                        cbxDuplex.Location = new System.Drawing.Point(370, 846);
                                    }
                                    else if (dpiX == 192)
                                    {
                                        // At 192 DPI row four is at 478 * 2 = 956, close to the
                                        // 955 used, and 483 * 2 = 966.
                                        lCopies.Location = new System.Drawing.Point(286, 808);
                                        txtCopies.Location = new System.Drawing.Point(424, 805);
                                        lColor.Location = new System.Drawing.Point(286, 854);
                                        cbColor.Location = new System.Drawing.Point(422, 856);
                                        lPages.Location = new System.Drawing.Point(286, 904);
                                        txtPages.Location = new System.Drawing.Point(422, 910);
                                        lDuplex.Location = new System.Drawing.Point(286, 955);
                                        cbxDuplex.Location = new System.Drawing.Point(422, 966);
                                    }
                                    else if (dpiX == 216)
                                    {
                                        lCopies.Location = new System.Drawing.Point(322, 909);
                                        txtCopies.Location = new System.Drawing.Point(477, 905);
                                        lColor.Location = new System.Drawing.Point(322, 961);
                                        cbColor.Location = new System.Drawing.Point(475, 963);
                                        lPages.Location = new System.Drawing.Point(322, 1017);
                                        txtPages.Location = new System.Drawing.Point(475, 1024);
                                        lDuplex.Location = new System.Drawing.Point(322, 1075);
                                        cbxDuplex.Location = new System.Drawing.Point(475, 1087);
                                    }
                                    else if (dpiX == 240)
                                    {
                                        lCopies.Location = new System.Drawing.Point(358, 1010);
                                        txtCopies.Location = new System.Drawing.Point(530, 1006);
                                        lColor.Location = new System.Drawing.Point(358, 1068);
                                        cbColor.Location = new System.Drawing.Point(528, 1070);
                                        lPages.Location = new System.Drawing.Point(358, 1130);
                                        txtPages.Location = new System.Drawing.Point(528, 1138);
                                        lDuplex.Location = new System.Drawing.Point(358, 1194);
                                        cbxDuplex.Location = new System.Drawing.Point(528, 1208);
                                    }
                                    else if (dpiX == 288)
                                    {
                                        // At 288 DPI row four is at 478 * 3 = 1434, close to the
                                        // 1433 used, and 483 * 3 = 1449, close to the 1450 used.
                                        lCopies.Location = new System.Drawing.Point(430, 1212);
                                        txtCopies.Location = new System.Drawing.Point(636, 1207);
                                        lColor.Location = new System.Drawing.Point(430, 1282);
                                        cbColor.Location = new System.Drawing.Point(634, 1284);
                                        lPages.Location = new System.Drawing.Point(430, 1356);
                                        txtPages.Location = new System.Drawing.Point(634, 1366);
                                        lDuplex.Location = new System.Drawing.Point(430, 1433);
                                        cbxDuplex.Location = new System.Drawing.Point(634, 1450);
                                    }
                                    else if (dpiX == 336)
                                    {
                                        lCopies.Location = new System.Drawing.Point(501, 1414);
                                        txtCopies.Location = new System.Drawing.Point(742, 1408);
                                        lColor.Location = new System.Drawing.Point(501, 1495);
                                        cbColor.Location = new System.Drawing.Point(739, 1498);
                                        lPages.Location = new System.Drawing.Point(501, 1582);
                                        txtPages.Location = new System.Drawing.Point(739, 1593);
                                        lDuplex.Location = new System.Drawing.Point(501, 1672);
                                        cbxDuplex.Location = new System.Drawing.Point(739, 1691);
                                    }
                                    else if (dpiX == 384)
                                    {
                                        lCopies.Location = new System.Drawing.Point(573, 1616);
                                        txtCopies.Location = new System.Drawing.Point(848, 1610);
                                        lColor.Location = new System.Drawing.Point(573, 1709);
                                        cbColor.Location = new System.Drawing.Point(845, 1712);
                                        lPages.Location = new System.Drawing.Point(573, 1808);
                                        txtPages.Location = new System.Drawing.Point(845, 1821);
                                        lDuplex.Location = new System.Drawing.Point(573, 1910);
                                        cbxDuplex.Location = new System.Drawing.Point(845, 1933);
                                    }
                                    else if (dpiX == 432)
                                    {
                                        lCopies.Location = new System.Drawing.Point(644, 1818);
                                        txtCopies.Location = new System.Drawing.Point(954, 1810);
                                        lColor.Location = new System.Drawing.Point(644, 1922);
                                        cbColor.Location = new System.Drawing.Point(950, 1926);
                                        lPages.Location = new System.Drawing.Point(644, 2034);
                                        txtPages.Location = new System.Drawing.Point(950, 2048);
                                        lDuplex.Location = new System.Drawing.Point(644, 2149);
                                        cbxDuplex.Location = new System.Drawing.Point(950, 2174);
                                    }
                                    else if (dpiX == 480)
                                    {
                                        // At 480 DPI row four is at 478 * 5 = 2390 and 483 * 5 =
                                        // 2415, close to the 2388 and 2416 used. This is the
                                        // deepest placement in any layout.
                                        lCopies.Location = new System.Drawing.Point(716, 2020);
                                        txtCopies.Location = new System.Drawing.Point(1060, 2011);
                                        lColor.Location = new System.Drawing.Point(716, 2136);
                                        cbColor.Location = new System.Drawing.Point(1056, 2140);
                                        lPages.Location = new System.Drawing.Point(716, 2260);
                                        txtPages.Location = new System.Drawing.Point(1056, 2276);
                                        lDuplex.Location = new System.Drawing.Point(716, 2388);
                                        cbxDuplex.Location = new System.Drawing.Point(1056, 2416);
                                    }
                                }
                            }
                            else
                            {
                                // When the option area is turned off, all eight option controls
                                // are hidden, while the divider and heading are shown for now.
                                // Their final state is decided only by the four row flags a little
                                // further down.
                                lDivider.Visible = true;
                                lShowAdditionalSettings.Visible = true;
                                lCopies.Visible = false;
                                txtCopies.Visible = false;
                                lColor.Visible = false;
                                cbColor.Visible = false;
                                lPages.Visible = false;
                                txtPages.Visible = false;
                                lDuplex.Visible = false;
                                cbxDuplex.Visible = false;
                            }
                            // A non-empty prompt replaces the print name label's text. An empty
                            // prompt leaves the label as designed.
                            if (printNamePrompt.Length > 0)
                            {
                                printNameLabel.Text = printNamePrompt;
                            }

                            // Same rule for the pass code label: only a non-empty prompt replaces
                            // its text.
                            if (passCodePrompt.Length > 0)
                            {
                                passCodeLabel.Text = passCodePrompt;
                            }

                            // The hover handlers are attached only on this successful-lookup path.
                            // The failure paths return or fall through without them.
                            btUpload.MouseEnter += new System.EventHandler(BtUpload_MouseEnter);
                            btUpload.MouseLeave += new System.EventHandler(BtUpload_MouseLeave);

                            // Relies on the color combo box's item order: index 0 is chosen when
                            // color is the default, index 1 otherwise.
                            if (isColorAsDefault)
                            {
                                cbColor.SelectedIndex = 0;
                            }
                            else
                            {
                                cbColor.SelectedIndex = 1;
                            }

                            // Sets the checkbox whether or not the duplex row ends up visible, so
                            // its default state is in place before any visibility change.
                            cbxDuplex.Checked = isDuplexAsDefault;

                            // The hint is ordinary Text shown in gray, not a cue banner. Reading
                            // txtPages.Text returns this example string until something replaces
                            // it.
                            txtPages.Text = "e.g. 1-6, 9, 11-14";
                            txtPages.ForeColor = Color.Gray;

                            // The loading image is hidden and the file name and credential inputs
                            // are shown. These are reset below by the integration, pass code and
                            // guest rules.
                            loadingImage.Visible = false;
                            label3.Visible = true;
                            lfileName.Visible = true;
                            txtFileName.Visible = true;

                            printNameLabel.Visible = true;
                            txtUsername.Visible = true;

                            // Shown here first. A digits-only registry user or a false
                            // showPassCode can hide it again further down.
                            txtPassword.Visible = true;
                            //clear txtPassword when driver app is shown (trigger by default printer)
                            txtPassword.Text = "";

                            // Both pass code labels start visible and follow the same later hiding
                            // rules as the password box.
                            passCodeLabel.Visible = true;
                            passCodeLengthLabel.Visible = true;
                            
                            // A missing integration setting is treated as "None". After
                            // upper-casing this becomes "NONE", which clears the user name.
                            if (String.IsNullOrEmpty(integration))
                            {
                                integration = "None";
                            }
                            // After this line integration holds upper-case text, so the
                            // comparisons below are effectively case-insensitive for plain ASCII
                            // values such as "winlogin".
                            integration = integration.ToUpper();

                            // With no integration the user name box is emptied, so the user has to
                            // type a name.
                            if (integration == "NONE")
                            {
                                txtUsername.Text = "";
                            }
                            else if (integration != "WINLOGIN")
                            {
                                // Starts empty and is filled only for the two registry-backed
                                // integration names. Other values never reach the registry read.
                                string subkey = "";//LIBDATA: SOFTWARE\\WOW6432Node\\LibShield | MyPC: SOFTWARE\\MyPC3\\Service
                                // Only these two names lead to a registry read. Any other value
                                // that is neither NONE nor WINLOGIN takes the else branch and
                                // becomes "WinLogin".
                                if (integration == "LIBDATA" || integration == "MYPC")
                                {
                                    if (integration == "LIBDATA")
                                    {
                                        // This path is opened under HKEY_LOCAL_MACHINE and already
                                        // names the WOW6432Node branch, so it is used as written
                                        // rather than relying on registry redirection.
                                        subkey = "SOFTWARE\\WOW6432Node\\LibShield";
                                    }
                                    else
                                    {
                                        // The registry key used for the second integration name,
                                        // also opened under HKEY_LOCAL_MACHINE.
                                        subkey = "SOFTWARE\\MyPC3\\Service";
                                    }
                                    //Open RegistryKey to view Integration Key
                                    using (RegistryKey key = Registry.LocalMachine.OpenSubKey(subkey, RegistryKeyPermissionCheck.ReadSubTree))
                                    {
                                        // OpenSubKey returns null when the key does not exist. In
                                        // that case nothing is prefilled and the pass code fields
                                        // stay as they were.
                                        if (key != null)
                                        {
                                            // The value name differs between the two integrations,
                                            // so it is chosen the same way as the subkey above.
                                            string valueName = "";
                                            string registryUser = "";
                                            if (integration == "LIBDATA")
                                            {
                                                valueName = "LastUser";
                                            }
                                            else
                                            {
                                                valueName = "username";
                                            }
                                            // The as-cast yields null for a missing value and for
                                            // non-string values such as a DWORD. Either way the
                                            // user is not set.
                                            registryUser = key.GetValue(valueName) as string;
                                            // Both null and empty text are skipped, so keyValue is
                                            // assigned only from a real name.
                                            if (registryUser != null && registryUser.Length > 0)
                                            {
                                                // keyValue keeps the registry user for other members
                                                // of the form. It is not written into txtUsername
                                                // here.
                                                keyValue = registryUser;
                                                // When ContainsOnlyNumbers accepts the name, for
                                                // example "20481", the pass code inputs are hidden.
                                                // A name such as "jdoe" leaves them shown.
                                                if (ContainsOnlyNumbers(registryUser))
                                                {
                                                    // Records the digits-only case on a shared field so
                                                    // that other members can react to it.
                                                    isContainOnlyNumbers = true;

                                                    // The pass code step further down can only hide
                                                    // these controls, never show them, so this hiding
                                                    // holds even when showPassCode is true.
                                                    txtPassword.Visible = false;
                                                    passCodeLabel.Visible = false;
                                                    passCodeLengthLabel.Visible = false;
                                                }
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    // Unrecognised names are stored in mixed case as "WinLogin". A
                                    // configured "winlogin", by contrast, remains "WINLOGIN" after
                                    // the earlier upper-casing.
                                    integration = "WinLogin";
                                }
                            }

                            // Runs only to hide the pass code controls. When showPassCode is true
                            // (including when loginOption forced it), their current visibility,
                            // which may already be hidden by the registry rule, is left unchanged.
                            if (!showPassCode)
                            {
                                passCodeLabel.Visible = showPassCode;
                                txtPassword.Visible = showPassCode;
                                passCodeLengthLabel.Visible = showPassCode;
                            }

                            // Settles the divider and heading from the four row flags alone,
                            // overriding both earlier provisional settings. At least one enabled
                            // flag shows them.
                            if (showColorOption == false &&
                                showCopiesOption == false &&
                                showPageRangeOption == false &&
                                showDuplexOption == false)
                            {
                                lShowAdditionalSettings.Visible = false;
                                lDivider.Visible = false;
                            }
                            else
                            {
                                lShowAdditionalSettings.Visible = true;
                                lDivider.Visible = true;
                            }

                            // Here each row's visibility is tied to its own flag. The positions
                            // chosen earlier decide where the visible rows appear.
                            if (showAdditionalSettings)
                            {
                                lColor.Visible = showColorOption;
                                cbColor.Visible = showColorOption;
                                lCopies.Visible = showCopiesOption;
                                txtCopies.Visible = showCopiesOption;
                                lPages.Visible = showPageRangeOption;
                                txtPages.Visible = showPageRangeOption;
                                lDuplex.Visible = showDuplexOption;
                                cbxDuplex.Visible = showDuplexOption;
                                // Sets the duplex default again after the visibility change, with
                                // the same value as before.
                                cbxDuplex.Checked = isDuplexAsDefault;
                            }
                            else
                            {
                                // With the option area off, all four rows stay hidden whatever the
                                // individual flags say.
                                lCopies.Visible = false;
                                txtCopies.Visible = false;
                                lColor.Visible = false;
                                cbColor.Visible = false;
                                lPages.Visible = false;
                                txtPages.Visible = false;
                                lDuplex.Visible = false;
                                cbxDuplex.Visible = false;
                            }

                            // The upload button appears only after a successful lookup. Every
                            // failure path leaves it as designed.
                            btUpload.Visible = true;

                            // Without the guest option, the print name prompt and user name box
                            // are hidden, even after the integration handling above has filled or
                            // cleared txtUsername.
                            if (!guestOption)
                            {
                                printNameLabel.Visible = false;
                                txtUsername.Visible = false;
                            }
                        }
                        else
                        {
                            // Reached when the server answered 200 but the printer object has no
                            // fields, meaning the device ID was not recognised.
                            log("Device Location not found. Check the server information");
                            // The auto-closing message box lets this error notice go away without
                            // a click.
                            dordaNo.clawPDF.Helper.AutoClosingMessageBox.Show("Device Location not found. Check the server information", "SolviBex Driver - Error");
                            // The settings dialog is awaited into existence, so the UI thread can
                            // continue while it is being prepared. It is disposed when the using
                            // block ends.
                            using (var settingsDialog = await SettingsDialog.SettingsDialogAsync(this))
                            {

                                // The list is read only after the user closes the modal dialog.
                                settingsDialog.ShowDialog(this);
                                // printersName is read only when it is not null. It is copied to
                                // an array so that its length can be checked before anything is
                                // added.
                                if (settingsDialog.printersName != null)
                                {
                                    string[] names = settingsDialog.printersName.ToArray();
                                    // An empty list leaves the device location box and printersArr
                                    // unchanged.
                                    if (names.Length != 0)
                                    {
                                        // Names are appended to whatever items the combo box
                                        // already has. It is not cleared first.
                                        cbDeviceLocation.Items.AddRange(names);
                                        // printersArr is copied from the dialog so that this
                                        // form's list matches the names just added.
                                        printersArr = settingsDialog.printersArr;
                                        // The index comes from a static field of the settings
                                        // dialog. A value outside the item range throws, and the
                                        // outer catch handles it.
                                        cbDeviceLocation.SelectedIndex = SettingsDialog.deviceIDIndex;
                                    }
                                }
                                // Returning here means the form is not populated. No new lookup is
                                // started with the device just chosen.
                                return;
                            }
                        }
                    }
                    else
                    {
                        // Any status other than 200 is reported as a connection error, including
                        // replies from a reachable server.
                        log("Error connecting to the server");
                        // Shown before the settings dialog opens, so the user sees the reason
                        // first.
                        dordaNo.clawPDF.Helper.AutoClosingMessageBox.Show("Error connecting to the server", "SolviBex Driver - Error");
                        // Open the settings dialog
                        using (var settingsDialog = await SettingsDialog.SettingsDialogAsync(this))
                        {

                            // Modal display and an immediate return. The dialog's result is not
                            // checked on this path.
                            settingsDialog.ShowDialog(this);
                            // As in the other failure branches, the form stays unpopulated once
                            // the dialog closes.
                            return;
                        }
                    }
                }
                catch (Exception e)
                {
                    //Exception, check server path
                    log("Exception getting printer by ID: " + e.Message);

                    // This catch also receives data errors from the printer record, such as a
                    // missing key, a non-numeric pass code length or a non-boolean alphanumeric
                    // value. The text shown therefore covers more than network failures.
                    dordaNo.clawPDF.Helper.AutoClosingMessageBox.Show("Error connecting to the server: " + e.Message, "SolviBex Driver - Error");
                    // Open the settings dialog
                    using (var settingsDialog = await SettingsDialog.SettingsDialogAsync(this))
                    {

                        // Only an OK result from the settings dialog ends the whole application.
                        // Any other result leaves this form open, still in its unpopulated state.
                        if (settingsDialog.ShowDialog(this) == DialogResult.OK)
                        {
                            // Exit the application
                            Application.Exit();
                        }
                    }

                }

            }
        }
    }
}
