namespace TORSATRAServiceInstaller
{
    partial class MainForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblService = new System.Windows.Forms.Label();
            this.cboService = new System.Windows.Forms.ComboBox();
            this.lblBinaryPath = new System.Windows.Forms.Label();
            this.txtBinaryPath = new System.Windows.Forms.TextBox();
            this.btnBrowse = new System.Windows.Forms.Button();
            this.lblLogon = new System.Windows.Forms.Label();
            this.txtLogon = new System.Windows.Forms.TextBox();
            this.lblPassword = new System.Windows.Forms.Label();
            this.txtPassword = new System.Windows.Forms.TextBox();
            this.lblStartupType = new System.Windows.Forms.Label();
            this.cboStartupType = new System.Windows.Forms.ComboBox();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnInstall = new System.Windows.Forms.Button();
            this.btnDelete = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.dlgBinaryPath = new System.Windows.Forms.OpenFileDialog();
            this.SuspendLayout();
            // 
            // lblService
            // 
            this.lblService.AutoSize = true;
            this.lblService.Location = new System.Drawing.Point(12, 18);
            this.lblService.Name = "lblService";
            this.lblService.Text = "Service name:";
            // 
            // cboService
            // 
            this.cboService.FormattingEnabled = true;
            this.cboService.Location = new System.Drawing.Point(110, 15);
            this.cboService.Name = "cboService";
            this.cboService.Size = new System.Drawing.Size(330, 20);
            this.cboService.TabIndex = 0;
            this.cboService.SelectedIndexChanged += new System.EventHandler(this.cboService_SelectedIndexChanged);
            // 
            // lblBinaryPath
            // 
            this.lblBinaryPath.AutoSize = true;
            this.lblBinaryPath.Location = new System.Drawing.Point(12, 48);
            this.lblBinaryPath.Name = "lblBinaryPath";
            this.lblBinaryPath.Text = "Binary path:";
            // 
            // txtBinaryPath
            // 
            this.txtBinaryPath.Location = new System.Drawing.Point(110, 45);
            this.txtBinaryPath.Name = "txtBinaryPath";
            this.txtBinaryPath.Size = new System.Drawing.Size(249, 20);
            this.txtBinaryPath.TabIndex = 1;
            // 
            // btnBrowse
            // 
            this.btnBrowse.Location = new System.Drawing.Point(365, 43);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new System.Drawing.Size(75, 23);
            this.btnBrowse.TabIndex = 2;
            this.btnBrowse.Text = "Browse...";
            this.btnBrowse.UseVisualStyleBackColor = true;
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // lblLogon
            // 
            this.lblLogon.AutoSize = true;
            this.lblLogon.Location = new System.Drawing.Point(12, 78);
            this.lblLogon.Name = "lblLogon";
            this.lblLogon.Text = "Logon:";
            // 
            // txtLogon
            // 
            this.txtLogon.Location = new System.Drawing.Point(110, 75);
            this.txtLogon.Name = "txtLogon";
            this.txtLogon.Size = new System.Drawing.Size(330, 20);
            this.txtLogon.TabIndex = 3;
            // 
            // lblPassword
            // 
            this.lblPassword.AutoSize = true;
            this.lblPassword.Location = new System.Drawing.Point(12, 108);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Text = "Password:";
            // 
            // txtPassword
            // 
            this.txtPassword.Location = new System.Drawing.Point(110, 105);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.Size = new System.Drawing.Size(330, 20);
            this.txtPassword.TabIndex = 4;
            this.txtPassword.UseSystemPasswordChar = true;
            // 
            // lblStartupType
            // 
            this.lblStartupType.AutoSize = true;
            this.lblStartupType.Location = new System.Drawing.Point(12, 138);
            this.lblStartupType.Name = "lblStartupType";
            this.lblStartupType.Text = "Startup type:";
            // 
            // cboStartupType
            // 
            this.cboStartupType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboStartupType.FormattingEnabled = true;
            this.cboStartupType.Items.AddRange(new object[] {
                "Boot",
                "System",
                "Automatic",
                "Manual",
                "Disabled"});
            this.cboStartupType.Location = new System.Drawing.Point(110, 135);
            this.cboStartupType.Name = "cboStartupType";
            this.cboStartupType.Size = new System.Drawing.Size(330, 20);
            this.cboStartupType.TabIndex = 5;
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(110, 175);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 6;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnInstall
            // 
            this.btnInstall.Location = new System.Drawing.Point(195, 175);
            this.btnInstall.Name = "btnInstall";
            this.btnInstall.Size = new System.Drawing.Size(75, 23);
            this.btnInstall.TabIndex = 7;
            this.btnInstall.Text = "Install";
            this.btnInstall.UseVisualStyleBackColor = true;
            this.btnInstall.Click += new System.EventHandler(this.btnInstall_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.Location = new System.Drawing.Point(280, 175);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(75, 23);
            this.btnDelete.TabIndex = 8;
            this.btnDelete.Text = "Delete";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(365, 175);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 9;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // dlgBinaryPath
            // 
            this.dlgBinaryPath.Filter = "Programs (*.exe)|*.exe|All files (*.*)|*.*";
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(454, 212);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.btnInstall);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.cboStartupType);
            this.Controls.Add(this.lblStartupType);
            this.Controls.Add(this.txtPassword);
            this.Controls.Add(this.lblPassword);
            this.Controls.Add(this.txtLogon);
            this.Controls.Add(this.lblLogon);
            this.Controls.Add(this.btnBrowse);
            this.Controls.Add(this.txtBinaryPath);
            this.Controls.Add(this.lblBinaryPath);
            this.Controls.Add(this.cboService);
            this.Controls.Add(this.lblService);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblService;
        private System.Windows.Forms.ComboBox cboService;
        private System.Windows.Forms.Label lblBinaryPath;
        private System.Windows.Forms.TextBox txtBinaryPath;
        private System.Windows.Forms.Button btnBrowse;
        private System.Windows.Forms.Label lblLogon;
        private System.Windows.Forms.TextBox txtLogon;
        private System.Windows.Forms.Label lblPassword;
        private System.Windows.Forms.TextBox txtPassword;
        private System.Windows.Forms.Label lblStartupType;
        private System.Windows.Forms.ComboBox cboStartupType;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnInstall;
        private System.Windows.Forms.Button btnDelete;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.OpenFileDialog dlgBinaryPath;
    }
}
