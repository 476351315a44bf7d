namespace ZenroZo
{
    partial class Setting
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.lblurldata = new System.Windows.Forms.Label();
            this.txturldata = new System.Windows.Forms.TextBox();
            this.lbldevice = new System.Windows.Forms.Label();
            this.cmbdevice = new System.Windows.Forms.ComboBox();
            this.lblloginname = new System.Windows.Forms.Label();
            this.txtloginname = new System.Windows.Forms.TextBox();
            this.lblstartbutton = new System.Windows.Forms.Label();
            this.cmbstartbutton = new System.Windows.Forms.ComboBox();
            this.lblsessiontimeout = new System.Windows.Forms.Label();
            this.txtsessiontimeout = new System.Windows.Forms.TextBox();
            this.lblpollinginterval = new System.Windows.Forms.Label();
            this.txtpollinginterval = new System.Windows.Forms.TextBox();
            this.lblprintertext = new System.Windows.Forms.Label();
            this.txtprintertext = new System.Windows.Forms.TextBox();
            this.lblfrontcontrast = new System.Windows.Forms.Label();
            this.txtfrontcontrast = new System.Windows.Forms.TextBox();
            this.lblbackcontrast = new System.Windows.Forms.Label();
            this.txtbackcontrast = new System.Windows.Forms.TextBox();
            this.lblminimized = new System.Windows.Forms.Label();
            this.cmbminimized = new System.Windows.Forms.ComboBox();
            this.lblfrmsplash = new System.Windows.Forms.Label();
            this.lblfromscan = new System.Windows.Forms.Label();
            this.btnsave = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblurldata
            // 
            this.lblurldata.AutoSize = true;
            this.lblurldata.Location = new System.Drawing.Point(20, 23);
            this.lblurldata.Name = "lblurldata";
            this.lblurldata.Text = "URL Data:";
            // 
            // txturldata
            // 
            this.txturldata.Location = new System.Drawing.Point(170, 20);
            this.txturldata.Name = "txturldata";
            this.txturldata.Size = new System.Drawing.Size(240, 20);
            this.txturldata.TabIndex = 0;
            // 
            // lbldevice
            // 
            this.lbldevice.AutoSize = true;
            this.lbldevice.Location = new System.Drawing.Point(20, 53);
            this.lbldevice.Name = "lbldevice";
            this.lbldevice.Text = "Device:";
            // 
            // cmbdevice
            // 
            this.cmbdevice.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbdevice.Items.AddRange(new object[] {
            "DCC TS-230=DCC",
            "Vision X=Panini",
            "Canon CR-120=Canon"});
            this.cmbdevice.Location = new System.Drawing.Point(170, 50);
            this.cmbdevice.Name = "cmbdevice";
            this.cmbdevice.Size = new System.Drawing.Size(240, 20);
            this.cmbdevice.TabIndex = 1;
            // 
            // lblloginname
            // 
            this.lblloginname.AutoSize = true;
            this.lblloginname.Location = new System.Drawing.Point(20, 83);
            this.lblloginname.Name = "lblloginname";
            this.lblloginname.Text = "Login Name:";
            // 
            // txtloginname
            // 
            this.txtloginname.Location = new System.Drawing.Point(170, 80);
            this.txtloginname.Name = "txtloginname";
            this.txtloginname.Size = new System.Drawing.Size(240, 20);
            this.txtloginname.TabIndex = 2;
            // 
            // lblstartbutton
            // 
            this.lblstartbutton.AutoSize = true;
            this.lblstartbutton.Location = new System.Drawing.Point(20, 113);
            this.lblstartbutton.Name = "lblstartbutton";
            this.lblstartbutton.Text = "Enable Start Button:";
            // 
            // cmbstartbutton
            // 
            this.cmbstartbutton.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbstartbutton.Items.AddRange(new object[] {
            "YES",
            "NO"});
            this.cmbstartbutton.Location = new System.Drawing.Point(170, 110);
            this.cmbstartbutton.Name = "cmbstartbutton";
            this.cmbstartbutton.Size = new System.Drawing.Size(240, 20);
            this.cmbstartbutton.TabIndex = 3;
            // 
            // lblsessiontimeout
            // 
            this.lblsessiontimeout.AutoSize = true;
            this.lblsessiontimeout.Location = new System.Drawing.Point(20, 143);
            this.lblsessiontimeout.Name = "lblsessiontimeout";
            this.lblsessiontimeout.Text = "Session Timeout (ms):";
            // 
            // txtsessiontimeout
            // 
            this.txtsessiontimeout.Location = new System.Drawing.Point(170, 140);
            this.txtsessiontimeout.Name = "txtsessiontimeout";
            this.txtsessiontimeout.Size = new System.Drawing.Size(240, 20);
            this.txtsessiontimeout.TabIndex = 4;
            // 
            // lblpollinginterval
            // 
            this.lblpollinginterval.AutoSize = true;
            this.lblpollinginterval.Location = new System.Drawing.Point(20, 173);
            this.lblpollinginterval.Name = "lblpollinginterval";
            this.lblpollinginterval.Text = "Polling Interval (ms):";
            // 
            // txtpollinginterval
            // 
            this.txtpollinginterval.Location = new System.Drawing.Point(170, 170);
            this.txtpollinginterval.Name = "txtpollinginterval";
            this.txtpollinginterval.Size = new System.Drawing.Size(240, 20);
            this.txtpollinginterval.TabIndex = 5;
            // 
            // lblprintertext
            // 
            this.lblprintertext.AutoSize = true;
            this.lblprintertext.Location = new System.Drawing.Point(20, 203);
            this.lblprintertext.Name = "lblprintertext";
            this.lblprintertext.Text = "Printer Text:";
            // 
            // txtprintertext
            // 
            this.txtprintertext.Location = new System.Drawing.Point(170, 200);
            this.txtprintertext.Name = "txtprintertext";
            this.txtprintertext.Size = new System.Drawing.Size(240, 20);
            this.txtprintertext.TabIndex = 6;
            // 
            // lblfrontcontrast
            // 
            this.lblfrontcontrast.AutoSize = true;
            this.lblfrontcontrast.Location = new System.Drawing.Point(20, 233);
            this.lblfrontcontrast.Name = "lblfrontcontrast";
            this.lblfrontcontrast.Text = "Front Contrast:";
            // 
            // txtfrontcontrast
            // 
            this.txtfrontcontrast.Location = new System.Drawing.Point(170, 230);
            this.txtfrontcontrast.Name = "txtfrontcontrast";
            this.txtfrontcontrast.Size = new System.Drawing.Size(240, 20);
            this.txtfrontcontrast.TabIndex = 7;
            // 
            // lblbackcontrast
            // 
            this.lblbackcontrast.AutoSize = true;
            this.lblbackcontrast.Location = new System.Drawing.Point(20, 263);
            this.lblbackcontrast.Name = "lblbackcontrast";
            this.lblbackcontrast.Text = "Back Contrast:";
            // 
            // txtbackcontrast
            // 
            this.txtbackcontrast.Location = new System.Drawing.Point(170, 260);
            this.txtbackcontrast.Name = "txtbackcontrast";
            this.txtbackcontrast.Size = new System.Drawing.Size(240, 20);
            this.txtbackcontrast.TabIndex = 8;
            // 
            // lblminimized
            // 
            this.lblminimized.AutoSize = true;
            this.lblminimized.Location = new System.Drawing.Point(20, 293);
            this.lblminimized.Name = "lblminimized";
            this.lblminimized.Text = "Run Program Minimized:";
            // 
            // cmbminimized
            // 
            this.cmbminimized.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbminimized.Items.AddRange(new object[] {
            "YES",
            "NO"});
            this.cmbminimized.Location = new System.Drawing.Point(170, 290);
            this.cmbminimized.Name = "cmbminimized";
            this.cmbminimized.Size = new System.Drawing.Size(240, 20);
            this.cmbminimized.TabIndex = 9;
            // 
            // lblfrmsplash
            // 
            this.lblfrmsplash.AutoSize = true;
            this.lblfrmsplash.Location = new System.Drawing.Point(20, 335);
            this.lblfrmsplash.Name = "lblfrmsplash";
            this.lblfrmsplash.Text = "frmsplash";
            this.lblfrmsplash.Visible = false;
            // 
            // lblfromscan
            // 
            this.lblfromscan.AutoSize = true;
            this.lblfromscan.Location = new System.Drawing.Point(90, 335);
            this.lblfromscan.Name = "lblfromscan";
            this.lblfromscan.Text = "";
            this.lblfromscan.Visible = false;
            // 
            // btnsave
            // 
            this.btnsave.Location = new System.Drawing.Point(290, 330);
            this.btnsave.Name = "btnsave";
            this.btnsave.Size = new System.Drawing.Size(120, 30);
            this.btnsave.TabIndex = 10;
            this.btnsave.Text = "Save Settings";
            this.btnsave.Click += new System.EventHandler(this.btnsave_Click);
            // 
            // Setting
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(430, 375);
            this.Controls.Add(this.lblurldata);
            this.Controls.Add(this.txturldata);
            this.Controls.Add(this.lbldevice);
            this.Controls.Add(this.cmbdevice);
            this.Controls.Add(this.lblloginname);
            this.Controls.Add(this.txtloginname);
            this.Controls.Add(this.lblstartbutton);
            this.Controls.Add(this.cmbstartbutton);
            this.Controls.Add(this.lblsessiontimeout);
            this.Controls.Add(this.txtsessiontimeout);
            this.Controls.Add(this.lblpollinginterval);
            this.Controls.Add(this.txtpollinginterval);
            this.Controls.Add(this.lblprintertext);
            this.Controls.Add(this.txtprintertext);
            this.Controls.Add(this.lblfrontcontrast);
            this.Controls.Add(this.txtfrontcontrast);
            this.Controls.Add(this.lblbackcontrast);
            this.Controls.Add(this.txtbackcontrast);
            this.Controls.Add(this.lblminimized);
            this.Controls.Add(this.cmbminimized);
            this.Controls.Add(this.lblfrmsplash);
            this.Controls.Add(this.lblfromscan);
            this.Controls.Add(this.btnsave);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "Setting";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Setting_FormClosed);
            this.Load += new System.EventHandler(this.Setting_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lblurldata;
        private System.Windows.Forms.Label lbldevice;
        private System.Windows.Forms.Label lblloginname;
        private System.Windows.Forms.Label lblstartbutton;
        private System.Windows.Forms.Label lblsessiontimeout;
        private System.Windows.Forms.Label lblpollinginterval;
        private System.Windows.Forms.Label lblprintertext;
        private System.Windows.Forms.Label lblfrontcontrast;
        private System.Windows.Forms.Label lblbackcontrast;
        private System.Windows.Forms.Label lblminimized;
        public System.Windows.Forms.TextBox txturldata;
        public System.Windows.Forms.ComboBox cmbdevice;
        public System.Windows.Forms.TextBox txtloginname;
        public System.Windows.Forms.ComboBox cmbstartbutton;
        public System.Windows.Forms.TextBox txtsessiontimeout;
        public System.Windows.Forms.TextBox txtpollinginterval;
        public System.Windows.Forms.TextBox txtprintertext;
        public System.Windows.Forms.TextBox txtfrontcontrast;
        public System.Windows.Forms.TextBox txtbackcontrast;
        public System.Windows.Forms.ComboBox cmbminimized;
        public System.Windows.Forms.Label lblfrmsplash;
        public System.Windows.Forms.Label lblfromscan;
        public System.Windows.Forms.Button btnsave;
    }
}
