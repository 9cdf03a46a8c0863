/*
 * Builds the home page as a fixed-pixel layout of labels, a current box and four dimming radio
 * buttons, with Timer disabled. A voltage box runs 0 to 4 in steps of 0.01, beside toggle switches
 * and a large hidden green OK label.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Telerik.WinControls.UI;

namespace WindowsFormsApplication_AirSet
{
    /// <summary>
    /// Home page hosted in panel_home: the driver's model, currents, dimming and the switches.
    /// FrmMain finds every control by its Name.
    /// </summary>
    public class FormHome : Form
    {
        #region Custom component
        private System.ComponentModel.IContainer components;
        #endregion

        #region Custom method
        /// <summary>
        /// Function : Constructor of FormHome
        /// Parameter: None
        /// Return   : None
        /// </summary>
        public FormHome()
        {
            this.InitializeComponent();
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null)) {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Rows step 29 pixels down from y = 12, so Reset Current sits at 186.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();

            this.Controls.Add(new Label() { Name = "lab_Model_Name", Text = "Model Name:", AutoSize = true, Location = new Point(30, 12) });
            this.Controls.Add(new Label() { Name = "drv_name", AutoSize = true, Location = new Point(280, 12) });
            this.Controls.Add(new Label() { Name = "lab_Op_Current", Text = "Output Current:", AutoSize = true, Location = new Point(30, 41) });
            this.Controls.Add(new Label() { Name = "lab_Iout_Read", Text = "0", AutoSize = true, Location = new Point(280, 41) });
            this.Controls.Add(new Label() { Name = "lab_Frm_Home_IOUT_mA", Text = "mA", AutoSize = true, Location = new Point(300, 41) });
            this.Controls.Add(new Label() { Name = "lab_Curr_Range", Text = "Settable Current Range:", AutoSize = true, Location = new Point(30, 70) });
            this.Controls.Add(new Label() { Name = "label_Iout_Range", AutoSize = true, Location = new Point(280, 70) });
            this.Controls.Add(new Label() { Name = "label_Home_mA", Text = "mA", AutoSize = true, Location = new Point(300, 70) });
            this.Controls.Add(new Label() { Name = "lab_Op_Volt", Text = "Output Voltage Range:", AutoSize = true, Location = new Point(30, 99) });
            this.Controls.Add(new Label() { Name = "lab_Op_Pwr", Text = "Output Power Range:", AutoSize = true, Location = new Point(30, 128) });
            this.Controls.Add(new Label() { Name = "lab_Fw_Rev", Text = "Internal Firmware Version: 1.0", AutoSize = true, Location = new Point(30, 157) });

            this.Controls.Add(new Label() { Name = "lab_Set_Curr", Text = "Reset Current:", AutoSize = true, Location = new Point(30, 186) });
            this.Controls.Add(new NumericUpDown() { Name = "Iout_set", Minimum = 0, Maximum = 9999999, Location = new Point(280, 184), Size = new Size(100, 26) });

            this.Controls.Add(new Label() { Name = "lab_Dim_Mode", Text = "Dimming Mode:", AutoSize = true, Location = new Point(30, 215) });
            this.Controls.Add(new RadioButton() { Name = "rBt_Dim_1V9", Text = "1-9V", Size = new Size(85, 24), Location = new Point(280, 213) });
            this.Controls.Add(new RadioButton() { Name = "rBt_Dim_1V10", Text = "1-10V", Size = new Size(85, 24), Location = new Point(370, 213) });
            this.Controls.Add(new RadioButton() { Name = "rBt_Dim_PWM", Text = "PWM", Size = new Size(85, 24), Location = new Point(460, 213) });
            this.Controls.Add(new RadioButton() { Name = "rBt_Dim_TMR", Text = "Timer", Size = new Size(85, 24), Enabled = false, Location = new Point(550, 213) });
            this.Controls.Add(new NumericUpDown() { Name = "dim_volt", Minimum = 0, Maximum = 4, DecimalPlaces = 2, Increment = 0.01M, Location = new Point(280, 242), Size = new Size(100, 26) });
            this.Controls.Add(new RadToggleSwitch() { Name = "radToggleSwt_DimOFF", Text = "Dim-to-Off", AutoSize = true, Location = new Point(400, 244) });
            this.Controls.Add(new RadToggleSwitch() { Name = "radToggleSwt_OFF_R", Text = "Off R", AutoSize = true, Location = new Point(530, 244) });

            this.Controls.Add(new Label() { Name = "lab_CLO_Ena", Text = "Constant Lumen Output", AutoSize = true, Location = new Point(30, 273) });
            this.Controls.Add(new RadToggleSwitch() { Name = "radToggleSwt_CLO", AutoSize = true, Location = new Point(280, 273) });
            this.Controls.Add(new Label() { Name = "lab_OTP_Ena", Text = "External Thermal Protection", AutoSize = true, Location = new Point(30, 302) });
            this.Controls.Add(new RadToggleSwitch() { Name = "radToggleSwt_OTP", AutoSize = true, Location = new Point(280, 302) });

            this.Controls.Add(new Label() { Name = "Flag_OK", Text = "OK", AutoSize = true, Visible = false, ForeColor = Color.Green, Font = new Font("Calibri", 36F, FontStyle.Bold), Location = new Point(660, 12) });

            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(820, 520);
            this.Font = new System.Drawing.Font("Calibri", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "FormHome";
            this.Text = "FormHome";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
