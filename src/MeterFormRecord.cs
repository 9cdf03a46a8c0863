/*
 * Builds the records page: three labels that start at "0" across the top, and below them a
 * read-only, multiline, vertically scrolling text box. No field refers to any control, so each is
 * reached by its Name.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Telerik.WinControls.UI;

namespace WindowsFormsApplication_AirSet
{
    /// <summary>
    /// Historical records page hosted in panel_home: the meter's total hours, peak voltage and
    /// peak temperature, and the list of its records.
    /// </summary>
    public class MeterFormRecord : Form
    {
        #region Custom component
        private System.ComponentModel.IContainer components;
        #endregion

        #region Custom method
        /// <summary>
        /// Function : Constructor of MeterFormRecord
        /// Parameter: None
        /// Return   : None
        /// </summary>
        public MeterFormRecord()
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
        /// The text box at (20, 50) sized 780 by 450 ends at (800, 500), leaving 20-pixel margins
        /// inside the 820 by 520 client area.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();

            this.Controls.Add(new Label() { Name = "lab_TotalHours", Text = "0", AutoSize = true, Location = new Point(20, 15) });
            this.Controls.Add(new Label() { Name = "label_MaxVolt", Text = "0", AutoSize = true, Location = new Point(280, 15) });
            this.Controls.Add(new Label() { Name = "lab_MaxTemp", Text = "0", AutoSize = true, Location = new Point(550, 15) });
            this.Controls.Add(new RadTextBox() { Name = "radTextBox_PMR", Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical, Location = new Point(20, 50), Size = new Size(780, 450) });

            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(820, 520);
            this.Font = new System.Drawing.Font("Calibri", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "MeterFormRecord";
            this.Text = "MeterFormRecord";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
