/*
 * Shows a small fixed-size help dialog with a picture, a link label and an image button that each
 * open a web page, plus an OK button that closes it. The constructor calls InitializeComponent,
 * which builds every control and wires up its handler; the OK button is also the CancelButton, so
 * Escape closes the dialog too.
 */
using System;
using System.ComponentModel;

using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;


namespace WindowsFormsApplication_AirSet
{
    public class FormHelp : Form
    {
        #region Custom component
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button bt_frmHelp_Ok;
        private System.Windows.Forms.PictureBox pictureBox_frmHelp;
        private System.Windows.Forms.LinkLabel linkLabel_UPT;
        private System.Windows.Forms.Button bt_YouTubeLogo;
        private System.Windows.Forms.ColorDialog colorDialog;
        #endregion

        #region Custom method
        /// <summary>
        /// Function : Constructor of FormHelp
        /// Parameter: None
        /// Return   : None
        /// </summary>
        public FormHelp()
        {
            // Must run first: it creates the controls and attaches the Click and LinkClicked
            // handlers below.
            this.InitializeComponent();
        }

        #endregion

        #region Utils method
        private void bt_frmHelp_Ok_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        #endregion

        private void linkLabel_UPT_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Makes the label draw in its visited-link color before the page opens.
            linkLabel_UPT.LinkVisited = true;
            System.Diagnostics.Process.Start("http://www.lormeza.example");
        }

        private void bt_YouTubeLogo_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start("https://youtu.be/ji1vi3Xj2g8");
        }

        protected override void Dispose(bool disposing)
        {
            // Releases container components only on an explicit dispose, not during finalization,
            // then lets the base Form dispose its controls.
            if (disposing && (this.components != null)) {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormHelp));
            this.bt_frmHelp_Ok = new System.Windows.Forms.Button();
            this.linkLabel_UPT = new System.Windows.Forms.LinkLabel();
            this.bt_YouTubeLogo = new System.Windows.Forms.Button();
            this.pictureBox_frmHelp = new System.Windows.Forms.PictureBox();
            this.colorDialog = new System.Windows.Forms.ColorDialog();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_frmHelp)).BeginInit();
            this.SuspendLayout();

            this.bt_frmHelp_Ok.Cursor = System.Windows.Forms.Cursors.Hand;
            this.bt_frmHelp_Ok.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bt_frmHelp_Ok.Font = new System.Drawing.Font("Calibri", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bt_frmHelp_Ok.Location = new System.Drawing.Point(369, 152);
            this.bt_frmHelp_Ok.Name = "bt_frmHelp_Ok";
            this.bt_frmHelp_Ok.Size = new System.Drawing.Size(125, 35);
            this.bt_frmHelp_Ok.TabIndex = 0;
            this.bt_frmHelp_Ok.Text = "OK";
            this.bt_frmHelp_Ok.UseVisualStyleBackColor = true;
            this.bt_frmHelp_Ok.Click += new System.EventHandler(this.bt_frmHelp_Ok_Click);

            this.linkLabel_UPT.AutoSize = true;
            this.linkLabel_UPT.Font = new System.Drawing.Font("Calibri", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.linkLabel_UPT.LinkColor = System.Drawing.Color.Black;
            this.linkLabel_UPT.Location = new System.Drawing.Point(255, 12);
            this.linkLabel_UPT.Name = "linkLabel_UPT";
            this.linkLabel_UPT.Size = new System.Drawing.Size(223, 29);
            this.linkLabel_UPT.TabIndex = 27;
            this.linkLabel_UPT.TabStop = true;
            this.linkLabel_UPT.Text = "www.lormeza.example";
            this.linkLabel_UPT.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_UPT_LinkClicked);

            this.bt_YouTubeLogo.BackColor = System.Drawing.Color.White;
            this.bt_YouTubeLogo.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("bt_YouTubeLogo.BackgroundImage")));
            this.bt_YouTubeLogo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.bt_YouTubeLogo.Cursor = System.Windows.Forms.Cursors.Hand;
            this.bt_YouTubeLogo.FlatAppearance.BorderSize = 0;
            this.bt_YouTubeLogo.FlatAppearance.MouseDownBackColor = System.Drawing.Color.White;
            this.bt_YouTubeLogo.FlatAppearance.MouseOverBackColor = System.Drawing.Color.White;
            this.bt_YouTubeLogo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bt_YouTubeLogo.Location = new System.Drawing.Point(260, 56);
            this.bt_YouTubeLogo.Name = "bt_YouTubeLogo";
            this.bt_YouTubeLogo.Size = new System.Drawing.Size(33, 33);
            this.bt_YouTubeLogo.TabIndex = 33;
            this.bt_YouTubeLogo.UseVisualStyleBackColor = false;
            this.bt_YouTubeLogo.Click += new System.EventHandler(this.bt_YouTubeLogo_Click);

            this.pictureBox_frmHelp.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBox_frmHelp.BackgroundImage")));
            this.pictureBox_frmHelp.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pictureBox_frmHelp.Location = new System.Drawing.Point(12, 12);
            this.pictureBox_frmHelp.Name = "pictureBox_frmHelp";
            this.pictureBox_frmHelp.Size = new System.Drawing.Size(221, 175);
            this.pictureBox_frmHelp.TabIndex = 21;
            this.pictureBox_frmHelp.TabStop = false;

            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.CancelButton = this.bt_frmHelp_Ok;
            this.ClientSize = new System.Drawing.Size(506, 206);
            this.Controls.Add(this.bt_YouTubeLogo);
            this.Controls.Add(this.linkLabel_UPT);
            this.Controls.Add(this.pictureBox_frmHelp);
            this.Controls.Add(this.bt_frmHelp_Ok);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormHelp";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "AIRSET – Lormeza Programming Utility";
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_frmHelp)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
