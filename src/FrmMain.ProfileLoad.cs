/*
 * Imports a saved settings profile from an XML file the user picks, writing its values into the
 * forms hosted in panel_home. bt_Import_Click loads the file. Only when loading succeeds does it
 * read a fixed set of tags (model, ioset, dimOff, dimMod, cloMod, otpMod) in that order. Each
 * value goes into controls found by name on FormHome, FormTmrDim, FormCLO and FormOTP. A section
 * runs only when its tag is present, and most numeric writes sit in their own try, so a bad or
 * missing value leaves that control as it was and the rest continue. Numbered entries for timed
 * dimming and for the CLO table are first collected into arrays by entry number, then copied into
 * panel fields.
 */
using System;
using System.IO.Ports;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using System.Xml;




namespace WindowsFormsApplication_AirSet
{
    public partial class FrmMain : Form
    {
        //打开对话框
        private void bt_Import_Click(object sender, EventArgs e)
        {
            // Presetting FileName fills the dialog's name box with that text, and the filter lists
            // only .xml files. If the user cancels, the method returns without touching any
            // control or the status label.
            openFileDialog.FileName = "Import XML file";
            openFileDialog.Filter = "(*.xml)|*.xml";
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                XmlDocument doc = new XmlDocument();
                // With XmlResolver set to null before Load, the document does not resolve external
                // resources such as a DTD or external entities named in the file, so only the
                // file's own content is read.
                doc.XmlResolver = null;
                // bLoadXML carries the outcome of Load into the finally block, where all the
                // importing happens. It is true only when Load returned normally.
                bool bLoadXML = false;
                try
                {
                    // Load throws for a missing or unreadable file or for XML that is not well
                    // formed. The catch below absorbs that case.
                    doc.Load(openFileDialog.FileName);
                    bLoadXML = true;
                }
                catch
                {
                    bLoadXML = false;
                    // On a load failure only the status label changes. With bLoadXML false, the
                    // finally block skips every section, so no control is touched.
                    label_NFC_STATUS.Text = str_Err2;                                                //读取xml文件出错的提示
                }
                finally
                {
                    // Each section below reads from doc on its own, and a section whose tag is
                    // absent is skipped without affecting the later ones. An exception that
                    // escapes a section here is not handled by the catch above, and it ends the
                    // import at that point, so the later sections do not run.
                    if (bLoadXML)
                    {
                        //导入型号至textbox
                        XmlNode node = null;
                        // GetElementsByTagName searches the whole document, so the first model
                        // element anywhere in it is used. The list indexer returns null for an
                        // index past the end, which is how the null check detects a missing tag.
                        node = doc.GetElementsByTagName("model")[0];
                        if (node != null)
                        {

                            // The foreach casts every child of panel_home to Form, so this panel
                            // is expected to hold only Form children. The is test then picks the
                            // form of the wanted type. Only direct children of that form are
                            // scanned, not controls nested inside panels, which is why later
                            // sections step into named panels themselves.
                            foreach (System.Windows.Forms.Form frm in panel_home.Controls)
                            {
                                if (frm is FormHome)
                                {
                                    foreach (Control con in frm.Controls)
                                    {
                                        if (con.Name == "drv_name")
                                        {
                                            // InnerXml returns the element content as markup, so
                                            // special characters come back escaped. For example,
                                            // stored text A&B appears as A&amp;B. No length or
                                            // format check is applied to the model text.
                                            con.Text = node.InnerXml;
                                        }
                                    }
                                }
                            }
                        }


                        //导入I输出
                        node = doc.GetElementsByTagName("ioset")[0];
                        // The ioset value is written only to a control that is both a
                        // NumericUpDown and named Iout_set; a control with that name but another
                        // type is ignored.
                        if (node != null)
                        {

                            foreach (System.Windows.Forms.Form frm in panel_home.Controls)
                            {
                                if (frm is FormHome)
                                {
                                    foreach (Control con in frm.Controls)
                                    {
                                        // Minimum and Maximum must be set before Value.
                                        // NumericUpDown throws ArgumentOutOfRangeException for a
                                        // value outside its range, so a stored current such as
                                        // 1500 would fail against a smaller designer maximum.
                                        // A value of 0 or text that is not a number still
                                        // throws; as for the fields below, its own try skips it
                                        // and the field keeps its value.
                                        if (con is NumericUpDown && con.Name == "Iout_set")
                                        {
                                            ((NumericUpDown)con).Minimum = 1;
                                            ((NumericUpDown)con).Maximum = 9999999;
                                            // Convert.ToDecimal parses with the current culture's
                                            // number format, so the decimal separator in the file
                                            // has to match that culture to be read as intended.
                                            try
                                            {
                                                ((NumericUpDown)con).Value = Convert.ToDecimal(node.InnerXml);
                                            }
                                            catch { }
                                        }
                                    }
                                }
                            }
                        }


                        //导入OffDim
                        node = doc.GetElementsByTagName("dimOff")[0];
                        // dimOff follows the same pattern as ioset. Here only Maximum is changed,
                        // so dim_volt keeps the Minimum it already has.
                        if (node != null)
                        {

                            // Every section repeats the scan of panel_home and the form's
                            // controls. Nothing found in an earlier section is reused, so each
                            // section locates its form and controls again.
                            foreach (System.Windows.Forms.Form frm in panel_home.Controls)
                            {
                                if (frm is FormHome)
                                {
                                    foreach (Control con in frm.Controls)
                                    {
                                        // The maximum is set to 4 before Value for the same
                                        // reason. A stored value of 4.5 still throws, and
                                        // because this code runs inside finally, the catch above
                                        // does not handle it; its own try skips it instead.
                                        if (con is NumericUpDown && con.Name == "dim_volt")
                                        {
                                            ((NumericUpDown)con).Maximum = 4;
                                            try
                                            {
                                                ((NumericUpDown)con).Value = Convert.ToDecimal(node.InnerXml);
                                            }
                                            catch { }
                                        }
                                    }
                                }
                            }
                        }

                        //导入Dir model
                        node = doc.GetElementsByTagName("dimMod")[0];
                        // dimMod selects one dimming-mode radio button on FormHome by exact text
                        // match. Codes 9, 10 and 12 map to their own buttons, and 11, 14 and 15
                        // all select rBt_Dim_TMR. Any other text, including a code with spaces
                        // around it, checks nothing and leaves the current choice.
                        if (node != null)
                        {

                            foreach (System.Windows.Forms.Form frm in panel_home.Controls)
                            {
                                if (frm is FormHome)
                                {
                                    foreach (Control con in frm.Controls)
                                    {
                                        // The cast to RadioButton is based on the name alone.
                                        // Checking a RadioButton clears the other buttons in the
                                        // same container when AutoCheck is on, which is the
                                        // default, so one mode stays selected.
                                        if (con.Name == "rBt_Dim_1V9" && node.InnerText == "9")
                                        {
                                            ((RadioButton)con).Checked = true;
                                        }
                                        if (con.Name == "rBt_Dim_1V10" && node.InnerText == "10")
                                        {
                                            ((RadioButton)con).Checked = true;
                                        }
                                        if (con.Name == "rBt_Dim_PWM" && node.InnerText == "12")
                                        {
                                            ((RadioButton)con).Checked = true;
                                        }
                                        if (con.Name == "rBt_Dim_TMR" && node.InnerText == "11")
                                        {
                                            ((RadioButton)con).Checked = true;
                                        }
                                        // Codes 14 and 15 get separate tests because each
                                        // comparison matches one exact string. All three timed
                                        // codes end on the same button on FormHome; FormTmrDim
                                        // below tells them apart.
                                        if (con.Name == "rBt_Dim_TMR" && node.InnerText == "14")
                                        {
                                            ((RadioButton)con).Checked = true;
                                        }
                                        if (con.Name == "rBt_Dim_TMR" && node.InnerText == "15")
                                        {
                                            ((RadioButton)con).Checked = true;
                                        }
                                    }
                                }
                            }


                            // The timed codes also carry a table read from tmrDimNum entries and
                            // shown on FormTmrDim: 11 fills pl_Tmr_F, 14 fills pl_Tmr_P and 15
                            // fills pl_Tmr_Mid.
                            if (node.InnerText == "11" || node.InnerText == "14" || node.InnerText == "15")
                            {
                                // Each tmrDimNum element holds an entry number, and the two
                                // sibling nodes that follow it hold that entry's values. They are
                                // matched by position, not by tag name. PreserveWhitespace is
                                // false by default, so indentation between elements is not kept as
                                // nodes and NextSibling reaches the next element.
                                XmlNodeList nodeList = doc.GetElementsByTagName("tmrDimNum");
                                // Six slots per array, for entries 1 to 6. A slot whose entry is
                                // absent stays null, and Convert.ToDecimal(null) returns 0. The
                                // field for that slot is then set to 0, or keeps its old value if
                                // 0 is below its Minimum.
                                string[] strLev = new string[6];
                                string[] strTim = new string[6];

                                // Entry 7 is not a level and time pair. Its first sibling is kept
                                // as str_pwr_on_time and its second as str_midnight, and both stay
                                // null when the file has no entry 7.
                                string str_pwr_on_time = null;
                                string str_midnight = null;

                                // nodeList holds every tmrDimNum element in the document, in
                                // document order, so when two entries share a number the later one
                                // overwrites the earlier one.
                                foreach (XmlNode node1 in nodeList)
                                {
                                    try
                                    {
                                        // Convert.ToByte throws for text that is not a whole
                                        // number from 0 to 255, and the catch then skips only this
                                        // entry. Example: entry 3 followed by siblings holding 50
                                        // and 120 gives strLev[2] = "50" and strTim[2] = "120".
                                        byte bTmp = Convert.ToByte(node1.InnerXml);
                                        if (bTmp >= 1 && bTmp <= 6)          //XML里是1到6，数组是0到5，所以要减1
                                        {
                                            strLev[bTmp - 1] = node1.NextSibling.InnerXml;
                                            // If the entry has only one sibling, the second
                                            // NextSibling is null and this line throws after
                                            // strLev is already set. The level is kept and the
                                            // time slot stays null.
                                            strTim[bTmp - 1] = node1.NextSibling.NextSibling.InnerXml;
                                        }
                                    }
                                    catch { }

                                    // A separate try parses the number again, because the range
                                    // test above excludes 7. An entry 7 with a single sibling sets
                                    // str_pwr_on_time but leaves str_midnight null.
                                    try
                                    {
                                        //也顺便获取power on time
                                        if (Convert.ToByte(node1.InnerXml) == 7)
                                        {
                                            str_pwr_on_time = node1.NextSibling.InnerXml;
                                            str_midnight = node1.NextSibling.NextSibling.InnerXml;
                                        }
                                    }
                                    catch { }
                                }

                                // FormTmrDim holds three panels of timed fields. Only the panel
                                // matching the mode code is filled, so the other two keep whatever
                                // they showed before the import.
                                foreach (System.Windows.Forms.Form frm in panel_home.Controls)
                                {
                                    if (frm is FormTmrDim)
                                    {
                                        foreach (Control con in frm.Controls)
                                        {
                                            // Only RadioButtons that are direct children of
                                            // FormTmrDim are set here. The mode radio matching the
                                            // code is checked in the same pass that fills the
                                            // panel.
                                            if (con is RadioButton)
                                            {
                                                if (con.Name == "rBt_M_F" && node.InnerText == "11")
                                                {
                                                    ((RadioButton)con).Checked = true;
                                                }
                                                if (con.Name == "rBt_M_P" && node.InnerText == "14")
                                                {
                                                    ((RadioButton)con).Checked = true;
                                                }
                                                if (con.Name == "rBt_M_Mid" && node.InnerText == "15")
                                                {
                                                    ((RadioButton)con).Checked = true;
                                                }
                                            }

                                            // In pl_Tmr_F, entries 1 to 5 fill TmDim_LevN and
                                            // TmDim_TimN with N equal to the entry number. For
                                            // example, entry 2 with values 80 and 60 sets
                                            // TmDim_Lev2 to 80 and TmDim_Tim2 to 60.
                                            if (con.Name == "pl_Tmr_F" && node.InnerText == "11")
                                            {
                                                foreach (Control con1 in con.Controls)
                                                {
                                                    // Each panel control gets its own try, so a failed
                                                    // cast, a bad number or a value outside that
                                                    // control's range skips only that control, and the
                                                    // loop moves on. Controls whose names are not in the
                                                    // switch are left untouched.
                                                    try
                                                    {
                                                        switch (con1.Name)
                                                        {
                                                            case "TmDim_Lev1":
                                                                ((NumericUpDown)con1).Value = Convert.ToDecimal(strLev[0]);
                                                                break;
                                                            case "TmDim_Tim1":
                                                                ((NumericUpDown)con1).Value = Convert.ToDecimal(strTim[0]);
                                                                break;
                                                            case "TmDim_Lev2":
                                                                ((NumericUpDown)con1).Value = Convert.ToDecimal(strLev[1]);
                                                                break;
                                                            case "TmDim_Tim2":
                                                                ((NumericUpDown)con1).Value = Convert.ToDecimal(strTim[1]);
                                                                break;
                                                            case "TmDim_Lev3":
                                                                ((NumericUpDown)con1).Value = Convert.ToDecimal(strLev[2]);
                                                                break;
                                                            case "TmDim_Tim3":
                                                                ((NumericUpDown)con1).Value = Convert.ToDecimal(strTim[2]);
                                                                break;
                                                            case "TmDim_Lev4":
                                                                ((NumericUpDown)con1).Value = Convert.ToDecimal(strLev[3]);
                                                                break;
                                                            case "TmDim_Tim4":
                                                                ((NumericUpDown)con1).Value = Convert.ToDecimal(strTim[3]);
                                                                break;
                                                            case "TmDim_Lev5":
                                                                ((NumericUpDown)con1).Value = Convert.ToDecimal(strLev[4]);
                                                                break;
                                                            case "TmDim_Tim5":
                                                                ((NumericUpDown)con1).Value = Convert.ToDecimal(strTim[4]);
                                                                break;
                                                            case "TmDim_Lev6":
                                                                ((NumericUpDown)con1).Value = Convert.ToDecimal(strLev[5]);
                                                                break;
                                                            // Fadetime has no entry of its own; it takes the
                                                            // time value of entry 6, whose level goes to
                                                            // TmDim_Lev6. Entry 6 with values 30 and 5 sets
                                                            // TmDim_Lev6 to 30 and Fadetime to 5.
                                                            case "Fadetime":
                                                                ((NumericUpDown)con1).Value = Convert.ToDecimal(strTim[5]);
                                                                break;


                                                        }
                                                    }
                                                    catch
                                                    {

                                                    }
                                                }
                                            }

                                            // pl_Tmr_P uses the same slot mapping under the _Pcnt
                                            // names, and it also takes the power-on time from
                                            // entry 7.
                                            if (con.Name == "pl_Tmr_P" && node.InnerText == "14")
                                            {
                                                foreach (Control con1 in con.Controls)
                                                {
                                                    try
                                                    {
                                                        switch (con1.Name)
                                                        {
                                                            case "TmDim_Lev1_Pcnt":
                                                                ((NumericUpDown)con1).Value = Convert.ToDecimal(strLev[0]);
                                                                break;
                                                            case "TmDim_Tim1_Pcnt":
                                                                ((NumericUpDown)con1).Value = Convert.ToDecimal(strTim[0]);
                                                                break;
                                                            case "TmDim_Lev2_Pcnt":
                                                                ((NumericUpDown)con1).Value = Convert.ToDecimal(strLev[1]);
                                                                break;
                                                            case "TmDim_Tim2_Pcnt":
                                                                ((NumericUpDown)con1).Value = Convert.ToDecimal(strTim[1]);
                                                                break;
                                                            case "TmDim_Lev3_Pcnt":
                                                                ((NumericUpDown)con1).Value = Convert.ToDecimal(strLev[2]);
                                                                break;
                                                            case "TmDim_Tim3_Pcnt":
                                                                ((NumericUpDown)con1).Value = Convert.ToDecimal(strTim[2]);
                                                                break;
                                                            case "TmDim_Lev4_Pcnt":
                                                                ((NumericUpDown)con1).Value = Convert.ToDecimal(strLev[3]);
                                                                break;
                                                            case "TmDim_Tim4_Pcnt":
                                                                ((NumericUpDown)con1).Value = Convert.ToDecimal(strTim[3]);
                                                                break;
                                                            case "TmDim_Lev5_Pcnt":
                                                                ((NumericUpDown)con1).Value = Convert.ToDecimal(strLev[4]);
                                                                break;
                                                            case "TmDim_Tim5_Pcnt":
                                                                ((NumericUpDown)con1).Value = Convert.ToDecimal(strTim[4]);
                                                                break;
                                                            case "TmDim_Lev6_Pcnt":
                                                                ((NumericUpDown)con1).Value = Convert.ToDecimal(strLev[5]);
                                                                break;
                                                            case "Fadetime_Pcnt":
                                                                ((NumericUpDown)con1).Value = Convert.ToDecimal(strTim[5]);
                                                                break;
                                                            // str_pwr_on_time is the first sibling of entry 7. If
                                                            // entry 7 is absent it is null, and this field is
                                                            // set to 0, or stays as it was if 0 is below the
                                                            // field's minimum.
                                                            case "PwrOnTime_Pcnt":
                                                                ((NumericUpDown)con1).Value = Convert.ToDecimal(str_pwr_on_time);
                                                                break;
                                                        }
                                                    }
                                                    catch
                                                    {

                                                    }
                                                }
                                            }


                                            // pl_Tmr_Mid repeats the mapping under the _Mid names
                                            // and uses both values of entry 7: the power-on time
                                            // and the midnight selection.
                                            if (con.Name == "pl_Tmr_Mid" && node.InnerText == "15")
                                            {
                                                foreach (Control con1 in con.Controls)
                                                {
                                                    try
                                                    {
                                                        switch (con1.Name)
                                                        {
                                                            case "TmDim_Lev1_Mid":
                                                                ((NumericUpDown)con1).Value = Convert.ToDecimal(strLev[0]);
                                                                break;
                                                            case "TmDim_Tim1_Mid":
                                                                ((NumericUpDown)con1).Value = Convert.ToDecimal(strTim[0]);
                                                                break;
                                                            case "TmDim_Lev2_Mid":
                                                                ((NumericUpDown)con1).Value = Convert.ToDecimal(strLev[1]);
                                                                break;
                                                            case "TmDim_Tim2_Mid":
                                                                ((NumericUpDown)con1).Value = Convert.ToDecimal(strTim[1]);
                                                                break;
                                                            case "TmDim_Lev3_Mid":
                                                                ((NumericUpDown)con1).Value = Convert.ToDecimal(strLev[2]);
                                                                break;
                                                            case "TmDim_Tim3_Mid":
                                                                ((NumericUpDown)con1).Value = Convert.ToDecimal(strTim[2]);
                                                                break;
                                                            case "TmDim_Lev4_Mid":
                                                                ((NumericUpDown)con1).Value = Convert.ToDecimal(strLev[3]);
                                                                break;
                                                            case "TmDim_Tim4_Mid":
                                                                ((NumericUpDown)con1).Value = Convert.ToDecimal(strTim[3]);
                                                                break;
                                                            case "TmDim_Lev5_Mid":
                                                                ((NumericUpDown)con1).Value = Convert.ToDecimal(strLev[4]);
                                                                break;
                                                            case "TmDim_Tim5_Mid":
                                                                ((NumericUpDown)con1).Value = Convert.ToDecimal(strTim[4]);
                                                                break;
                                                            case "TmDim_Lev6_Mid":
                                                                ((NumericUpDown)con1).Value = Convert.ToDecimal(strLev[5]);
                                                                break;
                                                            case "Fadetime_Mid":
                                                                ((NumericUpDown)con1).Value = Convert.ToDecimal(strTim[5]);
                                                                break;
                                                            // Same entry-7 handling as PwrOnTime_Pcnt: a null
                                                            // str_pwr_on_time converts to 0, subject to this
                                                            // field's Minimum.
                                                            case "PwrOnTime_Mid":
                                                                ((NumericUpDown)con1).Value = Convert.ToDecimal(str_pwr_on_time);
                                                                break;
                                                            // str_midnight is used as the combo box's item
                                                            // index. Text 2 selects the third item, null
                                                            // converts to 0 and selects the first, and -1 clears
                                                            // the selection. An index past the last item throws,
                                                            // and the selection stays as it was.
                                                            case "MidNight_Set":
                                                                ((System.Windows.Forms.ComboBox)con1).SelectedIndex = Convert.ToInt16(str_midnight);
                                                                break;
                                                        }

                                                    }
                                                    catch
                                                    {

                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }


                        //导入点亮模块的开关状态
                        node = doc.GetElementsByTagName("cloMod")[0];
                        // cloMod drives the toggle switch on FormHome. Only the exact text 1 turns
                        // it on; any other text, such as 0, 2 or 1 with spaces, turns it off.
                        if (node != null)
                        {
                            foreach (System.Windows.Forms.Form frm in panel_home.Controls)
                            {
                                if (frm is FormHome)
                                {
                                    foreach (Control con in frm.Controls)
                                    {
                                        if (con is Telerik.WinControls.UI.RadToggleSwitch && con.Name == "radToggleSwt_CLO")
                                        {
                                            // The switch is set on every import that has a cloMod
                                            // tag, so a profile with cloMod 0 actively switches it
                                            // off rather than leaving it unchanged.
                                            if (node.InnerText == "1")
                                            {
                                                ((Telerik.WinControls.UI.RadToggleSwitch)con).Value = true;
                                            }
                                            else
                                            {
                                                ((Telerik.WinControls.UI.RadToggleSwitch)con).Value = false;
                                            }
                                        }
                                    }
                                }
                            }

                            //导入点亮模块的参数
                            if (node.InnerText == "1")
                            {
                                // CLO entries are read only when this file turned the switch on;
                                // otherwise the FormCLO fields keep their current values. Each
                                // cloNum element holds an entry number, and its next two siblings
                                // hold that entry's channel and time values, matched by position.
                                XmlNodeList nodeList = doc.GetElementsByTagName("cloNum");
                                string[] strCh = new string[14];
                                string[] strTim = new string[14];

                                foreach (XmlNode node1 in nodeList)
                                {
                                    try
                                    {
                                        // Same parsing rules as tmrDimNum: non-numeric text and
                                        // numbers outside 1 to 14 are skipped, and a duplicate
                                        // number overwrites the earlier one. Entry 5 with values
                                        // 40 and 600 sets strCh[4] = "40" and strTim[4] = "600".
                                        byte bTmp = Convert.ToByte(node1.InnerXml);
                                        if (bTmp >= 1 && bTmp <= 14)          //XML里是1到14，数组是0到13，所以要减1
                                        {
                                            strCh[bTmp - 1] = node1.NextSibling.InnerXml;
                                            strTim[bTmp - 1] = node1.NextSibling.NextSibling.InnerXml;
                                        }
                                    }
                                    catch { }
                                }

                                // Only the pl_CLO_CFG panel of FormCLO is filled. CLO_Cnn takes
                                // strCh[nn-1] and CLO_Tnn takes strTim[nn-1], so the example above
                                // puts 40 in CLO_C05 and 600 in CLO_T05.
                                foreach (System.Windows.Forms.Form frm in panel_home.Controls)
                                {
                                    if (frm is FormCLO)
                                    {
                                        foreach (Control con in frm.Controls)
                                        {
                                            if (con.Name == "pl_CLO_CFG")
                                            {
                                                foreach (Control con1 in con.Controls)
                                                {
                                                    // A per-control try again limits a failed cast, a
                                                    // bad number or an out-of-range value to one field.
                                                    // Slots with no entry reach Convert.ToDecimal as
                                                    // null and become 0.
                                                    try
                                                    {
                                                        switch (con1.Name)
                                                        {
                                                            case "CLO_C01":
                                                                ((NumericUpDown)con1).Value = Convert.ToDecimal(strCh[0]);
                                                                break;
                                                            case "CLO_C02":
                                                                ((NumericUpDown)con1).Value = Convert.ToDecimal(strCh[1]);
                                                                break;
                                                            case "CLO_C03":
                                                                ((NumericUpDown)con1).Value = Convert.ToDecimal(strCh[2]);
                                                                break;
                                                            case "CLO_C04":
                                                                ((NumericUpDown)con1).Value = Convert.ToDecimal(strCh[3]);
                                                                break;
                                                            case "CLO_C05":
                                                                ((NumericUpDown)con1).Value = Convert.ToDecimal(strCh[4]);
                                                                break;
                                                            case "CLO_C06":
                                                                ((NumericUpDown)con1).Value = Convert.ToDecimal(strCh[5]);
                                                                break;
                                                            case "CLO_C07":
                                                                ((NumericUpDown)con1).Value = Convert.ToDecimal(strCh[6]);
                                                                break;
                                                            case "CLO_C08":
                                                                ((NumericUpDown)con1).Value = Convert.ToDecimal(strCh[7]);
                                                                break;
                                                            case "CLO_C09":
                                                                ((NumericUpDown)con1).Value = Convert.ToDecimal(strCh[8]);
                                                                break;
                                                            case "CLO_C10":
                                                                ((NumericUpDown)con1).Value = Convert.ToDecimal(strCh[9]);
                                                                break;
                                                            case "CLO_C11":
                                                                ((NumericUpDown)con1).Value = Convert.ToDecimal(strCh[10]);
                                                                break;
                                                            case "CLO_C12":
                                                                ((NumericUpDown)con1).Value = Convert.ToDecimal(strCh[11]);
                                                                break;
                                                            case "CLO_C13":
                                                                ((NumericUpDown)con1).Value = Convert.ToDecimal(strCh[12]);
                                                                break;
                                                            case "CLO_C14":
                                                                ((NumericUpDown)con1).Value = Convert.ToDecimal(strCh[13]);
                                                                break;

                                                            case "CLO_T01":
                                                                ((NumericUpDown)con1).Value = Convert.ToDecimal(strTim[0]);
                                                                break;
                                                            case "CLO_T02":
                                                                ((NumericUpDown)con1).Value = Convert.ToDecimal(strTim[1]);
                                                                break;
                                                            case "CLO_T03":
                                                                ((NumericUpDown)con1).Value = Convert.ToDecimal(strTim[2]);
                                                                break;
                                                            case "CLO_T04":
                                                                ((NumericUpDown)con1).Value = Convert.ToDecimal(strTim[3]);
                                                                break;
                                                            case "CLO_T05":
                                                                ((NumericUpDown)con1).Value = Convert.ToDecimal(strTim[4]);
                                                                break;
                                                            case "CLO_T06":
                                                                ((NumericUpDown)con1).Value = Convert.ToDecimal(strTim[5]);
                                                                break;
                                                            case "CLO_T07":
                                                                ((NumericUpDown)con1).Value = Convert.ToDecimal(strTim[6]);
                                                                break;
                                                            case "CLO_T08":
                                                                ((NumericUpDown)con1).Value = Convert.ToDecimal(strTim[7]);
                                                                break;
                                                            case "CLO_T09":
                                                                ((NumericUpDown)con1).Value = Convert.ToDecimal(strTim[8]);
                                                                break;
                                                            case "CLO_T10":
                                                                ((NumericUpDown)con1).Value = Convert.ToDecimal(strTim[9]);
                                                                break;
                                                            case "CLO_T11":
                                                                ((NumericUpDown)con1).Value = Convert.ToDecimal(strTim[10]);
                                                                break;
                                                            case "CLO_T12":
                                                                ((NumericUpDown)con1).Value = Convert.ToDecimal(strTim[11]);
                                                                break;
                                                            case "CLO_T13":
                                                                ((NumericUpDown)con1).Value = Convert.ToDecimal(strTim[12]);
                                                                break;
                                                        }
                                                    }
                                                    catch
                                                    {

                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }


                        //OTP设置
                        node = doc.GetElementsByTagName("otpMod")[0];
                        // The otpMod element only gates this section; its own text is never read.
                        // The values come from the separate otpResU, otpResH, otpResM, otpResL,
                        // otpValH and otpValL tags, each looked up again for every control that
                        // uses it.
                        if (node != null)
                        {
                            foreach (System.Windows.Forms.Form frm in panel_home.Controls)
                            {
                                if (frm is FormOTP)
                                {
                                    // Disable_EventHandle and Enable_EventHandle are called on the
                                    // frmOTP field, not on the frm found in the panel, and they
                                    // bracket the whole control loop. Because each write sits
                                    // inside the try, a bad value does not stop the loop before
                                    // the Enable call.
                                    frmOTP.Disable_EventHandle();

                                    foreach (Control con in frm.Controls)
                                    {
                                        // A missing tag makes the [0] lookup return null, so
                                        // reading InnerText throws. Convert.ToInt16 throws for
                                        // text that is not a whole number from -32768 to 32767. In
                                        // either case the catch leaves this control unchanged and
                                        // continues with the next.
                                        try
                                        {
                                            switch (con.Name)
                                            {
                                                // The otpRes values reach their track bars divided
                                                // by 10 with integer division, so 853 sets the bar
                                                // to 85, while the matching OTP_TMP label shows the
                                                // full 853.
                                                case "radTrackBar_Tmp_U":
                                                    ((Telerik.WinControls.UI.RadTrackBar)con).Value = Convert.ToInt16(doc.GetElementsByTagName("otpResU")[0].InnerText) / 10;
                                                    break;
                                                case "radTrackBar_Tmp_H":
                                                    ((Telerik.WinControls.UI.RadTrackBar)con).Value = Convert.ToInt16(doc.GetElementsByTagName("otpResH")[0].InnerText) / 10;
                                                    break;
                                                case "radTrackBar_Tmp_M":
                                                    ((Telerik.WinControls.UI.RadTrackBar)con).Value = Convert.ToInt16(doc.GetElementsByTagName("otpResM")[0].InnerText) / 10;
                                                    break;
                                                case "radTrackBar_Tmp_L":
                                                    ((Telerik.WinControls.UI.RadTrackBar)con).Value = Convert.ToInt16(doc.GetElementsByTagName("otpResL")[0].InnerText) / 10;
                                                    break;
                                                // The otpVal values go to their track bars
                                                // undivided, unlike the otpRes values above.
                                                case "radTrackBar_Val_H":
                                                    ((Telerik.WinControls.UI.RadTrackBar)con).Value = Convert.ToInt16(doc.GetElementsByTagName("otpValH")[0].InnerText);
                                                    break;

                                                case "radTrackBar_Val_L":
                                                    ((Telerik.WinControls.UI.RadTrackBar)con).Value = Convert.ToInt16(doc.GetElementsByTagName("otpValL")[0].InnerText);
                                                    break;


                                                // Labels show the value after it passes through
                                                // Int16, so text such as 0853 is shown as 853, and
                                                // text that does not parse leaves the label
                                                // unchanged.
                                                case "OTP_TMP_U":
                                                    ((Label)con).Text = Convert.ToInt16(doc.GetElementsByTagName("otpResU")[0].InnerText).ToString();
                                                    break;
                                                case "OTP_TMP_H":
                                                    ((Label)con).Text = Convert.ToInt16(doc.GetElementsByTagName("otpResH")[0].InnerText).ToString();
                                                    break;
                                                case "OTP_TMP_M":
                                                    ((Label)con).Text = Convert.ToInt16(doc.GetElementsByTagName("otpResM")[0].InnerText).ToString();
                                                    break;
                                                case "OTP_TMP_L":
                                                    ((Label)con).Text = Convert.ToInt16(doc.GetElementsByTagName("otpResL")[0].InnerText).ToString();
                                                    break;

                                                case "OTP_VAL_H":
                                                    ((Label)con).Text = Convert.ToInt16(doc.GetElementsByTagName("otpValH")[0].InnerText).ToString();
                                                    break;

                                                case "OTP_VAL_L":
                                                    ((Label)con).Text = Convert.ToInt16(doc.GetElementsByTagName("otpValL")[0].InnerText).ToString();
                                                    break;
                                            }
                                        }
                                        catch
                                        {
                                        }
                                    }
                                    // Reached after the loop has visited every direct child of the
                                    // OTP form.
                                    frmOTP.Enable_EventHandle();
                                }
                            }
                        }
                    }

                }

            }

        }
    }
}
