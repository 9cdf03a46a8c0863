/*
 * Checks the window's start state, the thermal protection page toggle and its track bar labels,
 * the help window opened from pictureBox1, and the CRC-8 checksum. The window tests go through
 * Window.Start, which waits for the programmer firmware status; the checksum test builds only a
 * CheckSum.CRC.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using NUnit.Framework;
using Telerik.WinControls.UI;

namespace WindowsFormsApplication_AirSet.Tests
{
    [TestFixture, RequiresSTA]
    public class StartTests
    {
        [Test]
        public void StartShowsHomeHoldsPagesAndAsksProgrammerFirmware()
        {
            using (FrmMain main = Window.Start())
            {
                // Of the pages held in panel_home, only Home is visible at start.
                Assert.IsTrue(Window.Page<FormHome>(main).Visible);
                Assert.IsFalse(Window.Page<FormOTP>(main).Visible);
                Assert.IsFalse(Window.Page<FormTmrDim>(main).Visible);
                Assert.IsFalse(Window.Page<FormCLO>(main).Visible);
                Assert.IsFalse(Window.Page<MeterFormRecord>(main).Visible);
                SimulatedProgrammer programmer = CH9326DLL.Programmer;
                // The status joins the programmer's model, version and revision as queried at
                // start.
                Assert.AreEqual("Programmer Firmware Version " + programmer.Model + " " + programmer.Version + "." + programmer.Revision, Window.Status(main));
            }
        }

        [Test]
        public void ThermalProtectionButtonTogglesPageAndTrackBarsWriteTheirLabels()
        {
            using (FrmMain main = Window.Start())
            {
                ToolStripButton button = Window.Field<ToolStripButton>(main, "toolStripButton_OTP");
                FormOTP otp = Window.Page<FormOTP>(main);
                // The first click shows the page and turns the button gray; the second click hides
                // the page again.
                button.PerformClick();
                Assert.IsTrue(otp.Visible);
                Assert.AreEqual(Color.Gray, button.BackColor);
                button.PerformClick();
                Assert.IsFalse(otp.Visible);

                RadTrackBar bar = Window.Find<RadTrackBar>(otp, "radTrackBar_Tmp_H");
                Label label = Window.Find<Label>(otp, "OTP_TMP_H");
                // While the handler is attached, the label shows ten times the bar value. After
                // Disable_EventHandle, setting the bar to 90 leaves the label at 850, until
                // Enable_EventHandle brings the updates back.
                bar.Value = 85;
                Assert.AreEqual("850", label.Text);
                otp.Disable_EventHandle();
                bar.Value = 90;
                Assert.AreEqual("850", label.Text);
                otp.Enable_EventHandle();
                bar.Value = 95;
                Assert.AreEqual("950", label.Text);
            }
        }

        [Test]
        public void HelpOpensWithBothImagesAndClosesWithOk()
        {
            using (FrmMain main = Window.Start())
            {
                FormHelp shown = null;
                // The click may not return while the help window is open, so a Windows Forms timer
                // polls every 300 ms. It finds the window among the open forms, checks both images
                // and presses OK to close it.
                Timer close = new Timer() { Interval = 300 };
                close.Tick += (sender, e) =>
                {
                    shown = Application.OpenForms.OfType<FormHelp>().FirstOrDefault();
                    if (shown != null)
                    {
                        close.Stop();
                        Assert.IsNotNull(Window.Find<PictureBox>(shown, "pictureBox_frmHelp").BackgroundImage);
                        Assert.IsNotNull(Window.Find<Button>(shown, "bt_YouTubeLogo").BackgroundImage);
                        Window.Find<Button>(shown, "bt_frmHelp_Ok").PerformClick();
                    }
                };
                close.Start();
                // PictureBox has no PerformClick, so the protected OnClick is invoked through
                // reflection to raise its Click event.
                typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Window.Field<PictureBox>(main, "pictureBox1"), new object[] { EventArgs.Empty });
                close.Dispose();
                // Once the click has returned, a found window that is no longer visible shows that
                // help opened and that OK closed it.
                Assert.IsNotNull(shown);
                Assert.IsFalse(shown.Visible);
            }
        }

        [Test]
        public void ChecksumIsCrc8AndZeroOverABlockEndingInItsCrc()
        {
            CheckSum.CRC crc = new CheckSum.CRC();
            // 0xF4 is the published CRC-8 check value for the ASCII digits 1 to 9, computed with
            // polynomial 0x07, a zero start value and no final XOR.
            Assert.AreEqual(0xF4, crc.GetChecksum(Encoding.ASCII.GetBytes("123456789"), 0, 9));

            byte[] block = new byte[32];
            // The fixed seed gives the same block on every run. Storing the CRC of the first 31
            // bytes in the last byte makes the CRC over all 32 bytes zero, which holds for a CRC
            // with no final XOR.
            new Random(7).NextBytes(block);
            block[31] = crc.GetChecksum(block, 0, 31);
            Assert.AreEqual(0, crc.GetChecksum(block, 0, 32));
        }
    }
}
