/*
 * Checks reading settings from an LED driver and writing them to it through the programmer, using
 * the SimulatedProgrammer that Window.Start places in CH9326DLL.Programmer. A test may change that
 * object's Current or DriverAttached before clicking Read or Write. Window.Click waits until both
 * buttons are enabled again, and only then are the status label and page controls inspected.
 * Writes are checked on the driver object's fields, and a later read checks that the same values
 * come back into the pages.
 */
using System;
using System.Windows.Forms;
using NUnit.Framework;
using Telerik.WinControls.UI;

namespace WindowsFormsApplication_AirSet.Tests
{
    [TestFixture, RequiresSTA]
    public class ProgrammerTests
    {
        /// <summary>
        /// The status texts are compared exactly as the window shows them, spelling included.
        /// </summary>
        private const string ReadOk = "Read LED driver parameters OK";
        private const string CommunicationFails = "Error,communcation fails, please try to read/set LED driver again";

        [Test]
        public void ReadShowsTheDriversSettings()
        {
            using (FrmMain main = Window.Start())
            {
                // The programmer is taken after Start, because Start replaces it with a new one
                // for each test.
                SimulatedProgrammer driver = CH9326DLL.Programmer;
                Window.Click(main, "toolStripBtn_Read");

                FormHome home = Window.Page<FormHome>(main);
                FormOTP otp = Window.Page<FormOTP>(main);
                Assert.AreEqual(ReadOk, Window.Status(main));
                Assert.IsTrue(Window.Find<Label>(home, "Flag_OK").Visible);
                Assert.AreEqual(driver.ModelName, Window.Find<Label>(home, "drv_name").Text);
                Assert.AreEqual("Driver Firmware Version: 2.5", Window.Find<Label>(home, "lab_Fw_Rev").Text);
                // A fresh driver reports a current of 700 inside its 1050-350 range, dimming of
                // 0.70 at rBt_Dim_1V10, and thermal bars of 850, 600 and 50. OTP_TMP_U shows 8500,
                // ten times its bar.
                Assert.AreEqual("1050-350", Window.Find<Label>(home, "label_Iout_Range").Text);
                Assert.AreEqual("700", Window.Find<Label>(home, "lab_Iout_Read").Text);
                Assert.AreEqual(700, Window.Find<NumericUpDown>(home, "Iout_set").Value);
                Assert.IsTrue(Window.Find<RadioButton>(home, "rBt_Dim_1V10").Checked);
                Assert.AreEqual(0.70M, Window.Find<NumericUpDown>(home, "dim_volt").Value);
                Assert.AreEqual(850, Window.Find<RadTrackBar>(otp, "radTrackBar_Tmp_U").Value);
                Assert.AreEqual(600, Window.Find<RadTrackBar>(otp, "radTrackBar_Tmp_H").Value);
                Assert.AreEqual(50, Window.Find<RadTrackBar>(otp, "radTrackBar_Val_H").Value);
                Assert.AreEqual("8500", Window.Find<Label>(otp, "OTP_TMP_U").Text);
                Assert.AreEqual("NTC parameters read OK", Window.Find<Label>(otp, "lab_NTC_STATUS").Text);
            }
        }

        [Test]
        public void ReadOfACurrentOutsideTheRangeEndsTheRead()
        {
            using (FrmMain main = Window.Start())
            {
                // A current of 1200 lies above the 1050 top of the driver's range. The read still
                // reports OK and shows 1200 as read, while Iout_set ends at 1050 and dimming stays
                // at rBt_Dim_1V10.
                CH9326DLL.Programmer.Current = 1200;
                Window.Click(main, "toolStripBtn_Read");

                FormHome home = Window.Page<FormHome>(main);
                Assert.AreEqual(ReadOk, Window.Status(main));
                Assert.AreEqual("1200", Window.Find<Label>(home, "lab_Iout_Read").Text);
                Assert.AreEqual(1050, Window.Find<NumericUpDown>(home, "Iout_set").Value);
                Assert.IsTrue(Window.Find<RadioButton>(home, "rBt_Dim_1V10").Checked);
            }
        }

        [Test]
        public void ReadWithoutDriverFails()
        {
            using (FrmMain main = Window.Start())
            {
                // With no driver attached the read ends in the communication error and Flag_OK
                // stays hidden.
                CH9326DLL.Programmer.DriverAttached = false;
                Window.Click(main, "toolStripBtn_Read");

                Assert.AreEqual(CommunicationFails, Window.Status(main));
                Assert.IsFalse(Window.Find<Label>(Window.Page<FormHome>(main), "Flag_OK").Visible);
            }
        }

        [Test]
        public void WriteSetsTheDriverAndReadShowsItBack()
        {
            using (FrmMain main = Window.Start())
            {
                SimulatedProgrammer driver = CH9326DLL.Programmer;
                FormHome home = Window.Page<FormHome>(main);
                FormOTP otp = Window.Page<FormOTP>(main);
                // The read fills the pages from the driver first; only five settings are then
                // changed before the write.
                Window.Click(main, "toolStripBtn_Read");

                Window.Find<NumericUpDown>(home, "Iout_set").Value = 900;
                Window.Find<RadioButton>(home, "rBt_Dim_PWM").Checked = true;
                Window.Find<NumericUpDown>(home, "dim_volt").Value = 1.25M;
                Window.Find<RadTrackBar>(otp, "radTrackBar_Tmp_U").Value = 1000;
                Window.Find<RadTrackBar>(otp, "radTrackBar_Tmp_H").Value = 700;
                Window.Click(main, "toolStripBtn_Write");

                Assert.AreEqual("Set up over and verify OK", Window.Status(main));
                Assert.AreEqual("1 driver(s) are set ok", Window.Field<Label>(main, "lab_TotalSetNum").Text);
                // The driver holds what was written: a current of 900, rBt_Dim_PWM as DimMode 3,
                // and 1.25 as DimVolt 125 in hundredths. Tmp_U's 1000 arrives as NtcH 10000 and
                // Tmp_H's 700 as NtcU 7000, each ten times the bar value.
                Assert.AreEqual(900, driver.Current);
                Assert.AreEqual(3, driver.DimMode);
                Assert.AreEqual(125, driver.DimVolt);
                Assert.AreEqual(10000, driver.NtcH);
                Assert.AreEqual(7000, driver.NtcU);
                // Derating stays 50 because Val_H keeps the 50 from the first read.
                Assert.AreEqual(50, driver.Derating);

                // Each written control is changed before the read, so the assertions after it pass
                // only if the read restores them from the driver.
                Window.Find<NumericUpDown>(home, "Iout_set").Value = 400;
                Window.Find<RadioButton>(home, "rBt_Dim_1V9").Checked = true;
                Window.Find<NumericUpDown>(home, "dim_volt").Value = 0;
                Window.Find<RadTrackBar>(otp, "radTrackBar_Tmp_U").Value = 0;
                Window.Find<RadTrackBar>(otp, "radTrackBar_Tmp_H").Value = 0;
                Window.Click(main, "toolStripBtn_Read");

                Assert.AreEqual(ReadOk, Window.Status(main));
                Assert.AreEqual(900, Window.Find<NumericUpDown>(home, "Iout_set").Value);
                Assert.IsTrue(Window.Find<RadioButton>(home, "rBt_Dim_PWM").Checked);
                Assert.AreEqual(1.25M, Window.Find<NumericUpDown>(home, "dim_volt").Value);
                Assert.AreEqual(1000, Window.Find<RadTrackBar>(otp, "radTrackBar_Tmp_U").Value);
                Assert.AreEqual(700, Window.Find<RadTrackBar>(otp, "radTrackBar_Tmp_H").Value);
            }
        }

        [Test]
        public void WriteOfNoCurrentAsksForAnotherAndSendsNothing()
        {
            using (FrmMain main = Window.Start())
            {
                // A current of zero is refused before anything is sent, so the driver keeps the
                // 700 it started with.
                Window.Find<NumericUpDown>(Window.Page<FormHome>(main), "Iout_set").Value = 0;
                Window.Click(main, "toolStripBtn_Write");

                Assert.AreEqual("Set current value is out of range, please re-input", Window.Status(main));
                Assert.AreEqual(700, CH9326DLL.Programmer.Current);
            }
        }

        [Test]
        public void WriteWithoutDriverFailsAndEnablesTheButtons()
        {
            using (FrmMain main = Window.Start())
            {
                CH9326DLL.Programmer.DriverAttached = false;
                Window.Find<NumericUpDown>(Window.Page<FormHome>(main), "Iout_set").Value = 900;
                Window.Click(main, "toolStripBtn_Write");

                // After a failed write, Load and Save must be enabled again, and the count label
                // must not report a driver as set.
                Assert.AreEqual(CommunicationFails, Window.Status(main));
                StringAssert.DoesNotContain("set ok", Window.Field<Label>(main, "lab_TotalSetNum").Text);
                Assert.IsTrue(Window.Field<ToolStripButton>(main, "toolStripBtn_Load").Enabled);
                Assert.IsTrue(Window.Field<ToolStripButton>(main, "toolStripBtn_Save").Enabled);
                Assert.AreEqual(700, CH9326DLL.Programmer.Current);
            }
        }

        [Test]
        public void WriteOfACurrentTheDriverRefusesReportsNoDriver()
        {
            using (FrmMain main = Window.Start())
            {
                SimulatedProgrammer driver = CH9326DLL.Programmer;
                // A current of 2000 is one the driver refuses; the write reports that no driver
                // was detected, the driver's current stays 700 and its DimMode is checked as 9.
                Window.Find<NumericUpDown>(Window.Page<FormHome>(main), "Iout_set").Value = 2000;
                Window.Find<RadioButton>(Window.Page<FormHome>(main), "rBt_Dim_1V9").Checked = true;
                Window.Click(main, "toolStripBtn_Write");

                Assert.AreEqual("Error,No LED driver detected", Window.Status(main));
                Assert.AreEqual(700, driver.Current);
                Assert.AreEqual(9, driver.DimMode);
            }
        }
    }
}
