namespace solviBex
{
    partial class UploadFileDialog
    {
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the job form in its loading state: only the loading image is shown until
        /// setViews has the printer record. The option rows stand where setViews puts them at 96
        /// DPI when all four options are shown.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.printNameLabel = new System.Windows.Forms.Label();
            this.passCodeLabel = new System.Windows.Forms.Label();
            this.txtUsername = new System.Windows.Forms.TextBox();
            this.txtPassword = new System.Windows.Forms.TextBox();
            this.lfileName = new System.Windows.Forms.Label();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.btUpload = new System.Windows.Forms.PictureBox();
            this.txtFileName = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lCopies = new System.Windows.Forms.Label();
            this.lPages = new System.Windows.Forms.Label();
            this.lColor = new System.Windows.Forms.Label();
            this.cbColor = new System.Windows.Forms.ComboBox();
            this.lDuplex = new System.Windows.Forms.Label();
            this.cbxDuplex = new System.Windows.Forms.CheckBox();
            this.txtPages = new System.Windows.Forms.TextBox();
            this.lShowAdditionalSettings = new System.Windows.Forms.Label();
            this.lDivider = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.loadingImage = new System.Windows.Forms.PictureBox();
            this.passCodeLengthLabel = new System.Windows.Forms.Label();
            this.cbDeviceLocation = new System.Windows.Forms.ComboBox();
            this.lblDriverNotes = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.panel5 = new System.Windows.Forms.Panel();
            this.txtCopies = new System.Windows.Forms.NumericUpDown();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btUpload)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.loadingImage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCopies)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1 to panel4: a coloured frame around the form
            // 
            this.panel1.BackColor = System.Drawing.Color.SteelBlue;
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(475, 4);
            this.panel2.BackColor = System.Drawing.Color.SteelBlue;
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(475, 4);
            this.panel3.BackColor = System.Drawing.Color.SteelBlue;
            this.panel3.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(4, 600);
            this.panel4.BackColor = System.Drawing.Color.SteelBlue;
            this.panel4.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(4, 600);
            // 
            // pictureBox2: the logo, a blank placeholder
            // 
            this.pictureBox2.Location = new System.Drawing.Point(162, 30);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(150, 90);
            this.pictureBox2.TabStop = false;
            // 
            // label3
            // 
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.label3.Location = new System.Drawing.Point(143, 140);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(189, 25);
            this.label3.Text = "Print Job";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label3.Visible = false;
            // 
            // panel5: the line under the title
            // 
            this.panel5.BackColor = System.Drawing.Color.SteelBlue;
            this.panel5.Location = new System.Drawing.Point(143, 169);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(189, 2);
            // 
            // lfileName
            // 
            this.lfileName.Location = new System.Drawing.Point(143, 189);
            this.lfileName.Name = "lfileName";
            this.lfileName.AutoSize = true;
            this.lfileName.Text = "Document";
            this.lfileName.Visible = false;
            // 
            // txtFileName
            // 
            this.txtFileName.AutoEllipsis = true;
            this.txtFileName.Location = new System.Drawing.Point(212, 189);
            this.txtFileName.Name = "txtFileName";
            this.txtFileName.Size = new System.Drawing.Size(120, 16);
            this.txtFileName.Visible = false;
            // 
            // printNameLabel
            // 
            this.printNameLabel.Location = new System.Drawing.Point(143, 219);
            this.printNameLabel.Name = "printNameLabel";
            this.printNameLabel.AutoSize = true;
            this.printNameLabel.Text = "Name";
            this.printNameLabel.Visible = false;
            // 
            // txtUsername
            // 
            this.txtUsername.Location = new System.Drawing.Point(212, 216);
            this.txtUsername.Name = "txtUsername";
            this.txtUsername.Size = new System.Drawing.Size(120, 20);
            this.txtUsername.TabIndex = 0;
            this.txtUsername.Visible = false;
            // 
            // passCodeLabel
            // 
            this.passCodeLabel.Location = new System.Drawing.Point(143, 249);
            this.passCodeLabel.Name = "passCodeLabel";
            this.passCodeLabel.AutoSize = true;
            this.passCodeLabel.Text = "Passcode";
            this.passCodeLabel.Visible = false;
            // 
            // txtPassword
            // 
            this.txtPassword.Location = new System.Drawing.Point(212, 246);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.PasswordChar = '*';
            this.txtPassword.Size = new System.Drawing.Size(120, 20);
            this.txtPassword.TabIndex = 1;
            this.txtPassword.Visible = false;
            // 
            // passCodeLengthLabel
            // 
            this.passCodeLengthLabel.ForeColor = System.Drawing.Color.DimGray;
            this.passCodeLengthLabel.Location = new System.Drawing.Point(143, 274);
            this.passCodeLengthLabel.Name = "passCodeLengthLabel";
            this.passCodeLengthLabel.Size = new System.Drawing.Size(189, 40);
            this.passCodeLengthLabel.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.passCodeLengthLabel.Visible = false;
            // 
            // loadingImage: a blank placeholder
            // 
            this.loadingImage.Location = new System.Drawing.Point(212, 250);
            this.loadingImage.Name = "loadingImage";
            this.loadingImage.Size = new System.Drawing.Size(50, 50);
            this.loadingImage.TabStop = false;
            // 
            // cbDeviceLocation
            // 
            this.cbDeviceLocation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbDeviceLocation.Location = new System.Drawing.Point(143, 330);
            this.cbDeviceLocation.Name = "cbDeviceLocation";
            this.cbDeviceLocation.Size = new System.Drawing.Size(189, 21);
            this.cbDeviceLocation.Visible = false;
            // 
            // lShowAdditionalSettings
            // 
            this.lShowAdditionalSettings.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.lShowAdditionalSettings.Location = new System.Drawing.Point(143, 366);
            this.lShowAdditionalSettings.Name = "lShowAdditionalSettings";
            this.lShowAdditionalSettings.Size = new System.Drawing.Size(189, 16);
            this.lShowAdditionalSettings.Text = "Print Options";
            this.lShowAdditionalSettings.Visible = false;
            // 
            // lDivider
            // 
            this.lDivider.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lDivider.Location = new System.Drawing.Point(143, 386);
            this.lDivider.Name = "lDivider";
            this.lDivider.Size = new System.Drawing.Size(189, 2);
            this.lDivider.Visible = false;
            // 
            // lCopies
            // 
            this.lCopies.Location = new System.Drawing.Point(143, 404);
            this.lCopies.Name = "lCopies";
            this.lCopies.AutoSize = true;
            this.lCopies.Text = "Copies";
            this.lCopies.Visible = false;
            // 
            // txtCopies
            // 
            this.txtCopies.Location = new System.Drawing.Point(212, 402);
            this.txtCopies.Maximum = new decimal(new int[] { 999, 0, 0, 0 });
            this.txtCopies.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.txtCopies.Name = "txtCopies";
            this.txtCopies.Size = new System.Drawing.Size(120, 20);
            this.txtCopies.TabIndex = 2;
            this.txtCopies.Value = new decimal(new int[] { 1, 0, 0, 0 });
            this.txtCopies.Visible = false;
            // 
            // lColor
            // 
            this.lColor.Location = new System.Drawing.Point(143, 427);
            this.lColor.Name = "lColor";
            this.lColor.AutoSize = true;
            this.lColor.Text = "Color";
            this.lColor.Visible = false;
            // 
            // cbColor
            // 
            this.cbColor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbColor.Items.AddRange(new object[] { "Color", "Black & White" });
            this.cbColor.Location = new System.Drawing.Point(211, 428);
            this.cbColor.Name = "cbColor";
            this.cbColor.Size = new System.Drawing.Size(121, 21);
            this.cbColor.TabIndex = 3;
            this.cbColor.Visible = false;
            // 
            // lPages
            // 
            this.lPages.Location = new System.Drawing.Point(143, 452);
            this.lPages.Name = "lPages";
            this.lPages.AutoSize = true;
            this.lPages.Text = "Pages";
            this.lPages.Visible = false;
            // 
            // txtPages
            // 
            this.txtPages.Location = new System.Drawing.Point(211, 455);
            this.txtPages.Name = "txtPages";
            this.txtPages.Size = new System.Drawing.Size(121, 20);
            this.txtPages.TabIndex = 4;
            this.txtPages.Visible = false;
            this.txtPages.Enter += new System.EventHandler(this.TxtPages_Enter);
            // 
            // lDuplex
            // 
            this.lDuplex.Location = new System.Drawing.Point(143, 478);
            this.lDuplex.Name = "lDuplex";
            this.lDuplex.AutoSize = true;
            this.lDuplex.Text = "Duplex";
            this.lDuplex.Visible = false;
            // 
            // cbxDuplex
            // 
            this.cbxDuplex.AutoSize = true;
            this.cbxDuplex.Location = new System.Drawing.Point(211, 483);
            this.cbxDuplex.Name = "cbxDuplex";
            this.cbxDuplex.Size = new System.Drawing.Size(15, 14);
            this.cbxDuplex.TabIndex = 5;
            this.cbxDuplex.Visible = false;
            // 
            // btUpload: a blank placeholder image on the button's colour
            // 
            this.btUpload.BackColor = System.Drawing.Color.SteelBlue;
            this.btUpload.Image = new System.Drawing.Bitmap(100, 32);
            this.btUpload.Location = new System.Drawing.Point(187, 520);
            this.btUpload.Name = "btUpload";
            this.btUpload.Size = new System.Drawing.Size(100, 32);
            this.btUpload.TabStop = false;
            this.btUpload.Visible = false;
            this.btUpload.Click += new System.EventHandler(this.BtUpload_Click);
            // 
            // lblDriverNotes
            // 
            this.lblDriverNotes.Location = new System.Drawing.Point(143, 562);
            this.lblDriverNotes.Name = "lblDriverNotes";
            this.lblDriverNotes.Size = new System.Drawing.Size(189, 30);
            this.lblDriverNotes.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // UploadFileDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(475, 600);
            this.Controls.Add(this.lblDriverNotes);
            this.Controls.Add(this.btUpload);
            this.Controls.Add(this.cbxDuplex);
            this.Controls.Add(this.lDuplex);
            this.Controls.Add(this.txtPages);
            this.Controls.Add(this.lPages);
            this.Controls.Add(this.cbColor);
            this.Controls.Add(this.lColor);
            this.Controls.Add(this.txtCopies);
            this.Controls.Add(this.lCopies);
            this.Controls.Add(this.lDivider);
            this.Controls.Add(this.lShowAdditionalSettings);
            this.Controls.Add(this.cbDeviceLocation);
            this.Controls.Add(this.loadingImage);
            this.Controls.Add(this.passCodeLengthLabel);
            this.Controls.Add(this.txtPassword);
            this.Controls.Add(this.passCodeLabel);
            this.Controls.Add(this.txtUsername);
            this.Controls.Add(this.printNameLabel);
            this.Controls.Add(this.txtFileName);
            this.Controls.Add(this.lfileName);
            this.Controls.Add(this.panel5);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.pictureBox2);
            this.Controls.Add(this.panel4);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "UploadFileDialog";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "SolviBex Driver";
            this.TopMost = true;
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btUpload)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.loadingImage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCopies)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
