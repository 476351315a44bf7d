namespace ZenroZo
{
    partial class frmSplash
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.PictureBox pblogo;
        private System.Windows.Forms.Label lblappname;
        private System.Windows.Forms.Label version;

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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSplash));
			this.pblogo = new System.Windows.Forms.PictureBox();
			this.lblappname = new System.Windows.Forms.Label();
			this.version = new System.Windows.Forms.Label();
			this.lblresetscanner = new System.Windows.Forms.Label();
			this.lblpropid = new System.Windows.Forms.Label();
			this.lblloginname = new System.Windows.Forms.Label();
			this.lblpassword = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.pblogo)).BeginInit();
			this.SuspendLayout();
			// 
			// pblogo
			// 
			this.pblogo.Image = global::ZenroZo.Properties.Resources.ZenroZoning_Logo;
			this.pblogo.Location = new System.Drawing.Point(52, 23);
			this.pblogo.Name = "pblogo";
			this.pblogo.Size = new System.Drawing.Size(342, 53);
			this.pblogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pblogo.TabIndex = 1;
			this.pblogo.TabStop = false;
			// 
			// lblappname
			// 
			this.lblappname.AutoSize = true;
			this.lblappname.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblappname.Location = new System.Drawing.Point(81, 124);
			this.lblappname.Name = "lblappname";
			this.lblappname.Size = new System.Drawing.Size(0, 18);
			this.lblappname.TabIndex = 2;
			this.lblappname.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// version
			// 
			this.version.AutoSize = true;
			this.version.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.version.Location = new System.Drawing.Point(176, 152);
			this.version.Name = "version";
			this.version.Size = new System.Drawing.Size(45, 16);
			this.version.TabIndex = 3;
			this.version.Text = "label1";
			// 
			// lblresetscanner
			// 
			this.lblresetscanner.AutoSize = true;
			this.lblresetscanner.Location = new System.Drawing.Point(12, 179);
			this.lblresetscanner.Name = "lblresetscanner";
			this.lblresetscanner.Size = new System.Drawing.Size(68, 13);
			this.lblresetscanner.TabIndex = 4;
			this.lblresetscanner.Text = "resetscanner";
			this.lblresetscanner.Visible = false;
			// 
			// lblpropid
			// 
			this.lblpropid.AutoSize = true;
			this.lblpropid.Location = new System.Drawing.Point(113, 179);
			this.lblpropid.Name = "lblpropid";
			this.lblpropid.Size = new System.Drawing.Size(36, 13);
			this.lblpropid.TabIndex = 5;
			this.lblpropid.Text = "propid";
			this.lblpropid.Visible = false;
			// 
			// lblloginname
			// 
			this.lblloginname.AutoSize = true;
			this.lblloginname.Location = new System.Drawing.Point(186, 179);
			this.lblloginname.Name = "lblloginname";
			this.lblloginname.Size = new System.Drawing.Size(55, 13);
			this.lblloginname.TabIndex = 6;
			this.lblloginname.Text = "loginname";
			this.lblloginname.Visible = false;
			// 
			// lblpassword
			// 
			this.lblpassword.AutoSize = true;
			this.lblpassword.Location = new System.Drawing.Point(280, 179);
			this.lblpassword.Name = "lblpassword";
			this.lblpassword.Size = new System.Drawing.Size(52, 13);
			this.lblpassword.TabIndex = 7;
			this.lblpassword.Text = "password";
			this.lblpassword.Visible = false;
			// 
			// frmSplash
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(430, 230);
			this.Controls.Add(this.lblpassword);
			this.Controls.Add(this.lblloginname);
			this.Controls.Add(this.lblpropid);
			this.Controls.Add(this.lblresetscanner);
			this.Controls.Add(this.version);
			this.Controls.Add(this.lblappname);
			this.Controls.Add(this.pblogo);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmSplash";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Load += new System.EventHandler(this.Splash_Load);
			this.Shown += new System.EventHandler(this.Splash_Shown);
			((System.ComponentModel.ISupportInitialize)(this.pblogo)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

        }
        #endregion
        public System.Windows.Forms.Label lblresetscanner;
        public System.Windows.Forms.Label lblpropid;
        public System.Windows.Forms.Label lblloginname;
        public System.Windows.Forms.Label lblpassword;
    }
}
