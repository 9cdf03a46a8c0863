using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace WindowsFormsApplication_AirSet
{
    /// <summary>
    /// Time dimming page hosted in panel_home: one panel a mode (fixed, percentage, midnight), each
    /// with six levels, five times and a fade time; the adaptive modes add a power-on time and the
    /// midnight mode the time of midnight.
    /// </summary>
    public class FormTmrDim : Form
    {
        #region Custom component
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.RadioButton rBt_M_F;
        private System.Windows.Forms.RadioButton rBt_M_P;
        private System.Windows.Forms.RadioButton rBt_M_Mid;
        private System.Windows.Forms.NumericUpDown PwrOnTime_Pcnt;
        private System.Windows.Forms.NumericUpDown PwrOnTime_Mid;
        private System.Windows.Forms.ComboBox MidNight_Set;
        #endregion

        #region Custom method
        /// <summary>
        /// Function : Constructor of FormTmrDim
        /// Parameter: None
        /// Return   : None
        /// </summary>
        public FormTmrDim()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Function : Power-on time of the selected adaptive mode
        /// Parameter: None
        /// Return   : half hours, 0xFF when the fixed mode or no mode is selected
        /// </summary>
        public byte Get_Pwr_On_Time()
        {
            if (rBt_M_P.Checked)
            {
                return (byte)(PwrOnTime_Pcnt.Value * 2);
            }
            if (rBt_M_Mid.Checked)
            {
                return (byte)(PwrOnTime_Mid.Value * 2);
            }
            return byte.MaxValue;
        }

        /// <summary>
        /// Function : Set the power-on time of both adaptive modes
        /// Parameter: hours
        /// Return   : None
        /// </summary>
        public void Set_Pwr_On_Time(decimal hours)
        {
            PwrOnTime_Pcnt.Value = hours;
            PwrOnTime_Mid.Value = hours;
        }

        /// <summary>
        /// Function : Select the time of midnight from the driver's code
        /// Parameter: code, 0x0C for 21:00 up to 0x18 for 03:00 in half hours
        /// Return   : None; any other code selects 00:00
        /// </summary>
        public void Set_MidNight(byte code)
        {
            MidNight_Set.SelectedIndex = (code >= 0x0C && code <= 0x18) ? code - 0x0C : 0x12 - 0x0C;
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null)) {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private static void AddLabel(Control parent, string name, string text, int x, int y)
        {
            parent.Controls.Add(new Label() { Name = name, Text = text, AutoSize = true, Location = new Point(x, y + 2) });
        }

        private static NumericUpDown AddNumeric(Control parent, string name, decimal maximum, int decimals, int x, int y)
        {
            NumericUpDown num = new NumericUpDown() { Name = name, Maximum = maximum, DecimalPlaces = decimals, Location = new Point(x, y), Size = new Size(70, 26) };
            parent.Controls.Add(num);
            return num;
        }

        /// <summary>
        /// Function : Make one mode's panel: levels 1 to 6 in percent, times 1 to 5 (the first in
        ///            seconds where firstInSeconds, the others in hours) and the fade time
        /// Parameter: panel name, suffix of the fields' names, prefix of the labels' names, place
        /// Return   : the panel
        /// </summary>
        private Panel AddTimerPanel(string name, string suffix, string labelPrefix, bool firstInSeconds, int x)
        {
            Panel panel = new Panel() { Name = name, BorderStyle = BorderStyle.FixedSingle, Location = new Point(x, 50), Size = new Size(268, 330) };
            for (int i = 1; i <= 6; i++)
            {
                int y = 10 + (i - 1) * 32;
                AddNumeric(panel, "TmDim_Lev" + i + suffix, 100, 0, 10, y);
                if (i <= 5)
                {
                    bool seconds = (i == 1) && firstInSeconds;
                    AddNumeric(panel, "TmDim_Tim" + i + suffix, seconds ? 60 : 8, seconds ? 0 : 1, 122, y);
                    AddLabel(panel, labelPrefix + "T" + i, seconds ? "Seconds" : "Hours", 194, y);
                }
            }
            AddLabel(panel, labelPrefix + "FadeTime", "FadeTime", 10, 210);
            AddNumeric(panel, "Fadetime" + suffix, 1800, 0, 122, 210);
            AddLabel(panel, labelPrefix + "T6", "Seconds", 194, 210);
            this.Controls.Add(panel);
            return panel;
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();

            this.rBt_M_F = new RadioButton() { Name = "rBt_M_F", Text = "Traditional", Size = new Size(200, 24), Location = new Point(10, 15) };
            this.rBt_M_P = new RadioButton() { Name = "rBt_M_P", Text = "Adapt-MidNight", Size = new Size(200, 24), Location = new Point(280, 15) };
            this.rBt_M_Mid = new RadioButton() { Name = "rBt_M_Mid", Text = "Adapt-Percentage", Size = new Size(200, 24), Location = new Point(550, 15) };
            this.Controls.Add(this.rBt_M_F);
            this.Controls.Add(this.rBt_M_P);
            this.Controls.Add(this.rBt_M_Mid);

            this.AddTimerPanel("pl_Tmr_F", "", "lab_Tmr_Fixed_", true, 10);

            Panel pl_Tmr_P = this.AddTimerPanel("pl_Tmr_P", "_Pcnt", "lab_Tmr_Pcnt_", true, 280);
            AddLabel(pl_Tmr_P, "lab_Tmr_Pcnt_PwrOn", "PowerOn Time", 10, 245);
            this.PwrOnTime_Pcnt = AddNumeric(pl_Tmr_P, "PwrOnTime_Pcnt", 127.5M, 1, 122, 245);
            this.PwrOnTime_Pcnt.Increment = 0.5M;
            AddLabel(pl_Tmr_P, "lab_Tmr_Pcnt_T7", "Hours", 194, 245);

            Panel pl_Tmr_Mid = this.AddTimerPanel("pl_Tmr_Mid", "_Mid", "lab_Tmr_Mid_", false, 550);
            AddLabel(pl_Tmr_Mid, "lab_Tmr_Mid_PwrOn", "PowerOn Time", 10, 245);
            this.PwrOnTime_Mid = AddNumeric(pl_Tmr_Mid, "PwrOnTime_Mid", 127.5M, 1, 122, 245);
            this.PwrOnTime_Mid.Increment = 0.5M;
            AddLabel(pl_Tmr_Mid, "lab_Tmr_Mid_T7", "Hours", 194, 245);
            AddLabel(pl_Tmr_Mid, "lab_MidNight", "Mid-Night", 10, 280);
            this.MidNight_Set = new ComboBox() { Name = "MidNight_Set", DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(122, 280), Size = new Size(80, 26) };
            this.MidNight_Set.Items.AddRange(new object[] {
                "21:00", "21:30", "22:00", "22:30", "23:00", "23:30", "00:00",
                "00:30", "01:00", "01:30", "02:00", "02:30", "03:00"});
            pl_Tmr_Mid.Controls.Add(this.MidNight_Set);

            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(820, 520);
            this.Font = new System.Drawing.Font("Calibri", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "FormTmrDim";
            this.Text = "FormTmrDim";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
