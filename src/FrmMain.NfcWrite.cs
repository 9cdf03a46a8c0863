/*
 * Pushes settings from the hosted forms onto an NFC tag through the AirSet reader calls, one step
 * per tick of tmr_Write. Each tick runs the step named by bStatus_NFC_Write_In_Process and then
 * re-arms the timer, so the step counter carries the sequence from tick to tick. So do the shared
 * temp buffer, read_retry_times, write_operation and Iset_out_of_range. Steps 1 and 2 handle the
 * reader link and steps 3 and 4 copy tag data into the home form. Steps 5 to 12 build blocks or
 * words from the UI controls, write only those that differ from the tag, and re-read them until
 * they match. Step 13 reports the result and loops back to step 3, and setting
 * bInform_NFC_Write_Stop ends the loop on the next tick.
 */
namespace WindowsFormsApplication_AirSet {
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    public partial class FrmMain : Form {
        // Methods
        void timer_WriteNFC_Tick(object sender, EventArgs e) {
            // Each tick first stops both timers, so a step never runs while another tick is
            // pending. Every active branch below re-enables tmr_Write with its own interval, and
            // that is what keeps the sequence polling. A step value that matches no branch, such
            // as the 0 left by the stop path when the handle check is not positive, leaves
            // tmr_Write stopped and the loop idle.
            tmr_Connect.Enabled = false;
            tmr_Write.Stop();
            // Stop request: switch the reader field off, reset the status text and the OK flag,
            // set the step back to 0 and give the four toolbar buttons back to the user. Returning
            // here without re-enabling tmr_Write is what ends the loop.
            if (bInform_NFC_Write_Stop) {
                AirSet.FieldOff();
                label_NFC_STATUS.Text = str_Wait;
                Set_Ok_Flag(false);
                bStatus_NFC_Write_In_Process = 0;
                toolStripBtn_Write.Enabled = true;
                toolStripBtn_Read.Enabled = true;
                toolStripBtn_Save.Enabled = true;
                toolStripBtn_Load.Enabled = true;
                toolStripBtn_Write.ForeColor = System.Drawing.Color.Black;
                return;
            }
            // A positive handle check forces step 1 on every tick, whatever step was running. The
            // later steps therefore only run on ticks where this check returns zero or less.
            if (AirSet.USBHandlecheck() > 0) {
                bStatus_NFC_Write_In_Process = 1;
            }
            if (1 == bStatus_NFC_Write_In_Process) {
                // Step 1 keeps the step at 1 while the handle check is positive, calling
                // USBconnect and polling every 500 ms. A zero or negative result moves to step 2
                // after a 100 ms wait.
                if (AirSet.USBHandlecheck() > 0) {
                    AirSet.USBconnect();
                    label_NFC_STATUS.Text = str_Connect;
                    tmr_Write.Interval = 500;
                } else {
                    bStatus_NFC_Write_In_Process++;
                    tmr_Write.Interval = 100;
                }
                tmr_Write.Enabled = true;
            } else if (2 == bStatus_NFC_Write_In_Process) {
                // Step 2: a positive Select result sends the sequence back to step 1 rather than
                // forward. Any other result moves on to step 3, with read_retry_times primed to 3
                // for the checksum retries there.
                if (AirSet.Select() > 0) {
                    label_NFC_STATUS.Text = str_Connect;
                    bStatus_NFC_Write_In_Process--;
                } else {
                    bStatus_NFC_Write_In_Process++;
                    read_retry_times = 3;
                }
                tmr_Write.Interval = 100;
                tmr_Write.Enabled = true;
            } else if (3 == bStatus_NFC_Write_In_Process) {
                // Step 3 reads block 0. A failed read keeps the step at 3, shows the search text
                // and clears the OK flag, so the code waits for a tag to come in range and retries
                // every 100 ms.
                if (AirSet.ReadBlock(0)) {
                    // A block counts as valid when the checksum over all 32 bytes, stored checksum
                    // byte included, comes out zero. The same test guards every block read in the
                    // later steps.
                    if (CrcCheck.GetChecksum(AirSet.g_aryAnswer, 0, 0x20) == 0) {
                        // ROM Version
                        string str = null;
                        // Every byte of the answer buffer becomes one character by a direct
                        // byte-to-char cast, with no text decoding. Starting from null works
                        // because string concatenation treats null as empty.
                        for (byte i = 0; i < AirSet.g_aryAnswer.Length; i++) {
                            str += ((char)AirSet.g_aryAnswer[i]).ToString();
                        }
                        // The text is pushed into any control named drv_name on each FormHome
                        // hosted in panel_home. The lookup goes by control name only, so a renamed
                        // control would no longer be updated.
                        foreach (Form form in panel_home.Controls) {
                            if (form is FormHome) {
                                foreach (Control control in form.Controls) {
                                    if (control.Name == "drv_name") {
                                        control.Text = str;
                                    }
                                }
                            }
                        }
                        bStatus_NFC_Write_In_Process++;
                        read_retry_times = 3;
                    } else if (read_retry_times > 0) {
                        read_retry_times--;
                    } else {
                        bStatus_NFC_Write_In_Process++;
                        read_retry_times = 3;
                    }
                    label_NFC_STATUS.Text = str_WriteInProgress;
                } else {
                    // No tag answered, so the step stays at 3 and the OK flag is cleared while the
                    // code keeps searching.
                    label_NFC_STATUS.Text = str_Search;
                    Set_Ok_Flag(false);
                }
                tmr_Write.Interval = 100;
                tmr_Write.Enabled = true;
            } else if (4 == bStatus_NFC_Write_In_Process) {
                // Step 4 reads block 0x10 and takes the output current limits from its first two
                // words through ReadWordFromBuffer at byte offsets 0 and 2, maximum first, then
                // minimum.
                if (AirSet.ReadBlock(0x10)) {
                    if (CrcCheck.GetChecksum(AirSet.g_aryAnswer, 0, 0x20) == 0) {
                        // Iout Range
                        ushort max = ReadWordFromBuffer(0);
                        ushort min = ReadWordFromBuffer(2);
                        foreach (Form form in panel_home.Controls) {
                            if (form is FormHome) {
                                foreach (Control control in form.Controls) {
                                    // The limits go straight onto the Iout_set spinner. Step 6
                                    // later reads the same Maximum and Minimum back to clamp the
                                    // user's current, so it uses the range this tag reported.
                                    if (control is NumericUpDown && control.Name == "Iout_set") {
                                        // Update limit for Iset box
                                        ((NumericUpDown)control).Maximum = max;
                                        ((NumericUpDown)control).Minimum = min;
                                    }

                                    // The range label shows the maximum, a dash, then the minimum,
                                    // so limits of 700 and 350 give "700-350".
                                    if (control.Name == "label_Iout_Range") {
                                        // Update the Value
                                        ((Label)control).Text = max.ToString() + "-" + min.ToString();

                                        // and relocate the label_Home_mA
                                        Point location = ((Label)control).Location;
                                        // label_Home_mA is moved to the range label's right edge
                                        // (its X plus its width), so the unit text follows the
                                        // range text across.
                                        location.X += ((Label)control).Size.Width;

                                        // Seek label_Home_mA and relocate the position
                                        foreach (Control control2 in form.Controls) {
                                            if (control2.Name == "label_Home_mA") {
                                                ((Label)control2).Location = location;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        bStatus_NFC_Write_In_Process++;
                        read_retry_times = 3;
                    } else if (read_retry_times > 0) {
                        read_retry_times--;
                    } else {
                        bStatus_NFC_Write_In_Process++;
                        read_retry_times = 3;
                    }
                    label_NFC_STATUS.Text = str_WriteInProgress;
                } else {
                    label_NFC_STATUS.Text = str_Search;
                    Set_Ok_Flag(false);
                }
                tmr_Write.Interval = 100;
                tmr_Write.Enabled = true;
            } else if (5 == bStatus_NFC_Write_In_Process) {
                // bDim_OFF starts true. When no radToggleSwt_DimOFF switch is found on the home
                // form, the block is therefore written with the same values as when the switch is
                // on.
                bool bDim_OFF = true;

                foreach (Form form in panel_home.Controls) {
                    if (form is FormHome) {
                        foreach (Control control in form.Controls) {
                            if (control is Telerik.WinControls.UI.RadToggleSwitch && control.Name == "radToggleSwt_DimOFF") {
                                bDim_OFF = ((Telerik.WinControls.UI.RadToggleSwitch)control).Value;
                            }
                        }
                    }
                }

                // Step 5 re-reads block 0x10 and edits only bytes 8 to 11 in place, keeping every
                // other byte as the tag holds it.
                if (AirSet.ReadBlock(0x10)) {
                    if (CrcCheck.GetChecksum(AirSet.g_aryAnswer, 0, 0x20) == 0) {
                        // DimCfg
                        ushort value = 0;
                        ushort delay = 0;

                        // Switch on gives value 70 and delay 50, and switch off gives zero for
                        // both. Both are stored big-endian, so 70 becomes 0x00 0x46 in bytes 8 and
                        // 9, and 50 becomes 0x00 0x32 in bytes 10 and 11.
                        if (bDim_OFF) {
                            value = 70;
                            delay = 50;
                        }

                        // temp is the form's shared block buffer. It is filled from the answer
                        // here and reused by steps 6 to 9, so it must hold at least 32 bytes.
                        for (byte i = 0; i < 0x20; i++) {
                            temp[i] = AirSet.g_aryAnswer[i];
                        }
                        temp[8] = (byte)(value >> 8);
                        temp[9] = (byte)value;
                        temp[10] = (byte)(delay >> 8);
                        temp[11] = (byte)delay;
                        // Byte 31 is recomputed from bytes 0 to 30 after the edit, so the checksum
                        // on the tag matches the changed bytes 8 to 11.
                        temp[31] = CrcCheck.GetChecksum(temp, 0x00, 31);

                        // Check for data
                        bool recompare = false;

                        // Only the four edited bytes are compared. When they differ, the block is
                        // written and the step stays at 5, so the next tick reads it back. The
                        // step advances only once the read-back shows the new bytes, which also
                        // serves as a check of the write.
                        for (byte i = 8; i < 12; i++) {
                            if (AirSet.g_aryAnswer[i] != temp[i]) {
                                recompare = true;
                                break;
                            }
                        }

                        if (recompare) {
                            AirSet.WriteBlock(0x10, temp);
                            // write_operation records that this pass changed the tag. Step 13
                            // reads it to choose between the success message and the abort
                            // message.
                            write_operation = true;
                        } else {
                            bStatus_NFC_Write_In_Process++;
                            read_retry_times = 3;
                        }
                        label_NFC_STATUS.Text = str_WriteInProgress;
                    } else if (read_retry_times > 0) {
                        read_retry_times--;
                    } else {
                        bStatus_NFC_Write_In_Process++;
                        read_retry_times = 3;
                    }
                } else {
                    label_NFC_STATUS.Text = str_Search;
                    Set_Ok_Flag(false);
                }
                tmr_Write.Interval = 100;
                tmr_Write.Enabled = true;
            } else if (6 == bStatus_NFC_Write_In_Process) {
                // These defaults decide what the tag receives when a control is missing or the
                // chosen mode leaves a field unused: levels 0, mode 0, Rtest 0xFF and a fade time
                // of 600.
                ushort Iout_Set = 0;
                ushort max = 0;
                ushort min = 0;
                ushort TmrLev1 = 0, TmrLev2 = 0, TmrLev3 = 0, TmrLev4 = 0, TmrLev5 = 0, TmrLev6 = 0;
                // Times are doubles and are only narrowed to 16 bits when packed. A time that the
                // chosen mode does not set packs as 0xFFFF.
                double TmrTim1 = 0xffff, TmrTim2 = 0xffff, TmrTim3 = 0xffff, TmrTim4 = 0xffff, TmrTim5 = 0xffff;
                byte dim_set_mode = 0;
                byte Rtest = 0xff;
                byte ManualM2T = 0;
                ushort FadeTime = 600;

                foreach (Form form in panel_home.Controls) {
                    if (form is FormHome) {
                        foreach (Control control in form.Controls) {
                            if (control is NumericUpDown && control.Name == "Iout_set") {
                                try {
                                    // for Current setting
                                    Iout_Set = Convert.ToUInt16(((NumericUpDown)control).Value);

                                    max = Convert.ToUInt16(((NumericUpDown)control).Maximum);
                                    min = Convert.ToUInt16(((NumericUpDown)control).Minimum);
                                }
                                catch {
                                    max = 40000;
                                    min = 1;
                                    Iout_Set = max;
                                }
                                finally {
                                    // The clamp runs whether or not the conversion failed. For
                                    // example, with limits 350 to 700 a value of 900 becomes 700
                                    // and sets Iset_out_of_range, which later makes step 13 show
                                    // the range message instead of success.
                                    Iset_out_of_range = false;
                                    if (Iout_Set > max) {
                                        Iout_Set = max;
                                        Iset_out_of_range = true;
                                    }
                                    if (Iout_Set < min) {
                                        Iout_Set = min;
                                        Iset_out_of_range = true;
                                    }
                                }
                            }
                        }

                        // The clamped value is written back into the spinner only when it had to
                        // be changed, so the form then shows the current that is packed below.
                        foreach (Control control in form.Controls) {
                            if (control is NumericUpDown && control.Name == "Iout_set") {
                                if (Iset_out_of_range) {
                                    ((NumericUpDown)control).Value = Iout_Set;
                                }
                            }
                        }

                        foreach (Control control in form.Controls) {
                            // The checked radio button on the home form picks the dimming mode. A
                            // checked button with any other name leaves dim_set_mode unchanged,
                            // and 0 stays if no listed button is checked.
                            if (control is RadioButton && ((RadioButton)control).Checked) {
                                if (control.Name == "rBt_Dim_1V9") {
                                    dim_set_mode = (byte)PinFunctionType.FunDim1V9;
                                }
                                if (control.Name == "rBt_Dim_1V10") {
                                    dim_set_mode = (byte)PinFunctionType.FunDim1V10;
                                }
                                if (control.Name == "rBt_Dim_PWM") {
                                    dim_set_mode = (byte)PinFunctionType.FunDimPWM;
                                }

                                if (control.Name == "rBt_Dim_TMR") {
                                    // For the timer option, the mode comes from whichever of the
                                    // three radio buttons on the hosted FormTmrDim is checked. If
                                    // none of them is checked, the mode stays 0.
                                    foreach (Form subForm in panel_home.Controls) {
                                        if (subForm is FormTmrDim) {
                                            foreach (Control subControl in subForm.Controls) {
                                                if (subControl is RadioButton && ((RadioButton)subControl).Checked) {
                                                    if (subControl.Name == "rBt_M_F") {
                                                        dim_set_mode = (byte)PinFunctionType.FunDimTimeFinale;
                                                    }
                                                    if (subControl.Name == "rBt_M_P") {
                                                        dim_set_mode = (byte)PinFunctionType.FunDimTimePercent;
                                                    }
                                                    if (subControl.Name == "rBt_M_Mid") {
                                                        dim_set_mode = (byte)PinFunctionType.FunDimTimeMidnight;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        foreach (Control control in form.Controls) {
                            // Rtest stays 0xFF unless the radToggleSwt_OFF_R switch is on, in
                            // which case 0 goes into byte 3 of the block.
                            if (control is Telerik.WinControls.UI.RadToggleSwitch && control.Name == "radToggleSwt_OFF_R" && ((Telerik.WinControls.UI.RadToggleSwitch)control).Value == true) {
                                Rtest = 0;
                            }
                        }
                    }
                }

                // Each timer mode reads only its own panel on FormTmrDim. The other modes,
                // including the non-timer ones, leave levels at 0 and times at 0xFFFF.
                if (dim_set_mode == (byte)PinFunctionType.FunDimTimeFinale) {
                    foreach (Form form in panel_home.Controls) {
                        if (form is FormTmrDim) {
                            foreach (Control control in form.Controls) {
                                if (control.Name == "pl_Tmr_F") {
                                    foreach (Control field in control.Controls) {
                                        switch (field.Name) {
                                            case "TmDim_Lev1":
                                                // Fields are matched by name and cast straight to
                                                // NumericUpDown, so a control with one of these
                                                // names but another type throws
                                                // InvalidCastException.
                                                TmrLev1 = Set_Tmr_Lev(((NumericUpDown)field).Value); break;
                                            case "TmDim_Lev2":
                                                TmrLev2 = Set_Tmr_Lev(((NumericUpDown)field).Value); break;
                                            case "TmDim_Lev3":
                                                TmrLev3 = Set_Tmr_Lev(((NumericUpDown)field).Value); break;
                                            case "TmDim_Lev4":
                                                TmrLev4 = Set_Tmr_Lev(((NumericUpDown)field).Value); break;
                                            case "TmDim_Lev5":
                                                TmrLev5 = Set_Tmr_Lev(((NumericUpDown)field).Value); break;
                                            case "TmDim_Lev6":
                                                TmrLev6 = Set_Tmr_Lev(((NumericUpDown)field).Value); break;
                                            case "TmDim_Tim1":
                                                TmrTim1 = Set_Tmr_Sec(((NumericUpDown)field).Value); break;
                                            case "TmDim_Tim2":
                                                TmrTim2 = Set_Tmr_Hrs(((NumericUpDown)field).Value); break;
                                            case "TmDim_Tim3":
                                                TmrTim3 = Set_Tmr_Hrs(((NumericUpDown)field).Value); break;
                                            case "TmDim_Tim4":
                                                TmrTim4 = Set_Tmr_Hrs(((NumericUpDown)field).Value); break;
                                            case "TmDim_Tim5":
                                                TmrTim5 = Set_Tmr_Hrs(((NumericUpDown)field).Value); break;
                                            case "Fadetime":
                                                // The fade time falls back to 600 when the
                                                // conversion throws, for example for a negative
                                                // value, and is capped at 1800, so 2500 is stored as
                                                // 1800.
                                                try {
                                                    FadeTime = Convert.ToUInt16(((NumericUpDown)field).Value);
                                                }
                                                catch {
                                                    FadeTime = 600;
                                                }
                                                finally {
                                                    if (FadeTime > 1800) {
                                                        FadeTime = 1800;
                                                    }
                                                }
                                                break;
                                            default:
                                                break;
                                        }
                                    }
                                    // In mode 11 the first time is taken through Set_Tmr_Sec and
                                    // is not scaled. Times 2 to 5 are entered in hours and become
                                    // seconds, for example 4 h becomes 14400. Anything at or above
                                    // 65536 s (18.2 h) is truncated when packed into 16 bits.
                                    TmrTim2 *= 3600;
                                    TmrTim3 *= 3600;
                                    TmrTim4 *= 3600;
                                    TmrTim5 *= 3600;
                                }
                            }
                        }
                    }
                }

                if (dim_set_mode == (byte)PinFunctionType.FunDimTimePercent) {
                    foreach (Form form in panel_home.Controls) {
                        if (form is FormTmrDim) {
                            foreach (Control control in form.Controls) {
                                if (control.Name == "pl_Tmr_P") {
                                    foreach (Control field in control.Controls) {
                                        switch (field.Name) {
                                            case "TmDim_Lev1_Pcnt":
                                                TmrLev1 = Set_Tmr_Lev(((NumericUpDown)field).Value); break;
                                            case "TmDim_Lev2_Pcnt":
                                                TmrLev2 = Set_Tmr_Lev(((NumericUpDown)field).Value); break;
                                            case "TmDim_Lev3_Pcnt":
                                                TmrLev3 = Set_Tmr_Lev(((NumericUpDown)field).Value); break;
                                            case "TmDim_Lev4_Pcnt":
                                                TmrLev4 = Set_Tmr_Lev(((NumericUpDown)field).Value); break;
                                            case "TmDim_Lev5_Pcnt":
                                                TmrLev5 = Set_Tmr_Lev(((NumericUpDown)field).Value); break;
                                            case "TmDim_Lev6_Pcnt":
                                                TmrLev6 = Set_Tmr_Lev(((NumericUpDown)field).Value); break;
                                            case "TmDim_Tim1_Pcnt":
                                                // Percent mode takes the five times exactly as
                                                // entered, with no helper and no hour scaling, so
                                                // the spinner values go into the block only narrowed
                                                // by the 16-bit packing.
                                                TmrTim1 = Convert.ToDouble(((NumericUpDown)field).Value); break;
                                            case "TmDim_Tim2_Pcnt":
                                                TmrTim2 = Convert.ToDouble(((NumericUpDown)field).Value); break;
                                            case "TmDim_Tim3_Pcnt":
                                                TmrTim3 = Convert.ToDouble(((NumericUpDown)field).Value); break;
                                            case "TmDim_Tim4_Pcnt":
                                                TmrTim4 = Convert.ToDouble(((NumericUpDown)field).Value); break;
                                            case "TmDim_Tim5_Pcnt":
                                                TmrTim5 = Convert.ToDouble(((NumericUpDown)field).Value); break;
                                            case "Fadetime_Pcnt":
                                                try {
                                                    // Same fade rule as the finale panel: 600 if the
                                                    // conversion throws, 1800 at most.
                                                    FadeTime = Convert.ToUInt16(((NumericUpDown)field).Value);
                                                }
                                                catch {
                                                    FadeTime = 600;
                                                }
                                                finally {
                                                    if (FadeTime > 1800) {
                                                        FadeTime = 1800;
                                                    }
                                                }
                                                break;
                                            default:
                                                break;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                if (dim_set_mode == (byte)PinFunctionType.FunDimTimeMidnight) {
                    foreach (Form form in panel_home.Controls) {
                        if (form is FormTmrDim) {
                            foreach (Control control in form.Controls) {
                                if (control.Name == "pl_Tmr_Mid") {
                                    // MidNightString stays null if the panel has no MidNight_Set
                                    // box. A null value matches no case in the switch below and
                                    // takes the default code.
                                    string MidNightString = null;
                                    foreach (Control field in control.Controls) {
                                        switch (field.Name) {
                                            case "TmDim_Lev1_Mid":
                                                TmrLev1 = Set_Tmr_Lev(((NumericUpDown)field).Value); break;
                                            case "TmDim_Lev2_Mid":
                                                TmrLev2 = Set_Tmr_Lev(((NumericUpDown)field).Value); break;
                                            case "TmDim_Lev3_Mid":
                                                TmrLev3 = Set_Tmr_Lev(((NumericUpDown)field).Value); break;
                                            case "TmDim_Lev4_Mid":
                                                TmrLev4 = Set_Tmr_Lev(((NumericUpDown)field).Value); break;
                                            case "TmDim_Lev5_Mid":
                                                TmrLev5 = Set_Tmr_Lev(((NumericUpDown)field).Value); break;
                                            case "TmDim_Lev6_Mid":
                                                TmrLev6 = Set_Tmr_Lev(((NumericUpDown)field).Value); break;
                                            case "TmDim_Tim1_Mid":
                                                TmrTim1 = Set_Tmr_Hrs(((NumericUpDown)field).Value); break;
                                            case "TmDim_Tim2_Mid":
                                                TmrTim2 = Set_Tmr_Hrs(((NumericUpDown)field).Value); break;
                                            case "TmDim_Tim3_Mid":
                                                TmrTim3 = Set_Tmr_Hrs(((NumericUpDown)field).Value); break;
                                            case "TmDim_Tim4_Mid":
                                                TmrTim4 = Set_Tmr_Hrs(((NumericUpDown)field).Value); break;
                                            case "TmDim_Tim5_Mid":
                                                TmrTim5 = Set_Tmr_Hrs(((NumericUpDown)field).Value); break;
                                            case "MidNight_Set":
                                                MidNightString = ((ComboBox)field).Text;
                                                break;
                                            case "Fadetime_Mid":
                                                try {
                                                    FadeTime = Convert.ToUInt16(((NumericUpDown)field).Value);
                                                }
                                                catch {
                                                    FadeTime = 600;
                                                }
                                                finally {
                                                    if (FadeTime > 1800) {
                                                        FadeTime = 1800;
                                                    }
                                                }
                                                break;
                                            default:
                                                break;
                                        }
                                    }
                                    // Here all five values from Set_Tmr_Hrs, the first included,
                                    // are multiplied by 3600, so 2 becomes 7200.
                                    TmrTim1 *= 3600;
                                    TmrTim2 *= 3600;
                                    TmrTim3 *= 3600;
                                    TmrTim4 *= 3600;
                                    TmrTim5 *= 3600;

                                    // for Fix MidNight Set Contex
                                    switch (MidNightString) {
                                        case "21:00": ManualM2T = 0x0C; break;
                                        case "21:30": ManualM2T = 0x0D; break;
                                        case "22:00": ManualM2T = 0x0E; break;
                                        case "22:30": ManualM2T = 0x0F; break;
                                        case "23:00": ManualM2T = 0x10; break;
                                        case "23:30": ManualM2T = 0x11; break;
                                        case "00:00": ManualM2T = 0x12; break;
                                        case "00:30": ManualM2T = 0x13; break;
                                        case "01:00": ManualM2T = 0x14; break;
                                        case "01:30": ManualM2T = 0x15; break;
                                        case "02:00": ManualM2T = 0x16; break;
                                        case "02:30": ManualM2T = 0x17; break;
                                        case "03:00": ManualM2T = 0x18; break;
                                        default: ManualM2T = 0x12; break;
                                    }
                                }
                            }
                        }
                    }
                }

                // This read only checks that a tag answers and supplies its current bytes for
                // comparison. The new block is built entirely from the form, and none of the read
                // bytes are kept.
                if (AirSet.ReadBlock(0x20)) {
                    // DimTmr
                    for (byte i = 0; i < temp.Length; i++) {
                        // Filling temp with 0xFF first means that every byte not set below goes to
                        // the tag as 0xFF: bytes 28 to 30 in the non-midnight modes and bytes 29
                        // and 30 in midnight mode.
                        temp[i] = 0xff;
                    }

                    byte num = 0;
                    // Layout, with all words big-endian: bytes 0-1 hold the current, byte 2 the
                    // mode and byte 3 Rtest. Level and time pairs follow at 4-7, 8-11, 12-15,
                    // 16-19 and 20-23, then level 6 at 24-25 and the fade time at 26-27. A current
                    // of 1500 (0x05DC) gives 0x05 then 0xDC.
                    temp[num++] = (byte)(Iout_Set >> 8);
                    temp[num++] = (byte)Iout_Set;
                    temp[num++] = dim_set_mode;
                    temp[num++] = Rtest;
                    temp[num++] = (byte)(TmrLev1 >> 8);
                    temp[num++] = (byte)TmrLev1;
                    temp[num++] = (byte)(((ushort)TmrTim1) >> 8);
                    temp[num++] = (byte)TmrTim1;
                    temp[num++] = (byte)(TmrLev2 >> 8);
                    temp[num++] = (byte)TmrLev2;
                    temp[num++] = (byte)(((ushort)TmrTim2) >> 8);
                    temp[num++] = (byte)TmrTim2;
                    temp[num++] = (byte)(TmrLev3 >> 8);
                    temp[num++] = (byte)TmrLev3;
                    temp[num++] = (byte)(((ushort)TmrTim3) >> 8);
                    temp[num++] = (byte)TmrTim3;
                    temp[num++] = (byte)(TmrLev4 >> 8);
                    temp[num++] = (byte)TmrLev4;
                    temp[num++] = (byte)(((ushort)TmrTim4) >> 8);
                    temp[num++] = (byte)TmrTim4;
                    temp[num++] = (byte)(TmrLev5 >> 8);
                    temp[num++] = (byte)TmrLev5;
                    temp[num++] = (byte)(((ushort)TmrTim5) >> 8);
                    temp[num++] = (byte)TmrTim5;
                    temp[num++] = (byte)(TmrLev6 >> 8);
                    temp[num++] = (byte)TmrLev6;
                    temp[num++] = (byte)(FadeTime >> 8);
                    temp[num++] = (byte)FadeTime;
                    // Only midnight mode uses byte 28, for the clock code chosen above.
                    if (dim_set_mode == (byte)PinFunctionType.FunDimTimeMidnight) {
                        temp[num++] = ManualM2T;
                    }
                    temp[31] = CrcCheck.GetChecksum(temp, 0x00, 31);

                    bool recompare = false;

                    // Unlike step 5, all 31 data bytes are compared, and a read with a bad
                    // checksum forces a write instead of a retry, so a damaged block is replaced
                    // by the form's contents.
                    if (CrcCheck.GetChecksum(AirSet.g_aryAnswer, 0, 0x20) == 0) {
                        for (byte i = 0; i < 31; i++) {
                            if (AirSet.g_aryAnswer[i] != temp[i]) {
                                recompare = true;
                                break;
                            }
                        }
                    } else {
                        recompare = true;
                    }

                    // Same write-then-verify as step 5: after a write the step stays at 6, and a
                    // later tick re-reads block 0x20 and advances only when all 31 bytes match.
                    if (recompare) {
                        AirSet.WriteBlock(0x20, temp);
                        write_operation = true;
                    } else {
                        bStatus_NFC_Write_In_Process++;
                    }
                    label_NFC_STATUS.Text = str_WriteInProgress;
                } else {
                    label_NFC_STATUS.Text = str_Search;
                    Set_Ok_Flag(false);
                }

                tmr_Write.Interval = 100;
                tmr_Write.Enabled = true;
            } else if (7 == bStatus_NFC_Write_In_Process) {
                // All OTP values default to their type's maximum. When the OTP switch is off,
                // every data byte of the block is therefore 0xFF.
                ushort OTP_Res_L = ushort.MaxValue;
                ushort OTP_Tmp_L = ushort.MaxValue;
                ushort OTP_Res_M = ushort.MaxValue;
                ushort OTP_Tmp_M = ushort.MaxValue;
                ushort OTP_Res_H = ushort.MaxValue;
                ushort OTP_Tmp_H = ushort.MaxValue;
                ushort OTP_Res_U = ushort.MaxValue;
                ushort OTP_Tmp_U = ushort.MaxValue;
                byte OTP_Val_Lev_L = byte.MaxValue;
                byte OTP_Val_Lev_H = byte.MaxValue;

                bool bOTP_On = false;

                // The OTP switch sits on the home form, while the track bars are read from
                // FormOTP, and only when the switch is on.
                foreach (Form form in panel_home.Controls) {
                    if (form is FormHome) {
                        foreach (Control control in form.Controls) {
                            if (control is Telerik.WinControls.UI.RadToggleSwitch && control.Name == "radToggleSwt_OTP") {
                                if (((Telerik.WinControls.UI.RadToggleSwitch)control).Value == true) {
                                    bOTP_On = true;
                                }
                            }
                        }
                    }
                }

                if (bOTP_On) {
                    foreach (Form form in panel_home.Controls) {
                        if (form is FormOTP) {
                            foreach (Control control in form.Controls) {
                                if (control is Telerik.WinControls.UI.RadTrackBar) {
                                    if (control.Name == "radTrackBar_Tmp_L") {
                                        // Each temperature track bar value is multiplied by 10 as
                                        // a 16-bit value, so 85 becomes 850. That result is also
                                        // passed to Set_OTP_Res_Val to get the word stored with
                                        // it.
                                        OTP_Tmp_L = Convert.ToUInt16(((Telerik.WinControls.UI.RadTrackBar)control).Value);
                                        OTP_Tmp_L *= 10;
                                        OTP_Res_L = Set_OTP_Res_Val(OTP_Tmp_L);
                                    }
                                    if (control.Name == "radTrackBar_Tmp_M") {
                                        OTP_Tmp_M = Convert.ToUInt16(((Telerik.WinControls.UI.RadTrackBar)control).Value);
                                        OTP_Tmp_M *= 10;
                                        OTP_Res_M = Set_OTP_Res_Val(OTP_Tmp_M);
                                    }

                                    if (control.Name == "radTrackBar_Tmp_H") {
                                        OTP_Tmp_H = Convert.ToUInt16(((Telerik.WinControls.UI.RadTrackBar)control).Value);
                                        OTP_Tmp_H *= 10;
                                        OTP_Res_H = Set_OTP_Res_Val(OTP_Tmp_H);
                                    }
                                    if (control.Name == "radTrackBar_Tmp_U") {
                                        OTP_Tmp_U = Convert.ToUInt16(((Telerik.WinControls.UI.RadTrackBar)control).Value);
                                        OTP_Tmp_U *= 10;
                                        OTP_Res_U = Set_OTP_Res_Val(OTP_Tmp_U);
                                    }
                                    if (control.Name == "radTrackBar_Val_L") {
                                        // The two level track bars go in as single bytes.
                                        // Convert.ToByte throws for values outside 0 to 255.
                                        OTP_Val_Lev_L = Convert.ToByte(((Telerik.WinControls.UI.RadTrackBar)control).Value);
                                    }
                                    if (control.Name == "radTrackBar_Val_H") {
                                        OTP_Val_Lev_H = Convert.ToByte(((Telerik.WinControls.UI.RadTrackBar)control).Value);
                                    }
                                }
                            }
                        }
                    }
                }

                // Block 0x28 layout: the L, M, H and U temperatures at bytes 0-7, their computed
                // words at 8-15, the two levels at 16 and 17, and 0xE0 at byte 18 only when OTP is
                // on. Bytes 19 to 30 stay 0xFF.
                if (AirSet.ReadBlock(0x28)) {
                    // OTP
                    for (byte i = 0; i < temp.Length; i++) {
                        temp[i] = 0xff;
                    }

                    byte num = 0;
                    temp[num++] = (byte)(OTP_Tmp_L >> 8);
                    temp[num++] = (byte)OTP_Tmp_L;
                    temp[num++] = (byte)(OTP_Tmp_M >> 8);
                    temp[num++] = (byte)OTP_Tmp_M;
                    temp[num++] = (byte)(OTP_Tmp_H >> 8);
                    temp[num++] = (byte)OTP_Tmp_H;
                    temp[num++] = (byte)(OTP_Tmp_U >> 8);
                    temp[num++] = (byte)OTP_Tmp_U;
                    temp[num++] = (byte)(OTP_Res_L >> 8);
                    temp[num++] = (byte)OTP_Res_L;
                    temp[num++] = (byte)(OTP_Res_M >> 8);
                    temp[num++] = (byte)OTP_Res_M;
                    temp[num++] = (byte)(OTP_Res_H >> 8);
                    temp[num++] = (byte)OTP_Res_H;
                    temp[num++] = (byte)(OTP_Res_U >> 8);
                    temp[num++] = (byte)OTP_Res_U;
                    temp[num++] = OTP_Val_Lev_L;
                    temp[num++] = OTP_Val_Lev_H;
                    if (bOTP_On) {
                        temp[num++] = 0xE0;
                    }

                    temp[31] = CrcCheck.GetChecksum(temp, 0x00, 31);

                    bool recompare = false;

                    // Same rule as step 6: full 31-byte compare, and a bad checksum on the tag
                    // forces a write.
                    if (CrcCheck.GetChecksum(AirSet.g_aryAnswer, 0, 0x20) == 0) {
                        for (byte i = 0; i < 31; i++) {
                            if (AirSet.g_aryAnswer[i] != temp[i]) {
                                recompare = true;
                                break;
                            }
                        }
                    } else {
                        recompare = true;
                    }

                    if (recompare) {
                        AirSet.WriteBlock(0x28, temp);
                        write_operation = true;
                    } else {
                        bStatus_NFC_Write_In_Process++;
                    }
                    label_NFC_STATUS.Text = str_WriteInProgress;
                }

                // When the read of block 0x28 fails, this step changes neither the status text nor
                // the OK flag. It only re-arms the timer and tries again at step 7.
                tmr_Write.Interval = 100;
                tmr_Write.Enabled = true;
            } else if (8 == bStatus_NFC_Write_In_Process) {
                ushort Ilvl_C01 = ushort.MaxValue;
                ushort Ilvl_C02 = ushort.MaxValue;
                ushort Ilvl_C03 = ushort.MaxValue;
                ushort Ilvl_C04 = ushort.MaxValue;
                ushort Ilvl_C05 = ushort.MaxValue;
                ushort Ilvl_C06 = ushort.MaxValue;
                ushort Ilvl_C07 = ushort.MaxValue;

                ushort Ilvl_T01 = ushort.MaxValue;
                ushort Ilvl_T02 = ushort.MaxValue;
                ushort Ilvl_T03 = ushort.MaxValue;
                ushort Ilvl_T04 = ushort.MaxValue;
                ushort Ilvl_T05 = ushort.MaxValue;
                ushort Ilvl_T06 = ushort.MaxValue;
                ushort Ilvl_T07 = ushort.MaxValue;


                // bClo_On serves both as a flag and as the byte stored at offset 30: 0xE0 when the
                // CLO switch is on, 0xFF otherwise.
                byte bClo_On = byte.MaxValue;
                foreach (Form form in panel_home.Controls) {
                    if (form is FormHome) {
                        foreach (Control control in form.Controls) {
                            if (control is Telerik.WinControls.UI.RadToggleSwitch && control.Name == "radToggleSwt_CLO") {
                                if (((Telerik.WinControls.UI.RadToggleSwitch)control).Value == true) {
                                    bClo_On = 0xE0;
                                }
                            }
                        }
                    }
                }

                if (bClo_On == 0xE0) {
                    foreach (Form form in panel_home.Controls) {
                        if (form is FormCLO) {
                            foreach (Control control in form.Controls) {
                                if (control.Name == "pl_CLO_CFG") {
                                    foreach (Control field in control.Controls) {
                                        switch (field.Name) {
                                            case "CLO_C01":
                                                // With CLO off this whole panel is skipped, and
                                                // every level and time keeps its 0xFFFF default.
                                                Ilvl_C01 = Set_CLO_Lev(((NumericUpDown)field).Value); break;
                                            case "CLO_C02":
                                                Ilvl_C02 = Set_CLO_Lev(((NumericUpDown)field).Value); break;
                                            case "CLO_C03":
                                                Ilvl_C03 = Set_CLO_Lev(((NumericUpDown)field).Value); break;
                                            case "CLO_C04":
                                                Ilvl_C04 = Set_CLO_Lev(((NumericUpDown)field).Value); break;
                                            case "CLO_C05":
                                                Ilvl_C05 = Set_CLO_Lev(((NumericUpDown)field).Value); break;
                                            case "CLO_C06":
                                                Ilvl_C06 = Set_CLO_Lev(((NumericUpDown)field).Value); break;
                                            case "CLO_C07":
                                                Ilvl_C07 = Set_CLO_Lev(((NumericUpDown)field).Value); break;

                                            case "CLO_T01":
                                                // CLO_T01 is converted directly to a 16-bit word,
                                                // while the other six times go through Set_CLO_Tim.
                                                Ilvl_T01 = Convert.ToUInt16(((NumericUpDown)field).Value); break;
                                            case "CLO_T02":
                                                Ilvl_T02 = Set_CLO_Tim(((NumericUpDown)field).Value); break;
                                            case "CLO_T03":
                                                Ilvl_T03 = Set_CLO_Tim(((NumericUpDown)field).Value); break;
                                            case "CLO_T04":
                                                Ilvl_T04 = Set_CLO_Tim(((NumericUpDown)field).Value); break;
                                            case "CLO_T05":
                                                Ilvl_T05 = Set_CLO_Tim(((NumericUpDown)field).Value); break;
                                            case "CLO_T06":
                                                Ilvl_T06 = Set_CLO_Tim(((NumericUpDown)field).Value); break;
                                            case "CLO_T07":
                                                Ilvl_T07 = Set_CLO_Tim(((NumericUpDown)field).Value); break;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                if (AirSet.ReadBlock(0x30)) {
                    // CloCfg
                    for (byte i = 0; i < temp.Length; i++) {
                        // This block starts from 0x00 rather than 0xFF, so bytes 28 and 29, which
                        // nothing below sets, go to the tag as zero.
                        temp[i] = 0x00;
                    }

                    byte num = 0;
                    // Seven pairs, each a level word followed by its time word, fill bytes 0 to
                    // 27: pair 1 at 0-3 up to pair 7 at 24-27.
                    temp[num++] = (byte)(Ilvl_C01 >> 8);
                    temp[num++] = (byte)Ilvl_C01;
                    temp[num++] = (byte)(Ilvl_T01 >> 8);
                    temp[num++] = (byte)Ilvl_T01;
                    temp[num++] = (byte)(Ilvl_C02 >> 8);
                    temp[num++] = (byte)Ilvl_C02;
                    temp[num++] = (byte)(Ilvl_T02 >> 8);
                    temp[num++] = (byte)Ilvl_T02;
                    temp[num++] = (byte)(Ilvl_C03 >> 8);
                    temp[num++] = (byte)Ilvl_C03;
                    temp[num++] = (byte)(Ilvl_T03 >> 8);
                    temp[num++] = (byte)Ilvl_T03;
                    temp[num++] = (byte)(Ilvl_C04 >> 8);
                    temp[num++] = (byte)Ilvl_C04;
                    temp[num++] = (byte)(Ilvl_T04 >> 8);
                    temp[num++] = (byte)Ilvl_T04;
                    temp[num++] = (byte)(Ilvl_C05 >> 8);
                    temp[num++] = (byte)Ilvl_C05;
                    temp[num++] = (byte)(Ilvl_T05 >> 8);
                    temp[num++] = (byte)Ilvl_T05;
                    temp[num++] = (byte)(Ilvl_C06 >> 8);
                    temp[num++] = (byte)Ilvl_C06;
                    temp[num++] = (byte)(Ilvl_T06 >> 8);
                    temp[num++] = (byte)Ilvl_T06;
                    temp[num++] = (byte)(Ilvl_C07 >> 8);
                    temp[num++] = (byte)Ilvl_C07;
                    temp[num++] = (byte)(Ilvl_T07 >> 8);
                    temp[num++] = (byte)Ilvl_T07;

                    temp[30] = bClo_On;
                    // The checksum covers byte 30 as well, so switching CLO on or off alone is
                    // enough to make the compare below differ and trigger a write.
                    temp[31] = CrcCheck.GetChecksum(temp, 0x00, 31);

                    bool recompare = false;

                    if (CrcCheck.GetChecksum(AirSet.g_aryAnswer, 0, 0x20) == 0) {
                        for (byte i = 0; i < 31; i++) {
                            if (AirSet.g_aryAnswer[i] != temp[i]) {
                                recompare = true;
                                break;
                            }
                        }
                    } else {
                        recompare = true;
                    }

                    // Same write-then-verify as step 6: a written block keeps the step at 8 until
                    // a re-read shows all 31 bytes unchanged.
                    if (recompare) {
                        AirSet.WriteBlock(0x30, temp);
                        write_operation = true;
                    }
                    else {
                        bStatus_NFC_Write_In_Process++;
                    }
                    label_NFC_STATUS.Text = str_WriteInProgress;
                } else {
                    label_NFC_STATUS.Text = str_Search;
                    Set_Ok_Flag(false);
                }
                tmr_Write.Interval = 100;
                tmr_Write.Enabled = true;
            }
            else if (9 == bStatus_NFC_Write_In_Process) {
                // Step 9 does what step 8 does for pairs 8 to 14 in block 0x38, but on a 0xFF
                // background. Bytes 28 to 30 therefore stay 0xFF, and no state byte is stored.
                ushort Ilvl_C08 = ushort.MaxValue;
                ushort Ilvl_C09 = ushort.MaxValue;
                ushort Ilvl_C10 = ushort.MaxValue;
                ushort Ilvl_C11 = ushort.MaxValue;
                ushort Ilvl_C12 = ushort.MaxValue;
                ushort Ilvl_C13 = ushort.MaxValue;
                ushort Ilvl_C14 = ushort.MaxValue;

                ushort Ilvl_T08 = ushort.MaxValue;
                ushort Ilvl_T09 = ushort.MaxValue;
                ushort Ilvl_T10 = ushort.MaxValue;
                ushort Ilvl_T11 = ushort.MaxValue;
                ushort Ilvl_T12 = ushort.MaxValue;
                ushort Ilvl_T13 = ushort.MaxValue;
                ushort Ilvl_T14 = ushort.MaxValue;


                byte bClo_On = byte.MaxValue;
                foreach (Form form in panel_home.Controls) {
                    if (form is FormHome) {
                        foreach (Control control in form.Controls) {
                            if (control is Telerik.WinControls.UI.RadToggleSwitch && control.Name == "radToggleSwt_CLO") {
                                if (((Telerik.WinControls.UI.RadToggleSwitch)control).Value == true) {
                                    bClo_On = 0xE0;
                                }
                            }
                        }
                    }
                }

                if (bClo_On == 0xE0) {
                    foreach (Form form in panel_home.Controls) {
                        if (form is FormCLO) {
                            foreach (Control control in form.Controls) {
                                if (control.Name == "pl_CLO_CFG") {
                                    foreach (Control field in control.Controls) {
                                        // Only the names listed in this switch are read. Any
                                        // variable with no matching case keeps its 0xFFFF default.
                                        switch (field.Name) {
                                            case "CLO_C08":
                                                Ilvl_C08 = Set_CLO_Lev(((NumericUpDown)field).Value); break;
                                            case "CLO_C09":
                                                Ilvl_C09 = Set_CLO_Lev(((NumericUpDown)field).Value); break;
                                            case "CLO_C10":
                                                Ilvl_C10 = Set_CLO_Lev(((NumericUpDown)field).Value); break;
                                            case "CLO_C11":
                                                Ilvl_C11 = Set_CLO_Lev(((NumericUpDown)field).Value); break;
                                            case "CLO_C12":
                                                Ilvl_C12 = Set_CLO_Lev(((NumericUpDown)field).Value); break;
                                            case "CLO_C13":
                                                Ilvl_C13 = Set_CLO_Lev(((NumericUpDown)field).Value); break;
                                            case "CLO_C14":
                                                Ilvl_C14 = Set_CLO_Lev(((NumericUpDown)field).Value); break;

                                            case "CLO_T08":
                                                Ilvl_T08 = Set_CLO_Tim(((NumericUpDown)field).Value); break;
                                            case "CLO_T09":
                                                Ilvl_T09 = Set_CLO_Tim(((NumericUpDown)field).Value); break;
                                            case "CLO_T10":
                                                Ilvl_T10 = Set_CLO_Tim(((NumericUpDown)field).Value); break;
                                            case "CLO_T11":
                                                Ilvl_T11 = Set_CLO_Tim(((NumericUpDown)field).Value); break;
                                            case "CLO_T12":
                                                Ilvl_T12 = Set_CLO_Tim(((NumericUpDown)field).Value); break;
                                            case "CLO_T13":
                                                Ilvl_T13 = Set_CLO_Tim(((NumericUpDown)field).Value); break;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                if (AirSet.ReadBlock(0x38)) {
                    // CloCfg
                    for (byte i = 0; i < temp.Length; i++) {
                        temp[i] = 0xff;
                    }

                    byte num = 0;
                    temp[num++] = (byte)(Ilvl_C08 >> 8);
                    temp[num++] = (byte)Ilvl_C08;
                    temp[num++] = (byte)(Ilvl_T08 >> 8);
                    temp[num++] = (byte)Ilvl_T08;
                    temp[num++] = (byte)(Ilvl_C09 >> 8);
                    temp[num++] = (byte)Ilvl_C09;
                    temp[num++] = (byte)(Ilvl_T09 >> 8);
                    temp[num++] = (byte)Ilvl_T09;
                    temp[num++] = (byte)(Ilvl_C10 >> 8);
                    temp[num++] = (byte)Ilvl_C10;
                    temp[num++] = (byte)(Ilvl_T10 >> 8);
                    temp[num++] = (byte)Ilvl_T10;
                    temp[num++] = (byte)(Ilvl_C11 >> 8);
                    temp[num++] = (byte)Ilvl_C11;
                    temp[num++] = (byte)(Ilvl_T11 >> 8);
                    temp[num++] = (byte)Ilvl_T11;
                    temp[num++] = (byte)(Ilvl_C12 >> 8);
                    temp[num++] = (byte)Ilvl_C12;
                    temp[num++] = (byte)(Ilvl_T12 >> 8);
                    temp[num++] = (byte)Ilvl_T12;
                    temp[num++] = (byte)(Ilvl_C13 >> 8);
                    temp[num++] = (byte)Ilvl_C13;
                    temp[num++] = (byte)(Ilvl_T13 >> 8);
                    temp[num++] = (byte)Ilvl_T13;
                    temp[num++] = (byte)(Ilvl_C14 >> 8);
                    temp[num++] = (byte)Ilvl_C14;
                    temp[num++] = (byte)(Ilvl_T14 >> 8);
                    temp[num++] = (byte)Ilvl_T14;

                    temp[31] = CrcCheck.GetChecksum(temp, 0x00, 31);

                    bool recompare = false;

                    if (CrcCheck.GetChecksum(AirSet.g_aryAnswer, 0, 0x20) == 0) {
                        for (byte i = 0; i < 31; i++) {
                            if (AirSet.g_aryAnswer[i] != temp[i]) {
                                recompare = true;
                                break;
                            }
                        }
                    } else {
                        recompare = true;
                    }

                    // Same write-then-verify: the step stays at 9 after a write and advances once
                    // the re-read matches.
                    if (recompare) {
                        AirSet.WriteBlock(0x38, temp);
                        write_operation = true;
                    }
                    else {
                        bStatus_NFC_Write_In_Process++;
                    }
                    label_NFC_STATUS.Text = str_WriteInProgress;
                } else {
                    label_NFC_STATUS.Text = str_Search;
                    Set_Ok_Flag(false);
                }

                tmr_Write.Interval = 100;
                tmr_Write.Enabled = true;
            } else if (10 == bStatus_NFC_Write_In_Process) {
                // The CLO reset switch on FormCLO decides whether this step does anything. When it
                // is off, the step is skipped at once.
                bool bClo_OnReset = false;

                foreach (Form form in panel_home.Controls) {
                    if (form is FormCLO) {
                        foreach (Control control in form.Controls) {
                            if (control is Telerik.WinControls.UI.RadToggleSwitch && control.Name == "radToggleSwt_CLO_RST") {
                                if (((Telerik.WinControls.UI.RadToggleSwitch)control).Value == true) {
                                    bClo_OnReset = true;
                                }
                            }
                        }
                    }
                }

                if (bClo_OnReset){
                    // Address 0x61 is written as four bytes through WriteWord rather than
                    // WriteBlock, and only the first four answer bytes are compared. A failed read
                    // leaves the step at 10 without changing the status text, so it retries every
                    // 100 ms.
                    if (AirSet.ReadBlock(0x61)) {
                        byte[] Counter = new byte[4];

                        Counter[0] = 0;
                        Counter[1] = 0;
                        Counter[2] = 0xff;
                        Counter[3] = 0xff;

                        // Check for data
                        if (Counter[0] != AirSet.g_aryAnswer[0] ||
                            Counter[1] != AirSet.g_aryAnswer[1] ||
                            Counter[2] != AirSet.g_aryAnswer[2] ||
                            Counter[3] != AirSet.g_aryAnswer[3]) {
                            // After WriteWord the step stays at 10, and the next tick re-reads and
                            // compares before moving on.
                            AirSet.WriteWord(0x61, Counter);
                            write_operation = true;
                        } else {
                            bStatus_NFC_Write_In_Process++;
                        }
                        label_NFC_STATUS.Text = str_WriteInProgress;
                    }
                }
                else {
                    bStatus_NFC_Write_In_Process++;
                }

                tmr_Write.Interval = 100;
                tmr_Write.Enabled = true;
            } else if (11 == bStatus_NFC_Write_In_Process) {
                byte[] Counter = new byte[4];
                // A return of byte.MaxValue from Get_Pwr_On_Time is treated as no value and skips
                // this step.
                byte iTime = frmTmr.Get_Pwr_On_Time();

                if (iTime != byte.MaxValue) {
                    if (AirSet.ReadBlock(0x62)) {
                        Counter[0] = 0xff;
                        Counter[1] = 0xff;
                        // The time byte is stored twice after two 0xFF bytes, so a time of 5 gives
                        // FF FF 05 05.
                        Counter[2] = iTime;
                        Counter[3] = Counter[2];

                        // Check for data
                        if (Counter[0] != AirSet.g_aryAnswer[0] ||
                            Counter[1] != AirSet.g_aryAnswer[1] ||
                            Counter[2] != AirSet.g_aryAnswer[2] ||
                            Counter[3] != AirSet.g_aryAnswer[3]) {
                            AirSet.WriteWord(0x62, Counter);
                            write_operation = true;
                        } else {
                            bStatus_NFC_Write_In_Process++;
                        }
                        label_NFC_STATUS.Text = str_WriteInProgress;
                    }
                }
                else {
                    bStatus_NFC_Write_In_Process++;
                }

                tmr_Write.Interval = 100;
                tmr_Write.Enabled = true;
            } else if (12 == bStatus_NFC_Write_In_Process) {
                // Counter[0] and Counter[1] start at 0xFF and become 0x00 only when the reset
                // switch is on. Counter[2] is replaced by the power-on time below.
                bool bCloPwrReset = false;
                byte[] Counter = new byte[4];
                Counter[0] = 0xff;
                Counter[1] = 0xff;
                Counter[2] = 0xff;

                foreach (Form form in panel_home.Controls) {
                    if (form is FormCLO) {
                        foreach (Control control in form.Controls) {
                            if (control is Telerik.WinControls.UI.RadToggleSwitch && control.Name == "radToggleSwt_CLO_RST") {
                                if (((Telerik.WinControls.UI.RadToggleSwitch)control).Value == true) {
                                    bCloPwrReset = true;
                                    Counter[0] = 0X00;
                                    Counter[1] = 0X00;
                                }
                            }
                        }
                    }
                }

                Counter[2] = frmTmr.Get_Pwr_On_Time();
                // The step writes when the reset switch is on or a power-on time is available.
                // With neither, it is skipped.
                if (Counter[2] != byte.MaxValue) {
                    bCloPwrReset = true;
                }

                if (bCloPwrReset) {
                    if (AirSet.ReadBlock(0x63)) {
                        // Byte 3 is the 8-bit sum of bytes 0 to 2, wrapping past 255. Reset on
                        // with time 5 gives 00 00 05 05. Reset off with time 5 gives FF FF 05, and
                        // 0xFF+0xFF+0x05 = 0x203 is stored as 0x03.
                        Counter[3] = Counter[0];
                        Counter[3] += Counter[1];
                        Counter[3] += Counter[2];

                        // Check for data
                        if (Counter[0] != AirSet.g_aryAnswer[0] ||
                            Counter[1] != AirSet.g_aryAnswer[1] ||
                            Counter[2] != AirSet.g_aryAnswer[2] ||
                            Counter[3] != AirSet.g_aryAnswer[3]) {
                            // Same verify loop as steps 10 and 11: a written word keeps the step
                            // at 12 until the re-read matches.
                            AirSet.WriteWord(0x63, Counter);
                            write_operation = true;
                        } else {
                            bStatus_NFC_Write_In_Process++;
                        }
                        label_NFC_STATUS.Text = str_WriteInProgress;
                    }
                }
                else {
                    bStatus_NFC_Write_In_Process++;
                }

                tmr_Write.Interval = 100;
                tmr_Write.Enabled = true;
            } else if (13 == bStatus_NFC_Write_In_Process) {
                // Step 13: a clamped current takes priority over the write result. The range
                // message is shown, the OK flag cleared, and write_ok_times and the cycle display
                // are left unchanged.
                if (Iset_out_of_range) {
                    label_NFC_STATUS.Text = str_IsetOutRange;
                    Set_Ok_Flag(false);
                }
                else {
                    // write_operation is true if any of steps 5 to 12 wrote during this pass. When
                    // every block and word already matched the tag, the abort message is shown
                    // instead, and only the first case raises the success count. The flag is
                    // cleared only on this branch, so after a range message it carries over to the
                    // next pass.
                    if (write_operation) {
                        write_operation = false;
                        write_ok_times++;
                        label_NFC_STATUS.Text = str_Write_End_OK;
                        Set_Ok_Flag(true);
                    } else {
                        label_NFC_STATUS.Text = str_Write_Abort;
                        Set_Ok_Flag(false);
                    }
                    // update_write_Cycle receives the running success count followed by
                    // str_Write_OK_Times.
                    update_write_Cycle(true, write_ok_times.ToString() + str_Write_OK_Times);
                }

                // Going back to step 3 rather than step 1 repeats the whole read-and-write pass
                // against the next tag after a 2 s pause, unless the handle check at the top of
                // the tick forces step 1. Step 6 of that pass recomputes Iset_out_of_range.
                bStatus_NFC_Write_In_Process = 3;
                tmr_Write.Interval = 2000;
                tmr_Write.Enabled = true;
            }
        }
    }
}
