/*
 * Checks that saving the pages to an XML file and loading it back restores their settings. It also
 * checks that a load skips a current or dim value out of range, and that a file that is not XML
 * leaves the pages as they were. Each test opens a fresh window through Window.Start and sets
 * controls found by name on the Home, timer-dimming, CLO and thermal protection pages. It then
 * presses Save or Load, with Window.ClickWithFile answering the file dialog with a temporary path.
 * The saved file is read with XmlDocument and checked before the controls are reset and loaded
 * again.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using NUnit.Framework;
using Telerik.WinControls.UI;

namespace WindowsFormsApplication_AirSet.Tests
{
    [TestFixture, RequiresSTA]
    public class ProfileTests
    {
        /// <summary>
        /// Timer-dimming field names pair with TimerValues by index; the twelve values are set in
        /// this order and compared in the same order after the load, and 1.5 checks that a fraction
        /// survives the round trip.
        /// </summary>
        private static readonly string[] TimerFields = {
            "TmDim_Lev1_Pcnt", "TmDim_Lev2_Pcnt", "TmDim_Lev3_Pcnt", "TmDim_Lev4_Pcnt", "TmDim_Lev5_Pcnt", "TmDim_Lev6_Pcnt",
            "TmDim_Tim1_Pcnt", "TmDim_Tim2_Pcnt", "TmDim_Tim3_Pcnt", "TmDim_Tim4_Pcnt", "TmDim_Tim5_Pcnt", "Fadetime_Pcnt" };
        private static readonly decimal[] TimerValues = { 100, 80, 60, 50, 40, 30, 20, 2, 3, 1.5M, 4, 900 };
        /// <summary>
        /// CLO field names pair with CloValues by index; 92.5 and 45.5 check that fractions survive
        /// saving and loading.
        /// </summary>
        private static readonly string[] CloFields = { "CLO_C01", "CLO_C07", "CLO_C14", "CLO_T01", "CLO_T13" };
        private static readonly decimal[] CloValues = { 100, 92.5M, 80, 1000, 45.5M };

        private static string NewPath()
        {
            // A fresh GUID in the name, formatted as N (32 hex digits, no hyphens), keeps each
            // test's file apart from any other file in the shared temp folder.
            return Path.Combine(Path.GetTempPath(), "airset-" + Guid.NewGuid().ToString("N") + ".xml");
        }

        [Test]
        public void SaveThenLoadKeepsEveryPagesSettings()
        {
            using (FrmMain main = Window.Start())
            {
                FormHome home = Window.Page<FormHome>(main);
                FormTmrDim timer = Window.Page<FormTmrDim>(main);
                FormCLO clo = Window.Page<FormCLO>(main);
                FormOTP otp = Window.Page<FormOTP>(main);
                // Each setting here gets a value other than the one it is reset to later, so the
                // assertions after the load pass only if the file restores it.
                Window.Find<Label>(home, "drv_name").Text = "LZ40W-TEST";
                Window.Find<NumericUpDown>(home, "Iout_set").Value = 850;
                Window.Find<NumericUpDown>(home, "dim_volt").Value = 1.5M;
                Window.Find<RadioButton>(home, "rBt_Dim_TMR").Checked = true;
                Window.Find<RadToggleSwitch>(home, "radToggleSwt_CLO").Value = true;
                Window.Find<RadioButton>(timer, "rBt_M_P").Checked = true;
                for (int i = 0; i < TimerFields.Length; i++)
                {
                    Window.Find<NumericUpDown>(timer, TimerFields[i]).Value = TimerValues[i];
                }
                Window.Find<NumericUpDown>(timer, "PwrOnTime_Pcnt").Value = 10.5M;
                for (int i = 0; i < CloFields.Length; i++)
                {
                    Window.Find<NumericUpDown>(clo, CloFields[i]).Value = CloValues[i];
                }
                // The thermal protection bars are set directly; their labels follow at ten times
                // the bar value.
                Window.Find<RadTrackBar>(otp, "radTrackBar_Tmp_H").Value = 600;
                Window.Find<RadTrackBar>(otp, "radTrackBar_Tmp_U").Value = 850;
                Window.Find<RadTrackBar>(otp, "radTrackBar_Val_H").Value = 40;

                string path = NewPath();
                Window.ClickWithFile(main, "toolStripBtn_Save", path);
                XmlDocument saved = new XmlDocument();
                saved.Load(path);
                // The saved XML is checked before any reload: rBt_Dim_TMR is written as dimMod 14
                // and the CLO switch as cloMod 1. The second tmrDimLev element holds
                // TmDim_Lev2_Pcnt's 80, and the seventh cloLev element holds CLO_C07's 92.5.
                Assert.AreEqual("14", saved.GetElementsByTagName("dimMod")[0].InnerText);
                Assert.AreEqual("1", saved.GetElementsByTagName("cloMod")[0].InnerText);
                Assert.AreEqual("80", saved.GetElementsByTagName("tmrDimLev")[1].InnerText);
                Assert.AreEqual("10.5", saved.GetElementsByTagName("tmrDimPwr")[0].InnerText);
                Assert.AreEqual("92.5", saved.GetElementsByTagName("cloLev")[6].InnerText);
                // radTrackBar_Tmp_H at 600 is saved as otpResH 6000, ten times the bar value.
                Assert.AreEqual("6000", saved.GetElementsByTagName("otpResH")[0].InnerText);

                // Each control gets a value that differs from the saved one, so every value
                // asserted after the load must come from the file.
                Window.Find<Label>(home, "drv_name").Text = "";
                Window.Find<NumericUpDown>(home, "Iout_set").Value = 400;
                Window.Find<NumericUpDown>(home, "dim_volt").Value = 0;
                Window.Find<RadioButton>(home, "rBt_Dim_1V10").Checked = true;
                Window.Find<RadToggleSwitch>(home, "radToggleSwt_CLO").Value = false;
                Window.Find<RadioButton>(timer, "rBt_M_F").Checked = true;
                foreach (string name in TimerFields.Concat(CloFields).Concat(new[] { "PwrOnTime_Pcnt" }))
                {
                    // Searching from main works because Find looks through all nested controls,
                    // and Single requires each name to match exactly one control in the window.
                    Window.Find<NumericUpDown>(main, name).Value = 0;
                }
                foreach (string name in new[] { "radTrackBar_Tmp_H", "radTrackBar_Tmp_U", "radTrackBar_Val_H" })
                {
                    Window.Find<RadTrackBar>(otp, name).Value = 0;
                }

                Window.ClickWithFile(main, "toolStripBtn_Load", path);
                // The file is deleted only after the load; the assertions below read the controls,
                // not the file.
                File.Delete(path);
                Assert.AreEqual("LZ40W-TEST", Window.Find<Label>(home, "drv_name").Text);
                Assert.AreEqual(850, Window.Find<NumericUpDown>(home, "Iout_set").Value);
                Assert.AreEqual(1.5M, Window.Find<NumericUpDown>(home, "dim_volt").Value);
                Assert.IsTrue(Window.Find<RadioButton>(home, "rBt_Dim_TMR").Checked);
                Assert.IsTrue(Window.Find<RadToggleSwitch>(home, "radToggleSwt_CLO").Value);
                Assert.IsTrue(Window.Find<RadioButton>(timer, "rBt_M_P").Checked);
                for (int i = 0; i < TimerFields.Length; i++)
                {
                    Assert.AreEqual(TimerValues[i], Window.Find<NumericUpDown>(timer, TimerFields[i]).Value, TimerFields[i]);
                }
                Assert.AreEqual(10.5M, Window.Find<NumericUpDown>(timer, "PwrOnTime_Pcnt").Value);
                for (int i = 0; i < CloFields.Length; i++)
                {
                    Assert.AreEqual(CloValues[i], Window.Find<NumericUpDown>(clo, CloFields[i]).Value, CloFields[i]);
                }
                Assert.AreEqual(600, Window.Find<RadTrackBar>(otp, "radTrackBar_Tmp_H").Value);
                Assert.AreEqual(850, Window.Find<RadTrackBar>(otp, "radTrackBar_Tmp_U").Value);
                Assert.AreEqual(40, Window.Find<RadTrackBar>(otp, "radTrackBar_Val_H").Value);
                // The label follows the loaded bar at ten times its value, 600 to 6000, so the
                // load also updates the bar's label.
                Assert.AreEqual("6000", Window.Find<Label>(otp, "OTP_TMP_H").Text);
            }
        }

        [Test]
        public void LoadSkipsACurrentOrDimValueOutOfRangeAndLoadsTheRest()
        {
            using (FrmMain main = Window.Start())
            {
                FormHome home = Window.Page<FormHome>(main);
                Window.Find<NumericUpDown>(home, "Iout_set").Value = 850;
                Window.Find<NumericUpDown>(home, "dim_volt").Value = 1.5M;
                string path = NewPath();
                // The window holds 850 and 1.5 before the load. Those values surviving shows that
                // the file's ioset 0 and dimOff 4.5 were skipped, while the model, dimMod and
                // cloMod from the same file were still applied.
                File.WriteAllText(path, "<cfg><model>LZ40W-FILE</model><ioset>0</ioset><dimOff>4.5</dimOff><dimMod>9</dimMod><cloMod>1</cloMod></cfg>");

                Window.ClickWithFile(main, "toolStripBtn_Load", path);
                File.Delete(path);
                Assert.AreEqual("LZ40W-FILE", Window.Find<Label>(home, "drv_name").Text);
                Assert.AreEqual(850, Window.Find<NumericUpDown>(home, "Iout_set").Value);
                Assert.AreEqual(1.5M, Window.Find<NumericUpDown>(home, "dim_volt").Value);
                // A dimMod of 9 in the file selects rBt_Dim_1V9.
                Assert.IsTrue(Window.Find<RadioButton>(home, "rBt_Dim_1V9").Checked);
                Assert.IsTrue(Window.Find<RadToggleSwitch>(home, "radToggleSwt_CLO").Value);
            }
        }

        [Test]
        public void LoadOfAFileThatIsNotXmlKeepsThePages()
        {
            using (FrmMain main = Window.Start())
            {
                FormHome home = Window.Page<FormHome>(main);
                Window.Find<Label>(home, "drv_name").Text = "LZ40W-KEEP";
                Window.Find<NumericUpDown>(home, "Iout_set").Value = 850;
                string path = NewPath();
                // Plain key=value lines are not XML, so the load reports that the driver model
                // data is lost and changes neither the model name nor the current.
                File.WriteAllText(path, "model=LZ40W-OTHER\nioset=400\n");

                Window.ClickWithFile(main, "toolStripBtn_Load", path);
                File.Delete(path);
                Assert.AreEqual("Error,driver model data file is lost", Window.Status(main));
                Assert.AreEqual("LZ40W-KEEP", Window.Find<Label>(home, "drv_name").Text);
                Assert.AreEqual(850, Window.Find<NumericUpDown>(home, "Iout_set").Value);
            }
        }
    }
}
