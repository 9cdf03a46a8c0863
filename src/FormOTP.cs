using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Telerik.WinControls.UI;

namespace WindowsFormsApplication_AirSet
{
    /// <summary>
    /// Thermal protection page, docked at the bottom of panel_home. Each track bar shows its
    /// value in the label beside it: the temperature bars ten times their value, the derating bars
    /// their value.
    /// </summary>
    public class FormOTP : Form
    {
        #region Custom component
        private System.ComponentModel.IContainer components;
        private Telerik.WinControls.UI.RadTrackBar radTrackBar_Tmp_L;
        private Telerik.WinControls.UI.RadTrackBar radTrackBar_Tmp_M;
        private Telerik.WinControls.UI.RadTrackBar radTrackBar_Tmp_H;
        private Telerik.WinControls.UI.RadTrackBar radTrackBar_Tmp_U;
        private Telerik.WinControls.UI.RadTrackBar radTrackBar_Val_L;
        private Telerik.WinControls.UI.RadTrackBar radTrackBar_Val_H;
        #endregion

        #region Custom method
        /// <summary>
        /// Function : Constructor of FormOTP
        /// Parameter: None
        /// Return   : None
        /// </summary>
        public FormOTP()
        {
            this.InitializeComponent();
            this.Enable_EventHandle();
        }

        /// <summary>
        /// Function : Detach the track bars' change handlers, so values set by code leave the
        ///            labels as they are
        /// Parameter: None
        /// Return   : None
        /// </summary>
        public void Disable_EventHandle()
        {
            foreach (RadTrackBar bar in new RadTrackBar[] { radTrackBar_Tmp_L, radTrackBar_Tmp_M, radTrackBar_Tmp_H, radTrackBar_Tmp_U })
            {
                bar.ValueChanged -= new System.EventHandler(this.radTrackBar_Tmp_ValueChanged);
            }
            foreach (RadTrackBar bar in new RadTrackBar[] { radTrackBar_Val_L, radTrackBar_Val_H })
            {
                bar.ValueChanged -= new System.EventHandler(this.radTrackBar_Val_ValueChanged);
            }
        }

        /// <summary>
        /// Function : Attach the track bars' change handlers again
        /// Parameter: None
        /// Return   : None
        /// </summary>
        public void Enable_EventHandle()
        {
            foreach (RadTrackBar bar in new RadTrackBar[] { radTrackBar_Tmp_L, radTrackBar_Tmp_M, radTrackBar_Tmp_H, radTrackBar_Tmp_U })
            {
                bar.ValueChanged += new System.EventHandler(this.radTrackBar_Tmp_ValueChanged);
            }
            foreach (RadTrackBar bar in new RadTrackBar[] { radTrackBar_Val_L, radTrackBar_Val_H })
            {
                bar.ValueChanged += new System.EventHandler(this.radTrackBar_Val_ValueChanged);
            }
        }

        #endregion

        #region Utils method
        private void radTrackBar_Tmp_ValueChanged(object sender, EventArgs e)
        {
            // Tag holds the label of the bar.
            ((Label)((RadTrackBar)sender).Tag).Text = Convert.ToString(((RadTrackBar)sender).Value * 10);
        }

        private void radTrackBar_Val_ValueChanged(object sender, EventArgs e)
        {
            ((Label)((RadTrackBar)sender).Tag).Text = Convert.ToString(((RadTrackBar)sender).Value);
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
        /// Function : Make a track bar with its value label at (x, y)
        /// Parameter: name, label name, maximum, place
        /// Return   : the track bar
        /// </summary>
        private RadTrackBar AddTrackBar(string name, string labelName, int maximum, int x, int y)
        {
            Label label = new Label() { Name = labelName, Text = "0", AutoSize = true, Location = new Point(x + 205, y + 5) };
            RadTrackBar bar = new RadTrackBar() { Name = name, Maximum = maximum, TickStyle = TickStyle.None, Tag = label, Location = new Point(x, y), Size = new Size(200, 30) };
            this.Controls.Add(bar);
            this.Controls.Add(label);
            return bar;
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();

            this.Controls.Add(new Label() { Name = "lab_NTC_STATUS", AutoSize = true, Location = new Point(10, 10) });
            this.Controls.Add(new Label() { Name = "lab_Res_Val", Text = "Resistor Value", AutoSize = true, Location = new Point(10, 45) });
            this.Controls.Add(new Label() { Name = "lab_Derate_Val", Text = "Derated Value", AutoSize = true, Location = new Point(550, 45) });
            this.radTrackBar_Tmp_L = this.AddTrackBar("radTrackBar_Tmp_L", "OTP_TMP_L", 1600, 10, 80);
            this.radTrackBar_Tmp_H = this.AddTrackBar("radTrackBar_Tmp_H", "OTP_TMP_H", 1600, 10, 130);
            this.radTrackBar_Tmp_M = this.AddTrackBar("radTrackBar_Tmp_M", "OTP_TMP_M", 1600, 280, 80);
            this.radTrackBar_Tmp_U = this.AddTrackBar("radTrackBar_Tmp_U", "OTP_TMP_U", 1600, 280, 130);
            this.radTrackBar_Val_L = this.AddTrackBar("radTrackBar_Val_L", "OTP_VAL_L", 100, 550, 80);
            this.radTrackBar_Val_H = this.AddTrackBar("radTrackBar_Val_H", "OTP_VAL_H", 100, 550, 130);

            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(820, 200);
            this.Font = new System.Drawing.Font("Calibri", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "FormOTP";
            this.Text = "FormOTP";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
