namespace ZenroZo
{
    partial class Login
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
            this.pblogo = new System.Windows.Forms.PictureBox();
            this.lblpropid = new System.Windows.Forms.Label();
            this.lblloginname = new System.Windows.Forms.Label();
            this.lblpassword = new System.Windows.Forms.Label();
            this.txtpropid = new System.Windows.Forms.TextBox();
            this.txtloginname = new System.Windows.Forms.TextBox();
            this.txtpassword = new System.Windows.Forms.TextBox();
            this.btnlogin = new System.Windows.Forms.Button();
            this.btncancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.pblogo)).BeginInit();
            this.SuspendLayout();
            // 
            // pblogo
            // 
            this.pblogo.Image = global::ZenroZo.Properties.Resources.ZenroZoning_Logo;
            this.pblogo.Location = new System.Drawing.Point(44, 12);
            this.pblogo.Name = "pblogo";
            this.pblogo.Size = new System.Drawing.Size(342, 53);
            this.pblogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pblogo.TabIndex = 0;
            this.pblogo.TabStop = false;
            // 
            // lblpropid
            // 
            this.lblpropid.AutoSize = true;
            this.lblpropid.Location = new System.Drawing.Point(60, 88);
            this.lblpropid.Name = "lblpropid";
            this.lblpropid.Text = "Property ID:";
            // 
            // lblloginname
            // 
            this.lblloginname.AutoSize = true;
            this.lblloginname.Location = new System.Drawing.Point(60, 118);
            this.lblloginname.Name = "lblloginname";
            this.lblloginname.Text = "Login Name:";
            // 
            // lblpassword
            // 
            this.lblpassword.AutoSize = true;
            this.lblpassword.Location = new System.Drawing.Point(60, 148);
            this.lblpassword.Name = "lblpassword";
            this.lblpassword.Text = "Password:";
            // 
            // txtpropid
            // 
            this.txtpropid.Location = new System.Drawing.Point(160, 85);
            this.txtpropid.Name = "txtpropid";
            this.txtpropid.Size = new System.Drawing.Size(200, 20);
            this.txtpropid.TabIndex = 1;
            // 
            // txtloginname
            // 
            this.txtloginname.Location = new System.Drawing.Point(160, 115);
            this.txtloginname.Name = "txtloginname";
            this.txtloginname.Size = new System.Drawing.Size(200, 20);
            this.txtloginname.TabIndex = 2;
            // 
            // txtpassword
            // 
            this.txtpassword.Location = new System.Drawing.Point(160, 145);
            this.txtpassword.Name = "txtpassword";
            this.txtpassword.PasswordChar = '*';
            this.txtpassword.Size = new System.Drawing.Size(200, 20);
            this.txtpassword.TabIndex = 3;
            // 
            // btnlogin
            // 
            this.btnlogin.Location = new System.Drawing.Point(160, 185);
            this.btnlogin.Name = "btnlogin";
            this.btnlogin.Size = new System.Drawing.Size(95, 30);
            this.btnlogin.TabIndex = 4;
            this.btnlogin.Text = "Login";
            this.btnlogin.Click += new System.EventHandler(this.btnlogin_Click);
            // 
            // btncancel
            // 
            this.btncancel.Location = new System.Drawing.Point(265, 185);
            this.btncancel.Name = "btncancel";
            this.btncancel.Size = new System.Drawing.Size(95, 30);
            this.btncancel.TabIndex = 5;
            this.btncancel.Text = "Cancel";
            this.btncancel.Click += new System.EventHandler(this.btncancel_Click);
            // 
            // Login
            // 
            this.AcceptButton = this.btnlogin;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(430, 235);
            this.Controls.Add(this.pblogo);
            this.Controls.Add(this.lblpropid);
            this.Controls.Add(this.lblloginname);
            this.Controls.Add(this.lblpassword);
            this.Controls.Add(this.txtpropid);
            this.Controls.Add(this.txtloginname);
            this.Controls.Add(this.txtpassword);
            this.Controls.Add(this.btnlogin);
            this.Controls.Add(this.btncancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "Login";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Load += new System.EventHandler(this.Login_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pblogo)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.PictureBox pblogo;
        private System.Windows.Forms.Label lblpropid;
        private System.Windows.Forms.Label lblloginname;
        private System.Windows.Forms.Label lblpassword;
        public System.Windows.Forms.TextBox txtpropid;
        public System.Windows.Forms.TextBox txtloginname;
        public System.Windows.Forms.TextBox txtpassword;
        public System.Windows.Forms.Button btnlogin;
        public System.Windows.Forms.Button btncancel;
    }
}
