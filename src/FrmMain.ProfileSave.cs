/*
 * Exports the settings shown in the forms hosted in panel_home to an XML file the user picks. The
 * click handler reads the home form's top-level controls into a first cfg element. The dimming
 * code and CLO toggle found there decide whether seven timer cfg groups and fourteen CLO cfg
 * groups follow, and an OTP group is added whenever the home form has at least one control. Each
 * group is gathered by walking panel_home for a form of a given type and matching control names,
 * so values reflect what the forms show at click time. The document stays in memory until the
 * single Save at the end.
 */
using System;
using System.Windows.Forms;
using Telerik.WinControls.UI;
using System.Xml;

namespace WindowsFormsApplication_AirSet
{
    public partial class FrmMain : Form
    {
        #region 导出-int型

        /// <summary>
        /// 导出
        /// </summary>
        private void bt_Export_Click(object sender, EventArgs e)
        {
            // The XML is built entirely in memory and written only once at the end, so cancelling
            // the dialog leaves no file and reads nothing from the forms. The order of the cfg
            // groups under config comes from the order of the append blocks below, not from the
            // order of the forms: base settings, then timer steps, then CLO steps, then OTP.
            saveFileDialog.Filter = "(*.xml)|*.xml";      //设置文件保存类型  
            // Any result other than OK, such as Cancel, skips the whole body, and the method
            // returns without touching any file.
            if (saveFileDialog.ShowDialog() == DialogResult.OK)     //判断是否已经选择文件  
            {
                // A new document and new local elements are made on every click, so nothing from
                // an earlier export carries over.
                XmlDocument xmlDoc = new XmlDocument();
                // config is the single document element, and every cfg group, base or optional, is
                // appended directly under it.
                XmlElement root = xmlDoc.CreateElement("config");
                xmlDoc.AppendChild(root);

                // sub holds the base cfg first, and the variable is then reused for each later cfg
                // group. After the timer or CLO blocks run, it no longer refers to the base group.
                XmlElement sub = xmlDoc.CreateElement("cfg");
                root.AppendChild(sub);

                // The six base elements are filled while scanning the home form. The texts left in
                // dimMod, cloMod and otpMod then decide which extra groups are written.
                XmlElement model = xmlDoc.CreateElement("model");
                XmlElement ioset = xmlDoc.CreateElement("ioset");
                XmlElement dimMod = xmlDoc.CreateElement("dimMod");
                XmlElement dimOff = xmlDoc.CreateElement("dimOff");
                XmlElement cloMod = xmlDoc.CreateElement("cloMod");
                XmlElement otpMod = xmlDoc.CreateElement("otpMod");

                // The foreach casts every child of panel_home to Form, so each control placed in
                // the panel must be a Form or the loop throws InvalidCastException. Every hosted
                // form is visited, and if more than one FormHome were hosted, the later one's
                // values would overwrite the earlier one's.
                foreach (Form f in panel_home.Controls)
                {
                    // Only FormHome supplies the base values. Other hosted forms are skipped in
                    // this pass and read later for their own groups.
                    if (f is FormHome)
                    {
                        // Only the form's direct child controls are checked, so a control nested
                        // inside a panel or group box on FormHome is never reached here.
                        foreach (Control ctl in f.Controls)
                        {
                            // drv_name is matched by name alone, so any control type works. Its
                            // Text goes into InnerText, which escapes characters such as < and &.
                            if (ctl.Name == "drv_name")
                            {
                                model.InnerText = ctl.Text;
                            }
                            // Both type and name must match, so a control named Iout_set that is
                            // not a NumericUpDown is ignored rather than cast.
                            if (ctl is NumericUpDown && ctl.Name == "Iout_set")
                            {
                                // Value is a decimal formatted with the current culture, so 2.5 is
                                // written as 2.5 or 2,5 depending on the system's decimal
                                // separator. InnerXml parses the string as markup, and a plain
                                // number parses to a single text node.
                                ioset.InnerXml = ((NumericUpDown)ctl).Value.ToString();
                            }
                            // dim_volt feeds dimOff, not dimMod. The dimming code comes only from
                            // the radio buttons below.
                            if (ctl is NumericUpDown && ctl.Name == "dim_volt")
                            {
                                dimOff.InnerXml = ((NumericUpDown)ctl).Value.ToString();
                            }
                            // Every checked radio button among the direct children is examined in
                            // Controls order. If more than one of the named buttons were checked,
                            // for example in separate groups, the one met last sets dimMod and
                            // wins.
                            if (ctl is RadioButton && ((RadioButton)ctl).Checked)
                            {
                                // The chosen dimming button maps to a fixed code: rBt_Dim_1V9
                                // gives 9, rBt_Dim_1V10 gives 10 and rBt_Dim_PWM gives 12. None of
                                // these three codes adds timer groups.
                                if (ctl.Name == "rBt_Dim_1V9")
                                {
                                    dimMod.InnerText = "9";
                                }
                                if (ctl.Name == "rBt_Dim_1V10")
                                {
                                    dimMod.InnerText = "10";
                                }
                                if (ctl.Name == "rBt_Dim_PWM")
                                {
                                    dimMod.InnerText = "12";
                                }
                                // The timer button sets no code of its own; the exact code comes
                                // from the checked mode button on FormTmrDim. If none of the three
                                // is checked there, or no FormTmrDim is hosted, dimMod is left
                                // unchanged and no timer groups are written.
                                if (ctl.Name == "rBt_Dim_TMR")
                                {
                                    // This inner walk goes over panel_home again, with the same
                                    // requirement that every child be a Form. It runs only when
                                    // the timer button is the checked one met in the outer scan.
                                    foreach (Form f1 in panel_home.Controls)
                                    {
                                        // rBt_M_F maps to 11, rBt_M_P to 14 and rBt_M_Mid to 15.
                                        // These codes are written as dimMod and later pick which
                                        // panel of FormTmrDim is read.
                                        if (f1 is FormTmrDim)
                                        {
                                            foreach (Control ctl1 in f1.Controls)
                                            {
                                                // The mode buttons are looked for only among the
                                                // direct children of FormTmrDim. The level and time
                                                // values, by contrast, are read from panels inside
                                                // that form.
                                                if (ctl1 is RadioButton && ((RadioButton)ctl1).Checked)
                                                {
                                                    if (ctl1.Name == "rBt_M_F")
                                                    {
                                                        dimMod.InnerText = "11";
                                                    }
                                                    if (ctl1.Name == "rBt_M_P")
                                                    {
                                                        dimMod.InnerText = "14";
                                                    }
                                                    if (ctl1.Name == "rBt_M_Mid")
                                                    {
                                                        dimMod.InnerText = "15";
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            // The toggle's Value maps to 1 or 0, and only 1 adds the CLO groups
                            // below. If no control named radToggleSwt_CLO of this type is found,
                            // cloMod stays empty, which skips CLO just as 0 does.
                            if (ctl is RadToggleSwitch && ctl.Name == "radToggleSwt_CLO")
                            {
                                if (((RadToggleSwitch)ctl).Value)
                                {
                                    cloMod.InnerXml = "1";
                                }
                                else
                                {
                                    cloMod.InnerXml = "0";
                                }
                            }
                            // otpMod is set on every pass of the loop, whatever the control is. It
                            // therefore ends as 1 whenever FormHome has at least one direct child
                            // control, and stays empty only for a home form with no controls or
                            // when no FormHome is hosted.
                            otpMod.InnerXml = "1";
                        }
                    }
                }
                // The first cfg keeps this child order: model, ioset, dimOff, dimMod, cloMod,
                // otpMod. Elements whose control was not found are written empty.
                sub.AppendChild(model);
                sub.AppendChild(ioset);
                sub.AppendChild(dimOff);
                sub.AppendChild(dimMod);
                sub.AppendChild(cloMod);
                sub.AppendChild(otpMod);

                // Only the three timer codes trigger the timer groups. For 9, 10, 12 or an empty
                // dimMod, nothing is written between the base cfg and any CLO or OTP groups.
                if (dimMod.InnerText == "11" || dimMod.InnerText == "14" || dimMod.InnerText == "15")
                {
                    // Timer data is laid out as seven cfg groups. Groups 1 to 6 each hold a step
                    // number, a level and an hours value, and group 7 holds number 7 with
                    // tmrDimPwr and tmrDimMid.
                    XmlElement tmrDimNum1 = xmlDoc.CreateElement("tmrDimNum");
                    XmlElement tmrDimNum2 = xmlDoc.CreateElement("tmrDimNum");
                    XmlElement tmrDimNum3 = xmlDoc.CreateElement("tmrDimNum");
                    XmlElement tmrDimNum4 = xmlDoc.CreateElement("tmrDimNum");
                    XmlElement tmrDimNum5 = xmlDoc.CreateElement("tmrDimNum");
                    XmlElement tmrDimNum6 = xmlDoc.CreateElement("tmrDimNum");

                    XmlElement tmrDimHrs1 = xmlDoc.CreateElement("tmrDimHrs");
                    XmlElement tmrDimHrs2 = xmlDoc.CreateElement("tmrDimHrs");
                    XmlElement tmrDimHrs3 = xmlDoc.CreateElement("tmrDimHrs");
                    XmlElement tmrDimHrs4 = xmlDoc.CreateElement("tmrDimHrs");
                    XmlElement tmrDimHrs5 = xmlDoc.CreateElement("tmrDimHrs");
                    XmlElement tmrDimHrs6 = xmlDoc.CreateElement("tmrDimHrs");

                    XmlElement tmrDimLev1 = xmlDoc.CreateElement("tmrDimLev");
                    XmlElement tmrDimLev2 = xmlDoc.CreateElement("tmrDimLev");
                    XmlElement tmrDimLev3 = xmlDoc.CreateElement("tmrDimLev");
                    XmlElement tmrDimLev4 = xmlDoc.CreateElement("tmrDimLev");
                    XmlElement tmrDimLev5 = xmlDoc.CreateElement("tmrDimLev");
                    XmlElement tmrDimLev6 = xmlDoc.CreateElement("tmrDimLev");

                    XmlElement tmrDimNum7 = xmlDoc.CreateElement("tmrDimNum");
                    XmlElement tmrDimPwr = xmlDoc.CreateElement("tmrDimPwr");
                    XmlElement tmrDimMid = xmlDoc.CreateElement("tmrDimMid");

                    // Step numbers are constants, so each group's number element names its step
                    // whatever the form shows.
                    tmrDimNum1.InnerText = "1";
                    tmrDimNum2.InnerText = "2";
                    tmrDimNum3.InnerText = "3";
                    tmrDimNum4.InnerText = "4";
                    tmrDimNum5.InnerText = "5";
                    tmrDimNum6.InnerText = "6";
                    tmrDimNum7.InnerText = "7";

                    // The dimMod code decides which one of the three panels on FormTmrDim is read.
                    // Values in the other two panels are passed over even though the loop visits
                    // them.
                    foreach (Form f in panel_home.Controls)
                    {
                        if (f is FormTmrDim)
                        {
                            // The panels are direct children of FormTmrDim, and the values sit one
                            // level deeper, in each panel's own Controls.
                            foreach (Control ctl in f.Controls)
                            {
                                // Code 11 reads pl_Tmr_F. TmDim_Tim1 to TmDim_Tim5 fill hours
                                // slots 1 to 5, and Fadetime fills the sixth slot, so step 6 pairs
                                // TmDim_Lev6 with the fade time.
                                if (dimMod.InnerText == "11" && ctl.Name == "pl_Tmr_F")
                                {
                                    foreach (Control ctl1 in ctl.Controls)
                                    {
                                        // Each case casts by name, so a control with a listed name
                                        // that is not a NumericUpDown throws InvalidCastException.
                                        // Names not listed are skipped, and a listed control
                                        // missing from the panel leaves its element empty.
                                        switch (ctl1.Name)
                                        {
                                            // The level with index n goes to tmrDimLevn, and the
                                            // time with index n goes to tmrDimHrsn. Group n
                                            // therefore pairs controls of the same index; for
                                            // example, TmDim_Lev2 and TmDim_Tim2 land in the
                                            // second step.
                                            case "TmDim_Lev1":
                                                tmrDimLev1.InnerText = ((NumericUpDown)ctl1).Value.ToString();
                                                break;
                                            case "TmDim_Lev2":
                                                tmrDimLev2.InnerText = ((NumericUpDown)ctl1).Value.ToString();
                                                break;
                                            case "TmDim_Lev3":
                                                tmrDimLev3.InnerText = ((NumericUpDown)ctl1).Value.ToString();
                                                break;
                                            case "TmDim_Lev4":
                                                tmrDimLev4.InnerText = ((NumericUpDown)ctl1).Value.ToString();
                                                break;
                                            case "TmDim_Lev5":
                                                tmrDimLev5.InnerText = ((NumericUpDown)ctl1).Value.ToString();
                                                break;
                                            case "TmDim_Lev6":
                                                tmrDimLev6.InnerText = ((NumericUpDown)ctl1).Value.ToString();
                                                break;
                                            case "TmDim_Tim1":
                                                tmrDimHrs1.InnerText = ((NumericUpDown)ctl1).Value.ToString();
                                                break;
                                            case "TmDim_Tim2":
                                                tmrDimHrs2.InnerText = ((NumericUpDown)ctl1).Value.ToString();
                                                break;
                                            case "TmDim_Tim3":
                                                tmrDimHrs3.InnerText = ((NumericUpDown)ctl1).Value.ToString();
                                                break;
                                            case "TmDim_Tim4":
                                                tmrDimHrs4.InnerText = ((NumericUpDown)ctl1).Value.ToString();
                                                break;
                                            case "TmDim_Tim5":
                                                tmrDimHrs5.InnerText = ((NumericUpDown)ctl1).Value.ToString();
                                                break;
                                            case "Fadetime":
                                                tmrDimHrs6.InnerText = ((NumericUpDown)ctl1).Value.ToString();
                                                break;
                                        }
                                    }
                                    // Code 11 has no power-on or midnight control, so group 7 gets
                                    // 0 for both. The zeros are set only when pl_Tmr_F is found;
                                    // otherwise both stay empty.
                                    tmrDimPwr.InnerText = "0";
                                    tmrDimMid.InnerText = "0";
                                }
                                // Code 14 reads the _Pcnt controls from pl_Tmr_P with the same
                                // level, time and fade mapping as code 11. PwrOnTime_Pcnt
                                // additionally supplies the power-on value for group 7.
                                if (dimMod.InnerText == "14" && ctl.Name == "pl_Tmr_P")
                                {
                                    foreach (Control ctl1 in ctl.Controls)
                                    {
                                        switch (ctl1.Name)
                                        {
                                            case "TmDim_Lev1_Pcnt":
                                                tmrDimLev1.InnerText = ((NumericUpDown)ctl1).Value.ToString();
                                                break;
                                            case "TmDim_Lev2_Pcnt":
                                                tmrDimLev2.InnerText = ((NumericUpDown)ctl1).Value.ToString();
                                                break;
                                            case "TmDim_Lev3_Pcnt":
                                                tmrDimLev3.InnerText = ((NumericUpDown)ctl1).Value.ToString();
                                                break;
                                            case "TmDim_Lev4_Pcnt":
                                                tmrDimLev4.InnerText = ((NumericUpDown)ctl1).Value.ToString();
                                                break;
                                            case "TmDim_Lev5_Pcnt":
                                                tmrDimLev5.InnerText = ((NumericUpDown)ctl1).Value.ToString();
                                                break;
                                            case "TmDim_Lev6_Pcnt":
                                                tmrDimLev6.InnerText = ((NumericUpDown)ctl1).Value.ToString();
                                                break;
                                            case "TmDim_Tim1_Pcnt":
                                                tmrDimHrs1.InnerText = ((NumericUpDown)ctl1).Value.ToString();
                                                break;
                                            case "TmDim_Tim2_Pcnt":
                                                tmrDimHrs2.InnerText = ((NumericUpDown)ctl1).Value.ToString();
                                                break;
                                            case "TmDim_Tim3_Pcnt":
                                                tmrDimHrs3.InnerText = ((NumericUpDown)ctl1).Value.ToString();
                                                break;
                                            case "TmDim_Tim4_Pcnt":
                                                tmrDimHrs4.InnerText = ((NumericUpDown)ctl1).Value.ToString();
                                                break;
                                            case "TmDim_Tim5_Pcnt":
                                                tmrDimHrs5.InnerText = ((NumericUpDown)ctl1).Value.ToString();
                                                break;
                                            case "Fadetime_Pcnt":
                                                tmrDimHrs6.InnerText = ((NumericUpDown)ctl1).Value.ToString();
                                                break;
                                            case "PwrOnTime_Pcnt":
                                                tmrDimPwr.InnerText = ((NumericUpDown)ctl1).Value.ToString();
                                                break;
                                        }
                                    }
                                    // In this mode midnight is forced to 0, while tmrDimPwr comes
                                    // from the form.
                                    tmrDimMid.InnerText = "0";
                                }
                                // Code 15 reads the _Mid controls from pl_Tmr_Mid, mapping levels,
                                // times and fade time as above, plus a power-on time and a
                                // midnight setting. Neither of the last two is defaulted here, so
                                // a missing control leaves its element empty.
                                if (dimMod.InnerText == "15" && ctl.Name == "pl_Tmr_Mid")
                                {
                                    foreach (Control ctl1 in ctl.Controls)
                                    {
                                        switch (ctl1.Name)
                                        {
                                            case "TmDim_Lev1_Mid":
                                                tmrDimLev1.InnerText = ((NumericUpDown)ctl1).Value.ToString();
                                                break;
                                            case "TmDim_Lev2_Mid":
                                                tmrDimLev2.InnerText = ((NumericUpDown)ctl1).Value.ToString();
                                                break;
                                            case "TmDim_Lev3_Mid":
                                                tmrDimLev3.InnerText = ((NumericUpDown)ctl1).Value.ToString();
                                                break;
                                            case "TmDim_Lev4_Mid":
                                                tmrDimLev4.InnerText = ((NumericUpDown)ctl1).Value.ToString();
                                                break;
                                            case "TmDim_Lev5_Mid":
                                                tmrDimLev5.InnerText = ((NumericUpDown)ctl1).Value.ToString();
                                                break;
                                            case "TmDim_Lev6_Mid":
                                                tmrDimLev6.InnerText = ((NumericUpDown)ctl1).Value.ToString();
                                                break;
                                            case "TmDim_Tim1_Mid":
                                                tmrDimHrs1.InnerText = ((NumericUpDown)ctl1).Value.ToString();
                                                break;
                                            case "TmDim_Tim2_Mid":
                                                tmrDimHrs2.InnerText = ((NumericUpDown)ctl1).Value.ToString();
                                                break;
                                            case "TmDim_Tim3_Mid":
                                                tmrDimHrs3.InnerText = ((NumericUpDown)ctl1).Value.ToString();
                                                break;
                                            case "TmDim_Tim4_Mid":
                                                tmrDimHrs4.InnerText = ((NumericUpDown)ctl1).Value.ToString();
                                                break;
                                            case "TmDim_Tim5_Mid":
                                                tmrDimHrs5.InnerText = ((NumericUpDown)ctl1).Value.ToString();
                                                break;
                                            case "Fadetime_Mid":
                                                tmrDimHrs6.InnerText = ((NumericUpDown)ctl1).Value.ToString();
                                                break;
                                            case "PwrOnTime_Mid":
                                                tmrDimPwr.InnerText = ((NumericUpDown)ctl1).Value.ToString();
                                                break;
                                            // MidNight_Set is stored as the ComboBox's selected
                                            // position, not its text. The first entry gives 0, the
                                            // third gives 2, and no selection gives -1. A control
                                            // with this name that is not a ComboBox throws at the
                                            // cast.
                                            case "MidNight_Set":
                                                tmrDimMid.InnerText = ((ComboBox)ctl1).SelectedIndex.ToString();
                                                break;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // A new cfg is created for each step and appended to root before its children
                    // are added, so the steps appear in order 1 to 7 right after the base cfg. For
                    // example, step 2 becomes a cfg holding tmrDimNum 2, the level from the second
                    // level control, then the second time value.
                    sub = xmlDoc.CreateElement("cfg");
                    root.AppendChild(sub);
                    sub.AppendChild(tmrDimNum1);
                    sub.AppendChild(tmrDimLev1);
                    sub.AppendChild(tmrDimHrs1);
                    sub = xmlDoc.CreateElement("cfg");
                    root.AppendChild(sub);
                    sub.AppendChild(tmrDimNum2);
                    sub.AppendChild(tmrDimLev2);
                    sub.AppendChild(tmrDimHrs2);
                    sub = xmlDoc.CreateElement("cfg");
                    root.AppendChild(sub);
                    sub.AppendChild(tmrDimNum3);
                    sub.AppendChild(tmrDimLev3);
                    sub.AppendChild(tmrDimHrs3);
                    sub = xmlDoc.CreateElement("cfg");
                    root.AppendChild(sub);
                    sub.AppendChild(tmrDimNum4);
                    sub.AppendChild(tmrDimLev4);
                    sub.AppendChild(tmrDimHrs4);
                    sub = xmlDoc.CreateElement("cfg");
                    root.AppendChild(sub);
                    sub.AppendChild(tmrDimNum5);
                    sub.AppendChild(tmrDimLev5);
                    sub.AppendChild(tmrDimHrs5);
                    sub = xmlDoc.CreateElement("cfg");
                    root.AppendChild(sub);
                    sub.AppendChild(tmrDimNum6);
                    sub.AppendChild(tmrDimLev6);
                    // The sixth hours element carries the fade time read from the panel; there is
                    // no sixth time control.
                    sub.AppendChild(tmrDimHrs6);
                    // The seventh group has a different shape: number 7 followed by the power-on
                    // and midnight values, with no level or hours elements.
                    sub = xmlDoc.CreateElement("cfg");
                    root.AppendChild(sub);
                    sub.AppendChild(tmrDimNum7);
                    sub.AppendChild(tmrDimPwr);
                    sub.AppendChild(tmrDimMid);
                }

                // For a text-only element, InnerXml equals its text, so this test follows the
                // toggle exactly. A value of 1 writes fourteen CLO groups; 0 or empty writes none.
                if (cloMod.InnerXml == "1")
                {
                    // CLO data is fourteen numbered steps. Each step becomes a cfg of cloNum,
                    // cloLev and cloHrs, built the same way as the timer steps.
                    XmlElement cloNum1 = xmlDoc.CreateElement("cloNum");
                    XmlElement cloNum2 = xmlDoc.CreateElement("cloNum");
                    XmlElement cloNum3 = xmlDoc.CreateElement("cloNum");
                    XmlElement cloNum4 = xmlDoc.CreateElement("cloNum");
                    XmlElement cloNum5 = xmlDoc.CreateElement("cloNum");
                    XmlElement cloNum6 = xmlDoc.CreateElement("cloNum");
                    XmlElement cloNum7 = xmlDoc.CreateElement("cloNum");
                    XmlElement cloNum8 = xmlDoc.CreateElement("cloNum");
                    XmlElement cloNum9 = xmlDoc.CreateElement("cloNum");
                    XmlElement cloNum10 = xmlDoc.CreateElement("cloNum");
                    XmlElement cloNum11 = xmlDoc.CreateElement("cloNum");
                    XmlElement cloNum12 = xmlDoc.CreateElement("cloNum");
                    XmlElement cloNum13 = xmlDoc.CreateElement("cloNum");
                    XmlElement cloNum14 = xmlDoc.CreateElement("cloNum");

                    // Step numbers 1 to 14 are constants, independent of what the form shows.
                    cloNum1.InnerText = "1";
                    cloNum2.InnerText = "2";
                    cloNum3.InnerText = "3";
                    cloNum4.InnerText = "4";
                    cloNum5.InnerText = "5";
                    cloNum6.InnerText = "6";
                    cloNum7.InnerText = "7";
                    cloNum8.InnerText = "8";
                    cloNum9.InnerText = "9";
                    cloNum10.InnerText = "10";
                    cloNum11.InnerText = "11";
                    cloNum12.InnerText = "12";
                    cloNum13.InnerText = "13";
                    cloNum14.InnerText = "14";


                    // Hours and level elements start empty and stay empty unless a matching
                    // control is found in the scan below.
                    XmlElement cloHrs1 = xmlDoc.CreateElement("cloHrs");
                    XmlElement cloHrs2 = xmlDoc.CreateElement("cloHrs");
                    XmlElement cloHrs3 = xmlDoc.CreateElement("cloHrs");
                    XmlElement cloHrs4 = xmlDoc.CreateElement("cloHrs");
                    XmlElement cloHrs5 = xmlDoc.CreateElement("cloHrs");
                    XmlElement cloHrs6 = xmlDoc.CreateElement("cloHrs");
                    XmlElement cloHrs7 = xmlDoc.CreateElement("cloHrs");
                    XmlElement cloHrs8 = xmlDoc.CreateElement("cloHrs");
                    XmlElement cloHrs9 = xmlDoc.CreateElement("cloHrs");
                    XmlElement cloHrs10 = xmlDoc.CreateElement("cloHrs");
                    XmlElement cloHrs11 = xmlDoc.CreateElement("cloHrs");
                    XmlElement cloHrs12 = xmlDoc.CreateElement("cloHrs");
                    XmlElement cloHrs13 = xmlDoc.CreateElement("cloHrs");
                    XmlElement cloHrs14 = xmlDoc.CreateElement("cloHrs");

                    XmlElement cloLev1 = xmlDoc.CreateElement("cloLev");
                    XmlElement cloLev2 = xmlDoc.CreateElement("cloLev");
                    XmlElement cloLev3 = xmlDoc.CreateElement("cloLev");
                    XmlElement cloLev4 = xmlDoc.CreateElement("cloLev");
                    XmlElement cloLev5 = xmlDoc.CreateElement("cloLev");
                    XmlElement cloLev6 = xmlDoc.CreateElement("cloLev");
                    XmlElement cloLev7 = xmlDoc.CreateElement("cloLev");
                    XmlElement cloLev8 = xmlDoc.CreateElement("cloLev");
                    XmlElement cloLev9 = xmlDoc.CreateElement("cloLev");
                    XmlElement cloLev10 = xmlDoc.CreateElement("cloLev");
                    XmlElement cloLev11 = xmlDoc.CreateElement("cloLev");
                    XmlElement cloLev12 = xmlDoc.CreateElement("cloLev");
                    XmlElement cloLev13 = xmlDoc.CreateElement("cloLev");
                    XmlElement cloLev14 = xmlDoc.CreateElement("cloLev");

                    // Values come only from the pl_CLO_CFG panel on a hosted FormCLO; the form's
                    // other controls are passed over. If no FormCLO is hosted while the toggle is
                    // on, all fourteen groups are still written, with empty levels and hours.
                    foreach (Form fCLO in panel_home.Controls)
                    {
                        if (fCLO is FormCLO)
                        {
                            foreach (Control ctl in fCLO.Controls)
                            {
                                if (ctl.Name == "pl_CLO_CFG")
                                {
                                    foreach (Control ctl1 in ctl.Controls)
                                    {
                                        // CLO_C01 to CLO_C14 fill the fourteen levels, and CLO_T01
                                        // to CLO_T13 fill the first thirteen hours. A control with
                                        // a listed name but another type throws
                                        // InvalidCastException at the NumericUpDown cast.
                                        switch (ctl1.Name)
                                        {
                                            case "CLO_C01":
                                                cloLev1.InnerText = ((NumericUpDown)ctl1).Value.ToString();
                                                break;
                                            case "CLO_C02":
                                                cloLev2.InnerText = ((NumericUpDown)ctl1).Value.ToString();
                                                break;
                                            case "CLO_C03":
                                                cloLev3.InnerText = ((NumericUpDown)ctl1).Value.ToString();
                                                break;
                                            case "CLO_C04":
                                                cloLev4.InnerText = ((NumericUpDown)ctl1).Value.ToString();
                                                break;
                                            case "CLO_C05":
                                                cloLev5.InnerText = ((NumericUpDown)ctl1).Value.ToString();
                                                break;
                                            case "CLO_C06":
                                                cloLev6.InnerText = ((NumericUpDown)ctl1).Value.ToString();
                                                break;
                                            case "CLO_C07":
                                                cloLev7.InnerText = ((NumericUpDown)ctl1).Value.ToString();
                                                break;
                                            case "CLO_C08":
                                                cloLev8.InnerText = ((NumericUpDown)ctl1).Value.ToString();
                                                break;
                                            case "CLO_C09":
                                                cloLev9.InnerText = ((NumericUpDown)ctl1).Value.ToString();
                                                break;
                                            case "CLO_C10":
                                                cloLev10.InnerText = ((NumericUpDown)ctl1).Value.ToString();
                                                break;
                                            case "CLO_C11":
                                                cloLev11.InnerText = ((NumericUpDown)ctl1).Value.ToString();
                                                break;
                                            case "CLO_C12":
                                                cloLev12.InnerText = ((NumericUpDown)ctl1).Value.ToString();
                                                break;
                                            case "CLO_C13":
                                                cloLev13.InnerText = ((NumericUpDown)ctl1).Value.ToString();
                                                break;
                                            case "CLO_C14":
                                                cloLev14.InnerText = ((NumericUpDown)ctl1).Value.ToString();
                                                break;
                                            case "CLO_T01":
                                                cloHrs1.InnerText = ((NumericUpDown)ctl1).Value.ToString();
                                                break;
                                            case "CLO_T02":
                                                cloHrs2.InnerText = ((NumericUpDown)ctl1).Value.ToString();
                                                break;
                                            case "CLO_T03":
                                                cloHrs3.InnerText = ((NumericUpDown)ctl1).Value.ToString();
                                                break;
                                            case "CLO_T04":
                                                cloHrs4.InnerText = ((NumericUpDown)ctl1).Value.ToString();
                                                break;
                                            case "CLO_T05":
                                                cloHrs5.InnerText = ((NumericUpDown)ctl1).Value.ToString();
                                                break;
                                            case "CLO_T06":
                                                cloHrs6.InnerText = ((NumericUpDown)ctl1).Value.ToString();
                                                break;
                                            case "CLO_T07":
                                                cloHrs7.InnerText = ((NumericUpDown)ctl1).Value.ToString();
                                                break;
                                            case "CLO_T08":
                                                cloHrs8.InnerText = ((NumericUpDown)ctl1).Value.ToString();
                                                break;
                                            case "CLO_T09":
                                                cloHrs9.InnerText = ((NumericUpDown)ctl1).Value.ToString();
                                                break;
                                            case "CLO_T10":
                                                cloHrs10.InnerText = ((NumericUpDown)ctl1).Value.ToString();
                                                break;
                                            case "CLO_T11":
                                                cloHrs11.InnerText = ((NumericUpDown)ctl1).Value.ToString();
                                                break;
                                            case "CLO_T12":
                                                cloHrs12.InnerText = ((NumericUpDown)ctl1).Value.ToString();
                                                break;
                                            case "CLO_T13":
                                                cloHrs13.InnerText = ((NumericUpDown)ctl1).Value.ToString();
                                                break;
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // The fourteenth hours value has no control and is always written as 65, so
                    // the last CLO step never reflects the form for its hours.
                    cloHrs14.InnerText = "65";

                    // The CLO groups are appended after any timer groups. With a timer code
                    // active, the first CLO step is the ninth cfg (1 base plus 7 timer); without
                    // one, it is the second.
                    sub = xmlDoc.CreateElement("cfg");
                    root.AppendChild(sub);
                    sub.AppendChild(cloNum1);
                    sub.AppendChild(cloLev1);
                    sub.AppendChild(cloHrs1);
                    sub = xmlDoc.CreateElement("cfg");
                    root.AppendChild(sub);
                    sub.AppendChild(cloNum2);
                    sub.AppendChild(cloLev2);
                    sub.AppendChild(cloHrs2);
                    sub = xmlDoc.CreateElement("cfg");
                    root.AppendChild(sub);
                    sub.AppendChild(cloNum3);
                    sub.AppendChild(cloLev3);
                    sub.AppendChild(cloHrs3);
                    sub = xmlDoc.CreateElement("cfg");
                    root.AppendChild(sub);
                    sub.AppendChild(cloNum4);
                    sub.AppendChild(cloLev4);
                    sub.AppendChild(cloHrs4);
                    sub = xmlDoc.CreateElement("cfg");
                    root.AppendChild(sub);
                    sub.AppendChild(cloNum5);
                    sub.AppendChild(cloLev5);
                    sub.AppendChild(cloHrs5);
                    sub = xmlDoc.CreateElement("cfg");
                    root.AppendChild(sub);
                    sub.AppendChild(cloNum6);
                    sub.AppendChild(cloLev6);
                    sub.AppendChild(cloHrs6);
                    sub = xmlDoc.CreateElement("cfg");
                    root.AppendChild(sub);
                    sub.AppendChild(cloNum7);
                    sub.AppendChild(cloLev7);
                    sub.AppendChild(cloHrs7);
                    sub = xmlDoc.CreateElement("cfg");
                    root.AppendChild(sub);
                    sub.AppendChild(cloNum8);
                    sub.AppendChild(cloLev8);
                    sub.AppendChild(cloHrs8);
                    sub = xmlDoc.CreateElement("cfg");
                    root.AppendChild(sub);
                    sub.AppendChild(cloNum9);
                    sub.AppendChild(cloLev9);
                    sub.AppendChild(cloHrs9);
                    sub = xmlDoc.CreateElement("cfg");
                    root.AppendChild(sub);
                    sub.AppendChild(cloNum10);
                    sub.AppendChild(cloLev10);
                    sub.AppendChild(cloHrs10);
                    sub = xmlDoc.CreateElement("cfg");
                    root.AppendChild(sub);
                    sub.AppendChild(cloNum11);
                    sub.AppendChild(cloLev11);
                    sub.AppendChild(cloHrs11);
                    sub = xmlDoc.CreateElement("cfg");
                    root.AppendChild(sub);
                    sub.AppendChild(cloNum12);
                    sub.AppendChild(cloLev12);
                    sub.AppendChild(cloHrs12);
                    sub = xmlDoc.CreateElement("cfg");
                    root.AppendChild(sub);
                    sub.AppendChild(cloNum13);
                    sub.AppendChild(cloLev13);
                    sub.AppendChild(cloHrs13);
                    // Step 14 pairs the CLO_C14 level with the constant hours set above.
                    sub = xmlDoc.CreateElement("cfg");
                    root.AppendChild(sub);
                    sub.AppendChild(cloNum14);
                    sub.AppendChild(cloLev14);
                    sub.AppendChild(cloHrs14);
                }

                // Given how otpMod is set in the home scan, this group is added for any hosted
                // home form that has controls, whatever settings it shows.
                if (otpMod.InnerXml == "1")
                {
                    // The three OTP values share a single cfg, which is always the last group in
                    // the document.
                    XmlElement otpResH = xmlDoc.CreateElement("otpResH");
                    XmlElement otpResU = xmlDoc.CreateElement("otpResU");
                    XmlElement otpValH = xmlDoc.CreateElement("otpValH");

                    // Only direct children of FormOTP are matched, and by name alone. A matching
                    // control that is not a RadTrackBar throws InvalidCastException at the cast.
                    foreach (Form fOTP in panel_home.Controls)
                    {
                        if (fOTP is FormOTP)
                        {
                            foreach (Control ctl in fOTP.Controls)
                            {
                                // Both temperature sliders are scaled by 10 before writing, so a
                                // slider at 8 is written as 80. A missing slider leaves its
                                // element empty.
                                if (ctl.Name == "radTrackBar_Tmp_H")
                                {
                                    otpResH.InnerText = (((RadTrackBar)ctl).Value * 10).ToString();
                                }
                                if (ctl.Name == "radTrackBar_Tmp_U")
                                {
                                    otpResU.InnerText = (((RadTrackBar)ctl).Value * 10).ToString();
                                }
                                // The value slider is written unscaled, so a position of 8 is
                                // written as 8.
                                if (ctl.Name == "radTrackBar_Val_H")
                                {
                                    otpValH.InnerText = ((RadTrackBar)ctl).Value.ToString();
                                }
                            }
                        }
                    }

                    // With every optional group present, the root ends with 1 + 7 + 14 + 1 = 23
                    // cfg elements, this OTP cfg being the last.
                    sub = xmlDoc.CreateElement("cfg");
                    root.AppendChild(sub);
                    sub.AppendChild(otpResH);
                    sub.AppendChild(otpResU);
                    sub.AppendChild(otpValH);
                }

                // Save writes to the path chosen in the dialog and replaces any file already
                // there. An I/O error, such as a read-only target, surfaces as an exception that
                // is not caught in this method, and nothing is shown to the user on success.
                xmlDoc.Save(saveFileDialog.FileName);                                                  //保存xml文件到指定位置 
            }
        }



        #endregion


    }
}
