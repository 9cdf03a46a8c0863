using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

namespace WindowsFormsApplication_AirSet
{
    public partial class FrmMain : System.Windows.Forms.Form
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Driver and Meter share bt_Set_Mode_Changed, and the four side buttons share
        /// bt_Sub_Func_Click.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmMain));
            this.label_NFC_STATUS = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.tmr_Write = new System.Windows.Forms.Timer(this.components);
            this.tmr_Read = new System.Windows.Forms.Timer(this.components);
            this.colorDialog = new System.Windows.Forms.ColorDialog();
            this.tmr_Connect = new System.Windows.Forms.Timer(this.components);
            this.lab_status = new System.Windows.Forms.Label();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.panel_home = new System.Windows.Forms.Panel();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripBtn_Driver = new System.Windows.Forms.ToolStripButton();
            this.toolStripBtn_Meter = new System.Windows.Forms.ToolStripButton();
            this.toolStripBtn_Dongle = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripBtn_Load = new System.Windows.Forms.ToolStripButton();
            this.toolStripBtn_Save = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripBtn_Read = new System.Windows.Forms.ToolStripButton();
            this.toolStripBtn_Write = new System.Windows.Forms.ToolStripButton();
            this.toolStripBtn_Stop = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStrip2 = new System.Windows.Forms.ToolStrip();
            this.toolStripButton_OTP = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_TMR = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_CLO = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_RCD = new System.Windows.Forms.ToolStripButton();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.bt_Chs = new System.Windows.Forms.Button();
            this.bt_Eng = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lab_TotalSetNum = new System.Windows.Forms.Label();
            this.tmr_Pmr_Read = new System.Windows.Forms.Timer(this.components);
            this.tmr_usb_Read = new System.Windows.Forms.Timer(this.components);
            this.tmr_usb_Write = new System.Windows.Forms.Timer(this.components);
            this.toolStrip1.SuspendLayout();
            this.toolStrip2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();

            this.label_NFC_STATUS.AutoSize = true;
            this.label_NFC_STATUS.Font = new System.Drawing.Font("Calibri", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_NFC_STATUS.ForeColor = System.Drawing.Color.Black;
            this.label_NFC_STATUS.Location = new System.Drawing.Point(130, 615);
            this.label_NFC_STATUS.Name = "label_NFC_STATUS";
            this.label_NFC_STATUS.Size = new System.Drawing.Size(145, 18);
            this.label_NFC_STATUS.TabIndex = 15;
            this.label_NFC_STATUS.Text = "Waitting for Operation";

            this.toolTip1.IsBalloon = true;
            this.toolTip1.ToolTipTitle = "NFC LED Driver";

            this.tmr_Write.Tick += new System.EventHandler(this.timer_WriteNFC_Tick);
            this.tmr_Read.Tick += new System.EventHandler(this.timer_Read_Tick);
            this.tmr_Connect.Tick += new System.EventHandler(this.tmr_Connect_Tick);

            this.lab_status.AutoSize = true;
            this.lab_status.Font = new System.Drawing.Font("Calibri", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lab_status.Location = new System.Drawing.Point(15, 615);
            this.lab_status.Name = "lab_status";
            this.lab_status.Size = new System.Drawing.Size(115, 18);
            this.lab_status.TabIndex = 43;
            this.lab_status.Text = "Operation Status:";

            this.panel_home.Location = new System.Drawing.Point(130, 85);
            this.panel_home.Name = "panel_home";
            this.panel_home.Size = new System.Drawing.Size(820, 520);
            this.panel_home.TabIndex = 66;

            this.toolStrip1.AutoSize = false;
            this.toolStrip1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.toolStrip1.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStrip1.ImageScalingSize = new System.Drawing.Size(60, 60);
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.toolStripBtn_Driver,
                this.toolStripBtn_Meter,
                this.toolStripBtn_Dongle,
                this.toolStripSeparator1,
                this.toolStripBtn_Load,
                this.toolStripBtn_Save,
                this.toolStripSeparator2,
                this.toolStripBtn_Read,
                this.toolStripBtn_Write,
                this.toolStripBtn_Stop,
                this.toolStripSeparator3});
            this.toolStrip1.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.toolStrip1.Location = new System.Drawing.Point(-8, 5);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(980, 80);
            this.toolStrip1.TabIndex = 67;
            this.toolStrip1.Text = "toolStrip1";

            this.toolStripBtn_Driver.ForeColor = System.Drawing.Color.Red;
            this.toolStripBtn_Driver.Image = ((System.Drawing.Image)(resources.GetObject("toolStripBtn_Driver.Image")));
            this.toolStripBtn_Driver.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripBtn_Driver.Margin = new System.Windows.Forms.Padding(15, 1, 0, 2);
            this.toolStripBtn_Driver.Name = "toolStripBtn_Driver";
            this.toolStripBtn_Driver.Size = new System.Drawing.Size(64, 77);
            this.toolStripBtn_Driver.Tag = "1";
            this.toolStripBtn_Driver.Text = "Driver";
            this.toolStripBtn_Driver.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStripBtn_Driver.Click += new System.EventHandler(this.bt_Set_Mode_Changed);

            this.toolStripBtn_Meter.Enabled = false;
            this.toolStripBtn_Meter.Image = ((System.Drawing.Image)(resources.GetObject("toolStripBtn_Meter.Image")));
            this.toolStripBtn_Meter.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripBtn_Meter.Name = "toolStripBtn_Meter";
            this.toolStripBtn_Meter.Size = new System.Drawing.Size(64, 77);
            this.toolStripBtn_Meter.Tag = "0";
            this.toolStripBtn_Meter.Text = "Meter";
            this.toolStripBtn_Meter.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStripBtn_Meter.Click += new System.EventHandler(this.bt_Set_Mode_Changed);

            this.toolStripBtn_Dongle.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.toolStripBtn_Dongle.Enabled = false;
            this.toolStripBtn_Dongle.Image = ((System.Drawing.Image)(resources.GetObject("toolStripBtn_Dongle.Image")));
            this.toolStripBtn_Dongle.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripBtn_Dongle.Margin = new System.Windows.Forms.Padding(0, 1, 5, 2);
            this.toolStripBtn_Dongle.Name = "toolStripBtn_Dongle";
            this.toolStripBtn_Dongle.Size = new System.Drawing.Size(64, 77);
            this.toolStripBtn_Dongle.Text = "Dongle";
            this.toolStripBtn_Dongle.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;

            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 80);

            this.toolStripBtn_Load.Image = ((System.Drawing.Image)(resources.GetObject("toolStripBtn_Load.Image")));
            this.toolStripBtn_Load.Margin = new System.Windows.Forms.Padding(5, 1, 0, 2);
            this.toolStripBtn_Load.Name = "toolStripBtn_Load";
            this.toolStripBtn_Load.Size = new System.Drawing.Size(74, 77);
            this.toolStripBtn_Load.Text = "Load Profile";
            this.toolStripBtn_Load.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStripBtn_Load.Click += new System.EventHandler(this.bt_Import_Click);

            this.toolStripBtn_Save.Image = ((System.Drawing.Image)(resources.GetObject("toolStripBtn_Save.Image")));
            this.toolStripBtn_Save.Margin = new System.Windows.Forms.Padding(0, 1, 5, 2);
            this.toolStripBtn_Save.Name = "toolStripBtn_Save";
            this.toolStripBtn_Save.Size = new System.Drawing.Size(72, 77);
            this.toolStripBtn_Save.Text = "Save Profile";
            this.toolStripBtn_Save.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStripBtn_Save.Click += new System.EventHandler(this.bt_Export_Click);

            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 80);

            this.toolStripBtn_Read.Image = ((System.Drawing.Image)(resources.GetObject("toolStripBtn_Read.Image")));
            this.toolStripBtn_Read.Margin = new System.Windows.Forms.Padding(5, 1, 0, 2);
            this.toolStripBtn_Read.Name = "toolStripBtn_Read";
            this.toolStripBtn_Read.Size = new System.Drawing.Size(64, 77);
            this.toolStripBtn_Read.Text = "Read";
            this.toolStripBtn_Read.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStripBtn_Read.Click += new System.EventHandler(this.bt_Read_NFC_Click);

            this.toolStripBtn_Write.Image = ((System.Drawing.Image)(resources.GetObject("toolStripBtn_Write.Image")));
            this.toolStripBtn_Write.Name = "toolStripBtn_Write";
            this.toolStripBtn_Write.Size = new System.Drawing.Size(64, 77);
            this.toolStripBtn_Write.Text = "Write";
            this.toolStripBtn_Write.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStripBtn_Write.Click += new System.EventHandler(this.bt_Write_NFC_Click);

            this.toolStripBtn_Stop.Image = ((System.Drawing.Image)(resources.GetObject("toolStripBtn_Stop.Image")));
            this.toolStripBtn_Stop.Margin = new System.Windows.Forms.Padding(0, 1, 5, 2);
            this.toolStripBtn_Stop.Name = "toolStripBtn_Stop";
            this.toolStripBtn_Stop.Size = new System.Drawing.Size(64, 77);
            this.toolStripBtn_Stop.Text = "Stop";
            this.toolStripBtn_Stop.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStripBtn_Stop.Visible = false;
            this.toolStripBtn_Stop.Click += new System.EventHandler(this.bt_Stop_NFC_Click);

            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 80);

            this.toolStrip2.AutoSize = false;
            this.toolStrip2.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStrip2.ImageScalingSize = new System.Drawing.Size(80, 80);
            this.toolStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.toolStripButton_OTP,
                this.toolStripButton_TMR,
                this.toolStripButton_CLO,
                this.toolStripButton_RCD});
            this.toolStrip2.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.VerticalStackWithOverflow;
            this.toolStrip2.Location = new System.Drawing.Point(0, 80);
            this.toolStrip2.Name = "toolStrip2";
            this.toolStrip2.Padding = new System.Windows.Forms.Padding(5, 0, 1, 0);
            this.toolStrip2.Size = new System.Drawing.Size(128, 528);
            this.toolStrip2.TabIndex = 68;
            this.toolStrip2.Text = "toolStrip2";

            this.toolStripButton_OTP.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.toolStripButton_OTP.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton_OTP.Image")));
            this.toolStripButton_OTP.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton_OTP.Name = "toolStripButton_OTP";
            this.toolStripButton_OTP.Size = new System.Drawing.Size(121, 101);
            this.toolStripButton_OTP.Text = "Thermal Protection";
            this.toolStripButton_OTP.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStripButton_OTP.Click += new System.EventHandler(this.bt_Sub_Func_Click);

            this.toolStripButton_TMR.Enabled = false;
            this.toolStripButton_TMR.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.toolStripButton_TMR.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton_TMR.Image")));
            this.toolStripButton_TMR.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton_TMR.Name = "toolStripButton_TMR";
            this.toolStripButton_TMR.Size = new System.Drawing.Size(121, 101);
            this.toolStripButton_TMR.Text = "Time Dimming";
            this.toolStripButton_TMR.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStripButton_TMR.Click += new System.EventHandler(this.bt_Sub_Func_Click);

            this.toolStripButton_CLO.Enabled = false;
            this.toolStripButton_CLO.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.toolStripButton_CLO.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton_CLO.Image")));
            this.toolStripButton_CLO.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton_CLO.Name = "toolStripButton_CLO";
            this.toolStripButton_CLO.Size = new System.Drawing.Size(121, 101);
            this.toolStripButton_CLO.Text = "Constant Lumen";
            this.toolStripButton_CLO.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStripButton_CLO.Click += new System.EventHandler(this.bt_Sub_Func_Click);

            this.toolStripButton_RCD.Enabled = false;
            this.toolStripButton_RCD.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.toolStripButton_RCD.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton_RCD.Image")));
            this.toolStripButton_RCD.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton_RCD.Name = "toolStripButton_RCD";
            this.toolStripButton_RCD.Size = new System.Drawing.Size(121, 101);
            this.toolStripButton_RCD.Text = "Historical Records";
            this.toolStripButton_RCD.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStripButton_RCD.ToolTipText = "Historical Records 77";
            this.toolStripButton_RCD.Click += new System.EventHandler(this.bt_Sub_Func_Click);

            this.pictureBox1.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.pictureBox1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.pictureBox1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBox1.BackgroundImage")));
            this.pictureBox1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pictureBox1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBox1.Location = new System.Drawing.Point(669, 16);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(158, 63);
            this.pictureBox1.TabIndex = 69;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Click += new System.EventHandler(this.bt_Help_Click);

            this.bt_Chs.BackColor = System.Drawing.Color.WhiteSmoke;
            this.bt_Chs.Cursor = System.Windows.Forms.Cursors.Hand;
            this.bt_Chs.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bt_Chs.Location = new System.Drawing.Point(869, 47);
            this.bt_Chs.Name = "bt_Chs";
            this.bt_Chs.Size = new System.Drawing.Size(46, 25);
            this.bt_Chs.TabIndex = 70;
            this.bt_Chs.Text = "中文";
            this.bt_Chs.UseVisualStyleBackColor = false;
            this.bt_Chs.Visible = false;
            this.bt_Chs.Click += new System.EventHandler(this.language_switch);

            this.bt_Eng.BackColor = System.Drawing.Color.WhiteSmoke;
            this.bt_Eng.Cursor = System.Windows.Forms.Cursors.Hand;
            this.bt_Eng.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bt_Eng.Font = new System.Drawing.Font("Calibri", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bt_Eng.Location = new System.Drawing.Point(869, 16);
            this.bt_Eng.Name = "bt_Eng";
            this.bt_Eng.Size = new System.Drawing.Size(46, 25);
            this.bt_Eng.TabIndex = 71;
            this.bt_Eng.Text = "EN";
            this.bt_Eng.UseVisualStyleBackColor = false;
            this.bt_Eng.Visible = false;
            this.bt_Eng.Click += new System.EventHandler(this.language_switch);

            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.lab_TotalSetNum);
            this.panel1.Controls.Add(this.lab_status);
            this.panel1.Controls.Add(this.bt_Eng);
            this.panel1.Controls.Add(this.label_NFC_STATUS);
            this.panel1.Controls.Add(this.bt_Chs);
            this.panel1.Controls.Add(this.pictureBox1);
            this.panel1.Controls.Add(this.panel_home);
            this.panel1.Controls.Add(this.toolStrip1);
            this.panel1.Controls.Add(this.toolStrip2);
            this.panel1.Location = new System.Drawing.Point(16, 1);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(973, 645);
            this.panel1.TabIndex = 72;

            this.lab_TotalSetNum.AutoSize = true;
            this.lab_TotalSetNum.Font = new System.Drawing.Font("Calibri", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lab_TotalSetNum.Location = new System.Drawing.Point(693, 615);
            this.lab_TotalSetNum.Name = "lab_TotalSetNum";
            this.lab_TotalSetNum.Size = new System.Drawing.Size(134, 18);
            this.lab_TotalSetNum.TabIndex = 77;
            this.lab_TotalSetNum.Text = "0 driver(s) are set ok";

            this.tmr_Pmr_Read.Tick += new System.EventHandler(this.timer_PMR_Read_Tick);
            this.tmr_usb_Read.Tick += new System.EventHandler(this.timer_usb_Read_Tick);
            this.tmr_usb_Write.Tick += new System.EventHandler(this.timer_usb_Write_Tick);

            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(1008, 661);
            this.Controls.Add(this.panel1);
            this.DoubleBuffered = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(1200, 800);
            this.MinimumSize = new System.Drawing.Size(1024, 700);
            this.Name = "FrmMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Lormeza Programming Utility V1.6";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmMain_FormClosing);
            this.Load += new System.EventHandler(this.FrmMain_Load);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.toolStrip2.ResumeLayout(false);
            this.toolStrip2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
