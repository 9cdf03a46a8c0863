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

        private void InitializeComponent()
        {
            this.SuspendLayout();

            this.Controls.Add(new Label() { Name = "lab_Model_Name", Text = "Model Name:", AutoSize = true, Location = new Point(30, 30) });
            this.Controls.Add(new Label() { Name = "drv_name", AutoSize = true, Location = new Point(280, 30) });
            this.Controls.Add(new Label() { Name = "lab_Op_Current", Text = "Output Current:", AutoSize = true, Location = new Point(30, 70) });
            this.Controls.Add(new Label() { Name = "lab_Iout_Read", Text = "0", AutoSize = true, Location = new Point(280, 70) });
            this.Controls.Add(new Label() { Name = "lab_Frm_Home_IOUT_mA", Text = "mA", AutoSize = true, Location = new Point(300, 70) });
            this.Controls.Add(new Label() { Name = "lab_Curr_Range", Text = "Settable Current Range:", AutoSize = true, Location = new Point(30, 110) });
            this.Controls.Add(new Label() { Name = "label_Iout_Range", AutoSize = true, Location = new Point(280, 110) });
            this.Controls.Add(new Label() { Name = "label_Home_mA", Text = "mA", AutoSize = true, Location = new Point(300, 110) });
            this.Controls.Add(new Label() { Name = "lab_Op_Volt", Text = "Output Voltage Range:", AutoSize = true, Location = new Point(30, 150) });
            this.Controls.Add(new Label() { Name = "lab_Op_Pwr", Text = "Output Power Range:", AutoSize = true, Location = new Point(30, 190) });
            this.Controls.Add(new Label() { Name = "lab_Fw_Rev", Text = "Internal Firmware Version: 1.0", AutoSize = true, Location = new Point(30, 230) });

            this.Controls.Add(new Label() { Name = "lab_Set_Curr", Text = "Reset Current:", AutoSize = true, Location = new Point(30, 270) });
            this.Controls.Add(new NumericUpDown() { Name = "Iout_set", Minimum = 0, Maximum = 9999999, Location = new Point(280, 268), Size = new Size(100, 26) });

            this.Controls.Add(new Label() { Name = "lab_Dim_Mode", Text = "Dimming Mode:", AutoSize = true, Location = new Point(30, 310) });
            this.Controls.Add(new RadioButton() { Name = "rBt_Dim_1V9", Text = "1-9V", AutoSize = true, Location = new Point(280, 308) });
            this.Controls.Add(new RadioButton() { Name = "rBt_Dim_1V10", Text = "1-10V", AutoSize = true, Location = new Point(370, 308) });
            this.Controls.Add(new RadioButton() { Name = "rBt_Dim_PWM", Text = "PWM", AutoSize = true, Location = new Point(460, 308) });
            this.Controls.Add(new RadioButton() { Name = "rBt_Dim_TMR", Text = "Timer", AutoSize = true, Enabled = false, Location = new Point(550, 308) });
            this.Controls.Add(new NumericUpDown() { Name = "dim_volt", Minimum = 0, Maximum = 4, DecimalPlaces = 2, Increment = 0.01M, Location = new Point(280, 346), Size = new Size(100, 26) });
            this.Controls.Add(new RadToggleSwitch() { Name = "radToggleSwt_DimOFF", Text = "Dim-to-Off", AutoSize = true, Location = new Point(400, 348) });
            this.Controls.Add(new RadToggleSwitch() { Name = "radToggleSwt_OFF_R", Text = "Off R", AutoSize = true, Location = new Point(530, 348) });

            this.Controls.Add(new Label() { Name = "lab_CLO_Ena", Text = "Constant Lumen Output", AutoSize = true, Location = new Point(30, 390) });
            this.Controls.Add(new RadToggleSwitch() { Name = "radToggleSwt_CLO", AutoSize = true, Location = new Point(280, 390) });
            this.Controls.Add(new Label() { Name = "lab_OTP_Ena", Text = "External Thermal Protection", AutoSize = true, Location = new Point(30, 430) });
            this.Controls.Add(new RadToggleSwitch() { Name = "radToggleSwt_OTP", AutoSize = true, Location = new Point(280, 430) });

            this.Controls.Add(new Label() { Name = "Flag_OK", Text = "OK", AutoSize = true, Visible = false, ForeColor = Color.Green, Font = new Font("Calibri", 36F, FontStyle.Bold), Location = new Point(660, 30) });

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
