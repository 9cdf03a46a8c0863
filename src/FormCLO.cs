/*
 * Builds the constant lumen page as a fixed-pixel layout of labels, a toggle switch and a bordered
 * panel of numeric boxes. No field refers to any control, so each can only be found by its Name.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Telerik.WinControls.UI;

namespace WindowsFormsApplication_AirSet
{
    /// <summary>
    /// Constant lumen page hosted in panel_home: the operation time with its reset switch, and
    /// fourteen current levels with the times between them.
    /// </summary>
    public class FormCLO : Form
    {
        #region Custom component
        private System.ComponentModel.IContainer components;
        #endregion

        #region Custom method
        /// <summary>
        /// Function : Constructor of FormCLO
        /// Parameter: None
        /// Return   : None
        /// </summary>
        public FormCLO()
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
        /// Row i sits at y = 30 + (i - 1) * 26, so row 14 sits at 368 inside the 405-pixel panel.
        /// Row 14 has no time box, and the first time box allows up to 65535 against 50 for the
        /// others.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();

            this.Controls.Add(new Label() { Name = "lab_Time_CLO", Text = "Total Operation Time:", AutoSize = true, Location = new Point(10, 15) });
            this.Controls.Add(new Label() { Name = "CLO_HOURS", AutoSize = true, Location = new Point(200, 15) });
            this.Controls.Add(new Label() { Name = "lab_Rst_CLO", Text = "Reset Operation Timer", AutoSize = true, Location = new Point(10, 45) });
            this.Controls.Add(new RadToggleSwitch() { Name = "radToggleSwt_CLO_RST", AutoSize = true, Location = new Point(200, 45) });

            // Level n is CLO_Cnn in percent; CLO_T01 is the first time in hours, CLO_T02 to
            // CLO_T13 the next ones in thousands of hours.
            Panel pl_CLO_CFG = new Panel() { Name = "pl_CLO_CFG", BorderStyle = BorderStyle.FixedSingle, Location = new Point(10, 80), Size = new Size(400, 405) };
            pl_CLO_CFG.Controls.Add(new Label() { Name = "lab_Curr_CLO", Text = "Current%", AutoSize = true, Location = new Point(10, 5) });
            pl_CLO_CFG.Controls.Add(new Label() { Name = "lab_kHr_CLO", Text = "kHours", AutoSize = true, Location = new Point(120, 5) });
            pl_CLO_CFG.Controls.Add(new Label() { Name = "lab_Hr_CLO", Text = "Hours", AutoSize = true, Location = new Point(220, 32) });
            for (int i = 1; i <= 14; i++)
            {
                int y = 30 + (i - 1) * 26;
                pl_CLO_CFG.Controls.Add(new NumericUpDown() { Name = "CLO_C" + i.ToString("00"), Maximum = 100, DecimalPlaces = 1, Location = new Point(10, y), Size = new Size(90, 24) });
                if (i <= 13)
                {
                    pl_CLO_CFG.Controls.Add(new NumericUpDown() { Name = "CLO_T" + i.ToString("00"), Maximum = (i == 1) ? 65535 : 50, DecimalPlaces = 1, Location = new Point(120, y), Size = new Size(90, 24) });
                }
            }
            this.Controls.Add(pl_CLO_CFG);

            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(820, 520);
            this.Font = new System.Drawing.Font("Calibri", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "FormCLO";
            this.Text = "FormCLO";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
