/*
 * Runs a timer-driven state machine over bStatus_NFC_Read_In_Process that talks to a device
 * through AirSet, reads a fixed series of memory blocks and copies the decoded fields into
 * controls on the forms hosted in panel_home. Each tick stops tmr_Read, does the step for the
 * current state, picks the next state and interval, and turns the timer back on. The path is: 1
 * calls USBconnect while USBHandlecheck is positive, 2 calls Select, 3 reads every block, and 4
 * chooses between going back to 1 or reading again. Every block lands in the shared
 * AirSet.g_aryAnswer buffer, so each block's fields are taken out right after its ReadBlock call
 * and before the next one. Setting bInform_NFC_Read_Stop sets the state to 0, which no branch
 * handles, so polling ends.
 */
using System;
using System.Data;
using System.Drawing;
using System.Security.Cryptography;
using System.Windows.Forms;
using Telerik.WinControls.UI;
using System.Xml.XPath;
using Telerik.WinControls;

namespace WindowsFormsApplication_AirSet
{
   public partial class FrmMain : Form
    {

        /// <summary>
        /// One tick does at most one state's step. States 1 to 3 re-enable tmr_Read and return, and
        /// state 4 re-enables it and falls off the end. With state 0 or any value outside 1 to 4,
        /// nothing re-enables the timer, so it stays stopped after the Stop() call below. The tick
        /// is the only place in this code that advances the state.
        /// </summary>
        private void timer_Read_Tick(object sender, EventArgs e)
        {
            // Every tick switches tmr_Connect off. Nothing in this handler turns it back on, so it
            // stays idle for as long as reads are being polled.
            tmr_Connect.Enabled = false;

            // Because the timer is stopped first, it restarts only where a branch sets
            // tmr_Read.Enabled = true. If the stop request below fires, or a step throws before
            // reaching that line, the timer stays stopped.
            tmr_Read.Stop();

            // This call runs on every tick, before the stop check and before the state step,
            // whatever the current state is.
            update_write_Cycle(false,null);

            // The stop request does not return. It sets the state to 0, so the if/else chain below
            // matches nothing and the timer is not restarted. The flag itself is not cleared here.
            if(bInform_NFC_Read_Stop == true)
            {
                 // The field is switched off before the UI is reset. Set_Ok_Flag(false) then
                 // clears the success indication left by an earlier good read.
                 AirSet.FieldOff();
                 label_NFC_STATUS.Text = str_Wait;
                 Set_Ok_Flag(false);
                 // The value 0 lies outside the 1 to 4 range the chain below handles. This is what
                 // ends polling on this tick.
                 bStatus_NFC_Read_In_Process = 0;
                 // The four toolbar buttons are enabled again as the read loop stops. The Read
                 // button's text colour goes back to black.
                 toolStripBtn_Write.Enabled = true;
                 toolStripBtn_Read.Enabled = true;
                 toolStripBtn_Save.Enabled = true;
                 toolStripBtn_Load.Enabled = true;

                 toolStripBtn_Read.ForeColor = Color.Black;
            }

            // State 1: while USBHandlecheck() returns a positive value, USBconnect is called and
            // the state stays at 1, retried every 500 ms. Once it returns zero or less, the state
            // moves to 2 and the next tick comes after 100 ms.
            if (1 == bStatus_NFC_Read_In_Process)
            {
                if (AirSet.USBHandlecheck() > 0)
                {
                    label_NFC_STATUS.Text = str_Connect;
                    
                    // The status label shows str_Connect before the call. The state is not changed
                    // on this path, so the same check and connect run again on the next tick.
                    AirSet.USBconnect();

                    tmr_Read.Interval = 500;
                }
                else
                {
                    // This moves to state 2, the Select step, and uses the shorter 100 ms wait.
                    bStatus_NFC_Read_In_Process++;

                    tmr_Read.Interval = 100;
                }
                
                tmr_Read.Enabled = true;
                return;
            }
            else if (2 == bStatus_NFC_Read_In_Process)
            {
                // State 2: a positive Select() result sends the state back to 1, so the handle
                // check and connect run again. Zero or less moves on to state 3, the block reads.
                // Both paths wait 100 ms. Reading therefore starts only after USBHandlecheck and
                // then Select have each returned zero or less on successive ticks.
                if (AirSet.Select() > 0)
                {
                    label_NFC_STATUS.Text = str_Connect;

                    // Stepping back to 1 means the connect path in state 1 is tried again before
                    // any read.
                    bStatus_NFC_Read_In_Process--;
                }
                else
                {
                    bStatus_NFC_Read_In_Process++;
                }
    
                tmr_Read.Interval = 100;
                tmr_Read.Enabled = true;
                return;
            }
            else if (3 == bStatus_NFC_Read_In_Process)
            {
                // bErrFlag gathers failures from every block below. A failed block does not stop
                // the later blocks from being read, so the UI can end up with a mix of fresh
                // values and values left from an earlier pass. Any single failure turns the whole
                // pass into the str_Search result at the end.
                bool bErrFlag = false;

                // Block 0 is accepted only when CrcCheck.GetChecksum over bytes 0 to 31 of the
                // answer returns 0. A failed read and a failed checksum both just set the error
                // flag and leave drv_name unchanged.
                if(AirSet.ReadBlock(0))
                {
                    if (CrcCheck.GetChecksum(AirSet.g_aryAnswer, 0, 32) == 0)
                    {
                        // sDrv_Name starts as null. C# string concatenation treats null as empty,
                        // so the first += gives a one-character string.
                        string sDrv_Name = null;
                        byte bCt;

                        // Every byte of g_aryAnswer, whatever its length, becomes one char by its
                        // numeric value; for example, 0x41 becomes 'A'. Zero bytes are kept as
                        // '\0' characters in the text; they do not end the string.
                        for (bCt = 0; bCt < AirSet.g_aryAnswer.Length; bCt++)
                        {
                            sDrv_Name += (char)AirSet.g_aryAnswer[bCt];
                        }

                        // Controls are looked up by Name among the direct children of each
                        // FormHome in panel_home only. A control placed inside a panel or group
                        // box on FormHome is not found and keeps its old value. The same lookup
                        // pattern is repeated for every block below.
                        foreach (Control itemControl1 in panel_home.Controls)
                        {
                            if (itemControl1 is FormHome)
                            {
                                foreach (Control itemControl2 in itemControl1.Controls)
                                {
                                    if (itemControl2.Name == "drv_name")
                                    {
                                        itemControl2.Text = sDrv_Name;
                                    }
                                }
                            }
                        } 
                    }
                    else
                    {
                        bErrFlag = true;
                    }
                }
                else
                {
                    bErrFlag = true;
                }

                byte bTmp1;
                byte bTmp2;

                // Block 96 has no checksum test, so any successful read is shown as is. The text
                // is str_FW_Rev, then byte 0 in decimal, a dot, then byte 1; bytes 3 and 12 give
                // str_FW_Rev + "3.12".
                if(AirSet.ReadBlock(96))
                {
                    bTmp1 = AirSet.g_aryAnswer[0];
                    bTmp2 = AirSet.g_aryAnswer[1];

                    foreach (Control itemControl1 in panel_home.Controls)
                    {
                        if (itemControl1 is FormHome)
                        {
                            foreach (Control itemControl2 in itemControl1.Controls)
                            {
                                if (itemControl2.Name == "lab_Fw_Rev")
                                {
                                    itemControl2.Text = str_FW_Rev + bTmp1.ToString() + "." + bTmp2.ToString() ;
                                }
                            }
                        }
                    }
                }
                else
                {
                    bErrFlag = true;
                }

                // These locals and SetLocation are declared outside the block 16 test because
                // SetLocation is reused when block 32 moves its unit label.
                UInt16 wIout_Max;
                UInt16 wIout_Min;
                UInt16 wDim_Min;
                UInt16 wDim_Flag;
                Point SetLocation;

                // Block 16 holds the output-current limits and the dim settings. Like block 0, it
                // is used only when the 32-byte checksum returns 0.
                if (AirSet.ReadBlock(16))
                {
                    if (CrcCheck.GetChecksum(AirSet.g_aryAnswer, 0, 32) == 0)
                    {
                        // The four words come from arguments 0, 2, 8 and 10 of ReadWordFromBuffer.
                        // Arguments 4 to 7 of this block are not used here.
                        wIout_Max = ReadWordFromBuffer(0);
                        wIout_Min = ReadWordFromBuffer(2);
                        wDim_Min = ReadWordFromBuffer(8);
                        wDim_Flag = ReadWordFromBuffer(10);

                        foreach (Control itemControl1 in panel_home.Controls)
                        {
                            if (itemControl1 is FormHome)
                            {
                                foreach (Control itemControl2 in itemControl1.Controls)
                                {
                                    // Maximum is set before Minimum. A WinForms NumericUpDown
                                    // moves the other limit when a new limit crosses it, and it
                                    // clamps Value into the range. So with wIout_Max 100 and
                                    // wIout_Min 200, both limits end at 200. Block 32 below sets
                                    // this control's Value inside these limits.
                                    if (itemControl2.Name == "Iout_set")
                                    {
                                        ((NumericUpDown)itemControl2).Maximum = wIout_Max;
                                        ((NumericUpDown)itemControl2).Minimum = wIout_Min;
                                    }

                                
                                    // The range text puts the maximum first; 700 and 350 give
                                    // "700-350". label_Home_mA is then moved to the range label's
                                    // right edge at the same Y. For example, X 40 plus width 55
                                    // places it at X 95. The width is read straight after the new
                                    // text is set.
                                    if (itemControl2.Name == "label_Iout_Range")
                                    {
                                        ((Label)itemControl2).Text = wIout_Max.ToString() + "-" + wIout_Min.ToString();
                                        SetLocation = ((Label)itemControl2).Location;
                                        SetLocation.X = SetLocation.X + ((Label)itemControl2).Size.Width;

                                        // The second search runs over the same FormHome's direct
                                        // children to find the unit label to move. Only that
                                        // FormHome's controls are searched, not other forms in
                                        // panel_home.
                                        foreach (Control itemControl3 in itemControl1.Controls)
                                        {
                                            if (itemControl3.Name == "label_Home_mA")
                                            {
                                                ((Label)itemControl3).Location = SetLocation;
                                            }

                                        }
                                    }

                                    if (itemControl2 is Telerik.WinControls.UI.RadToggleSwitch)
                                    {
                                        if (itemControl2.Name == "radToggleSwt_DimOFF")
                                        {
                                            // The Dim OFF switch is on only when wDim_Flag is
                                            // non-zero and wDim_Min is above 60. Flag 1 with min
                                            // 61 turns it on. Min 60, or a flag of 0, turns it
                                            // off.
                                            if ((wDim_Flag > 0) && (wDim_Min > 60))
                                            {
                                                ((Telerik.WinControls.UI.RadToggleSwitch)itemControl2).Value = true;
                                            }
                                            else
                                            {
                                                ((Telerik.WinControls.UI.RadToggleSwitch)itemControl2).Value = false;
                                            }
                                        }
                                    }

                                    
                                }
                            }
                        } 
                    }
                    else
                    {
                        bErrFlag = true;
                    }
                }
                else
                {
                    bErrFlag = true;
                }

                // Block 32 feeds two forms in one pass over panel_home. FormHome gets the current
                // value, the dim type and the OFF_R switch. FormTmrDim gets the timer-dim steps
                // from arguments 4 to 28 of the same buffer.
                if (AirSet.ReadBlock(32))
                {
                    if (CrcCheck.GetChecksum(AirSet.g_aryAnswer, 0, 32) == 0)
                    {
                        UInt16 wIout_Current;
                        byte Cfg_Type;
                        byte OFF_R_ENA;

                        // Word 0 is the output current. Byte 2 is compared with PinFunctionType
                        // values. Byte 3 drives the OFF_R switch.
                        wIout_Current = ReadWordFromBuffer(0);
                        Cfg_Type = AirSet.g_aryAnswer[2];
                        OFF_R_ENA = AirSet.g_aryAnswer[3];

                        foreach (Control itemControl1 in panel_home.Controls)
                        {
                            if (itemControl1 is FormHome)
                            {
                                foreach (Control itemControl2 in itemControl1.Controls)
                                {
                                    if (itemControl2 is Label)
                                    {
                                        // The current is shown as the raw decimal word, with no
                                        // range applied. The unit label lab_Frm_Home_IOUT_mA is
                                        // then moved to the label's right edge, in the same way as
                                        // label_Home_mA above.
                                        if (itemControl2.Name == "lab_Iout_Read")
                                        {
                                            ((Label)itemControl2).Text = wIout_Current.ToString();
                                            SetLocation = ((Label)itemControl2).Location;
                                            SetLocation.X = SetLocation.X + ((Label)itemControl2).Size.Width;

                                            foreach (Control itemControl3 in itemControl1.Controls)
                                            {
                                                if (itemControl3.Name == "lab_Frm_Home_IOUT_mA")
                                                {
                                                    ((Label)itemControl3).Location = SetLocation;
                                                }
                                            } 

                                        }

                                    }

                                    if (itemControl2 is NumericUpDown)
                                    {
                                        // A value outside the range from block 16 is shown at
                                        // the nearest limit, and the label above keeps the value
                                        // read.
                                        if (itemControl2.Name == "Iout_set")
                                        {
                                            ((NumericUpDown)itemControl2).Value = Math.Min(Math.Max(wIout_Current, ((NumericUpDown)itemControl2).Minimum), ((NumericUpDown)itemControl2).Maximum);
                                        }
                                    }

                                    // For a recognised Cfg_Type, only the radio button with the
                                    // matching Name is set to checked. Whether the others clear
                                    // depends on the buttons' own grouping. The three timer types
                                    // (Finale, Percent, Midnight) all select rBt_Dim_TMR. An
                                    // unrecognised type unchecks every RadioButton that is a
                                    // direct child of FormHome.
                                    if (itemControl2 is RadioButton)
                                    {
                                        if (Cfg_Type == (byte)PinFunctionType.FunDim1V9)
                                        {
                                            if (itemControl2.Name == "rBt_Dim_1V9")
                                            {
                                                ((RadioButton)itemControl2).Checked = true;
                                            }
                                        }
                                        else if (Cfg_Type == (byte)PinFunctionType.FunDim1V10)
                                        {
                                            if (itemControl2.Name == "rBt_Dim_1V10")
                                            {
                                                ((RadioButton)itemControl2).Checked = true;
                                            }
                                        }
                                        else if (Cfg_Type == (byte)PinFunctionType.FunDimPWM)
                                        {
                                            if (itemControl2.Name == "rBt_Dim_PWM")
                                            {
                                                ((RadioButton)itemControl2).Checked = true;
                                            }
                                        }
                                        else if ((Cfg_Type == (byte)PinFunctionType.FunDimTimeFinale) ||
                                                 (Cfg_Type == (byte)PinFunctionType.FunDimTimePercent) ||
                                                 (Cfg_Type == (byte)PinFunctionType.FunDimTimeMidnight)
                                                )
                                        {
                                            if (itemControl2.Name == "rBt_Dim_TMR")
                                            {
                                                ((RadioButton)itemControl2).Checked = true;
                                            }
                                        }
                                        else
                                        {
                                            ((RadioButton)itemControl2).Checked = false;
                                        }
                                    }

                                    if (itemControl2 is Telerik.WinControls.UI.RadToggleSwitch)
                                    {
                                        if (itemControl2.Name == "radToggleSwt_OFF_R")
                                        {
                                            // Only exactly 0xFF turns the OFF_R switch off. Any
                                            // other byte, including 0x00, turns it on.
                                            if (OFF_R_ENA == 0xFF)
                                            {
                                                ((Telerik.WinControls.UI.RadToggleSwitch)itemControl2).Value = false;
                                            }
                                            else
                                            {
                                                ((Telerik.WinControls.UI.RadToggleSwitch)itemControl2).Value = true;
                                            }
                                        }
                                    }

                                }
                            }

                            

                            // This runs in the same loop over panel_home and uses block 32's
                            // buffer. Cfg_Type decides which one of the three timer panels is
                            // filled; the other two keep their previous values. Mode radio buttons
                            // are cast by Name alone, without a type check.
                            if (itemControl1 is FormTmrDim)
                            {
                                foreach (Control itemControl2 in itemControl1.Controls)
                                {
                                   // Finale layout: six levels at arguments 4, 8 and so on up to
                                   // 24 go through Get_Tmr_Lev, five times sit at 6, 10, 14, 18
                                   // and 22, and the fade time is at 26. The first time (argument
                                   // 6) is shown raw, while times 2 to 5 go through Get_Tmr_Tim.
                                   if (Cfg_Type == (byte)PinFunctionType.FunDimTimeFinale)
                                    {
                                        if (itemControl2.Name == "rBt_M_F")
                                        {
                                            ((RadioButton)itemControl2).Checked = true;
                                        }

                                        if (itemControl2.Name == "pl_Tmr_F")
                                        {
                                            foreach (Control itemControl3 in itemControl2.Controls)
                                            {
                                                // The empty catch swallows any exception from a
                                                // failed cast or from setting NumericUpDown.Value
                                                // outside its Minimum to Maximum range, which throws
                                                // ArgumentOutOfRangeException. That control keeps
                                                // its old value and the loop goes on to the next
                                                // child. bErrFlag is not set, so the pass can still
                                                // report success.
                                                try
                                                {
                                                    switch (itemControl3.Name)
                                                    {
                                                        case "TmDim_Lev1":
                                                            ((NumericUpDown)itemControl3).Value = Get_Tmr_Lev(ReadWordFromBuffer(4));
                                                            break;
                                                        case "TmDim_Tim1":
                                                            ((NumericUpDown)itemControl3).Value = ReadWordFromBuffer(6);
                                                            break;
                                                        case "TmDim_Lev2":
                                                            ((NumericUpDown)itemControl3).Value = Get_Tmr_Lev(ReadWordFromBuffer(8));
                                                            break;
                                                        case "TmDim_Tim2":
                                                            ((NumericUpDown)itemControl3).Value = Get_Tmr_Tim(ReadWordFromBuffer(10));
                                                            break;
                                                        case "TmDim_Lev3":
                                                            ((NumericUpDown)itemControl3).Value = Get_Tmr_Lev(ReadWordFromBuffer(12));
                                                            break;
                                                        case "TmDim_Tim3":
                                                            ((NumericUpDown)itemControl3).Value = Get_Tmr_Tim(ReadWordFromBuffer(14));
                                                            break;
                                                        case "TmDim_Lev4":
                                                            ((NumericUpDown)itemControl3).Value = Get_Tmr_Lev(ReadWordFromBuffer(16));
                                                            break;
                                                        case "TmDim_Tim4":
                                                            ((NumericUpDown)itemControl3).Value = Get_Tmr_Tim(ReadWordFromBuffer(18));
                                                            break;
                                                        case "TmDim_Lev5":
                                                            ((NumericUpDown)itemControl3).Value = Get_Tmr_Lev(ReadWordFromBuffer(20));
                                                            break;
                                                        case "TmDim_Tim5":
                                                            ((NumericUpDown)itemControl3).Value = Get_Tmr_Tim(ReadWordFromBuffer(22));
                                                            break;
                                                        case "TmDim_Lev6":
                                                            ((NumericUpDown)itemControl3).Value = Get_Tmr_Lev(ReadWordFromBuffer(24));
                                                            break;
                                                        // The fade time is written through Text rather than
                                                        // Value, as the raw word in decimal, without any
                                                        // conversion helper.
                                                        case "Fadetime":
                                                            ((NumericUpDown)itemControl3).Text = ReadWordFromBuffer(26).ToString();
                                                            break;


                                                    }
                                                }
                                                catch
                                                {

                                                }
                                            }
                                        }
                                    }

                                    // Percent mode reads the same argument positions as Finale.
                                    // Here, though, every time, Tim2 to Tim5 included, is shown
                                    // raw; only the levels pass through Get_Tmr_Lev.
                                    if (Cfg_Type == (byte)PinFunctionType.FunDimTimePercent)
                                    {
                                        if (itemControl2.Name == "rBt_M_P")
                                        {
                                            ((RadioButton)itemControl2).Checked = true;
                                        }

                                        if (itemControl2.Name == "pl_Tmr_P")
                                        {
                                            foreach (Control itemControl3 in itemControl2.Controls)
                                            {
                                                try
                                                {
                                                    switch (itemControl3.Name)
                                                    {
                                                        case "TmDim_Lev1_Pcnt":
                                                            ((NumericUpDown)itemControl3).Value = Get_Tmr_Lev(ReadWordFromBuffer(4));
                                                            break;
                                                        case "TmDim_Tim1_Pcnt":
                                                            ((NumericUpDown)itemControl3).Value = ReadWordFromBuffer(6);
                                                            break;
                                                        case "TmDim_Lev2_Pcnt":
                                                            ((NumericUpDown)itemControl3).Value = Get_Tmr_Lev(ReadWordFromBuffer(8));
                                                            break;
                                                        case "TmDim_Tim2_Pcnt":
                                                            ((NumericUpDown)itemControl3).Value = ReadWordFromBuffer(10);
                                                            break;
                                                        case "TmDim_Lev3_Pcnt":
                                                            ((NumericUpDown)itemControl3).Value = Get_Tmr_Lev(ReadWordFromBuffer(12));
                                                            break;
                                                        case "TmDim_Tim3_Pcnt":
                                                            ((NumericUpDown)itemControl3).Value =  ReadWordFromBuffer(14);
                                                            break;
                                                        case "TmDim_Lev4_Pcnt":
                                                            ((NumericUpDown)itemControl3).Value = Get_Tmr_Lev(ReadWordFromBuffer(16));
                                                            break;
                                                        case "TmDim_Tim4_Pcnt":
                                                            ((NumericUpDown)itemControl3).Value = ReadWordFromBuffer(18);
                                                            break;
                                                        case "TmDim_Lev5_Pcnt":
                                                            ((NumericUpDown)itemControl3).Value = Get_Tmr_Lev(ReadWordFromBuffer(20));
                                                            break;
                                                        case "TmDim_Tim5_Pcnt":
                                                            ((NumericUpDown)itemControl3).Value = ReadWordFromBuffer(22);
                                                            break;
                                                        case "TmDim_Lev6_Pcnt":
                                                            ((NumericUpDown)itemControl3).Value = Get_Tmr_Lev(ReadWordFromBuffer(24));
                                                            break;
                                                        case "Fadetime_Pcnt":
                                                            ((NumericUpDown)itemControl3).Text = ReadWordFromBuffer(26).ToString();
                                                            break;

                                                    }
                                                }
                                                catch
                                                {

                                                }
                                            }
                                        }
                                    }

                                   // Midnight mode sends every time through Get_Tmr_Tim, including
                                   // Tim1 at argument 6, which Finale and Percent show raw.
                                   if (Cfg_Type == (byte)PinFunctionType.FunDimTimeMidnight)
                                    {
                                        if (itemControl2.Name == "rBt_M_Mid")
                                        {
                                            ((RadioButton)itemControl2).Checked = true;
                                        }

                                        if (itemControl2.Name == "pl_Tmr_Mid")
                                        {
                                            foreach (Control itemControl3 in itemControl2.Controls)
                                            {
                                                try
                                                {
                                                    switch (itemControl3.Name)
                                                    {
                                                        case "TmDim_Lev1_Mid":
                                                            ((NumericUpDown)itemControl3).Value = Get_Tmr_Lev(ReadWordFromBuffer(4));
                                                            break;
                                                        case "TmDim_Tim1_Mid":
                                                            ((NumericUpDown)itemControl3).Value = Get_Tmr_Tim(ReadWordFromBuffer(6));
                                                            break;
                                                        case "TmDim_Lev2_Mid":
                                                            ((NumericUpDown)itemControl3).Value = Get_Tmr_Lev(ReadWordFromBuffer(8));
                                                            break;
                                                        case "TmDim_Tim2_Mid":
                                                            ((NumericUpDown)itemControl3).Value = Get_Tmr_Tim(ReadWordFromBuffer(10));
                                                            break;
                                                        case "TmDim_Lev3_Mid":
                                                            ((NumericUpDown)itemControl3).Value = Get_Tmr_Lev(ReadWordFromBuffer(12));
                                                            break;
                                                        case "TmDim_Tim3_Mid":
                                                            ((NumericUpDown)itemControl3).Value = Get_Tmr_Tim(ReadWordFromBuffer(14));
                                                            break;
                                                        case "TmDim_Lev4_Mid":
                                                            ((NumericUpDown)itemControl3).Value = Get_Tmr_Lev(ReadWordFromBuffer(16));
                                                            break;
                                                        case "TmDim_Tim4_Mid":
                                                            ((NumericUpDown)itemControl3).Value = Get_Tmr_Tim(ReadWordFromBuffer(18));
                                                            break;
                                                        case "TmDim_Lev5_Mid":
                                                            ((NumericUpDown)itemControl3).Value = Get_Tmr_Lev(ReadWordFromBuffer(20));
                                                            break;
                                                        case "TmDim_Tim5_Mid":
                                                            ((NumericUpDown)itemControl3).Value =Get_Tmr_Tim(ReadWordFromBuffer(22));
                                                            break;
                                                        case "TmDim_Lev6_Mid":
                                                            ((NumericUpDown)itemControl3).Value = Get_Tmr_Lev(ReadWordFromBuffer(24));
                                                            break;
                                                        case "Fadetime_Mid":
                                                            ((NumericUpDown)itemControl3).Text = ReadWordFromBuffer(26).ToString();
                                                            break;

                                                    }

                                                    // Set_MidNight runs after the switch for each child
                                                    // of pl_Tmr_Mid, inside the same try. It is skipped
                                                    // for a child whose assignment threw, and it is
                                                    // never called if the panel has no children.
                                                    frmTmr.Set_MidNight(ReadByteFromBuffer(28));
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
                    else
                    {
                        bErrFlag = true;
                    }
                }
                else
                {
                    bErrFlag = true;
                }

                // bTMP_Flag starts at 0, which is not 0xE0. If block 40 fails to read or fails its
                // checksum, neither the switch nor the FormOTP controls are touched, and they keep
                // their earlier values.
                byte bTMP_Flag = 0;
                if (AirSet.ReadBlock(40))
                {
                    if (CrcCheck.GetChecksum(AirSet.g_aryAnswer, 0, 32) == 0)
                    {
                        // Byte 18 is the OTP flag, and only exactly 0xE0 counts as set. For
                        // example, 0xE1 or 0x00 both turn radToggleSwt_OTP off.
                        bTMP_Flag = AirSet.g_aryAnswer[18];

                        foreach (Control itemControl1 in panel_home.Controls)
                        {
                            if (itemControl1 is FormHome)
                            {
                                foreach (Control itemControl2 in itemControl1.Controls)
                                {

                                    if (itemControl2 is Telerik.WinControls.UI.RadToggleSwitch)
                                    {
                                        if (itemControl2.Name == "radToggleSwt_OTP")
                                        {

                                            if (bTMP_Flag == 0xE0)
                                            {
                                                ((Telerik.WinControls.UI.RadToggleSwitch)itemControl2).Value = true;
                                            }
                                            else
                                            {
                                                ((Telerik.WinControls.UI.RadToggleSwitch)itemControl2).Value = false;
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        // FormOTP's track bars and labels are loaded only when the flag is 0xE0.
                        // Otherwise they keep whatever an earlier pass or the user left in them.
                        if (bTMP_Flag == 0xE0)
                        {
                            foreach (Control itemControl1 in panel_home.Controls)
                            {
                                if (itemControl1 is FormOTP)
                                {
                                    // Disable_EventHandle is called before the control updates and
                                    // Enable_EventHandle after them, once for each FormOTP found
                                    // in panel_home.
                                    frmOTP.Disable_EventHandle();

                                    foreach (Control itemControl2 in itemControl1.Controls)
                                    {
                                        // The track bars get the words at arguments 0, 2, 4 and 6
                                        // divided by 10 with integer division, so 853 gives 85.
                                        // The matching OTP_TMP labels show the undivided word,
                                        // 853. Bytes 16 and 17 go unchanged to both their track
                                        // bars and their labels. All casts here rely on the Name
                                        // alone.
                                        switch (itemControl2.Name)
                                        {
                                            case "radTrackBar_Tmp_L":
                                                ((Telerik.WinControls.UI.RadTrackBar)itemControl2).Value = Convert.ToInt16(ReadWordFromBuffer(0) / 10);
                                                break;
                                            case "radTrackBar_Tmp_M":
                                                ((Telerik.WinControls.UI.RadTrackBar)itemControl2).Value = Convert.ToInt16(ReadWordFromBuffer(2) / 10);
                                                break;
                                            case "radTrackBar_Tmp_H":
                                                ((Telerik.WinControls.UI.RadTrackBar)itemControl2).Value = Convert.ToInt16(ReadWordFromBuffer(4) / 10);
                                                break;
                                            case "radTrackBar_Tmp_U":
                                                ((Telerik.WinControls.UI.RadTrackBar)itemControl2).Value = Convert.ToInt16(ReadWordFromBuffer(6) / 10);
                                                break;
                                            case "radTrackBar_Val_L":
                                                ((Telerik.WinControls.UI.RadTrackBar)itemControl2).Value = Convert.ToInt16(AirSet.g_aryAnswer[16]);
                                                break;
                                            case "radTrackBar_Val_H":
                                                ((Telerik.WinControls.UI.RadTrackBar)itemControl2).Value = Convert.ToInt16(AirSet.g_aryAnswer[17]);
                                                break;

                                            case "OTP_TMP_L":
                                                ((Label)itemControl2).Text = Convert.ToInt16(ReadWordFromBuffer(0)).ToString();
                                                break;
                                            case "OTP_TMP_M":
                                                ((Label)itemControl2).Text = Convert.ToInt16(ReadWordFromBuffer(2)).ToString();
                                                break;
                                            case "OTP_TMP_H":
                                                ((Label)itemControl2).Text = Convert.ToInt16(ReadWordFromBuffer(4)).ToString();
                                                break;
                                            case "OTP_TMP_U":
                                                ((Label)itemControl2).Text = Convert.ToInt16(ReadWordFromBuffer(6)).ToString();
                                                break;
                                            case "OTP_VAL_L":
                                                ((Label)itemControl2).Text = Convert.ToInt16(AirSet.g_aryAnswer[16]).ToString();
                                                break;
                                            case "OTP_VAL_H":
                                                ((Label)itemControl2).Text = Convert.ToInt16(AirSet.g_aryAnswer[17]).ToString();
                                                break;

                                        }
                                    }
                                 

                                    frmOTP.Enable_EventHandle();
                                }
                            }
                        } 
                    }
                    else
                    {
                        bErrFlag = true;
                    }
                }
                else
                {
                    bErrFlag = true;
                }

                // bCLO_Flag starts at 0. If block 48 fails its read or checksum, the flag stays 0,
                // which also means block 56 below is not read.
                byte bCLO_Flag = 0;
                if (AirSet.ReadBlock(48))
                {
                    if (CrcCheck.GetChecksum(AirSet.g_aryAnswer, 0, 32) == 0)
                    {
                        // Byte 30 is the CLO flag, and only exactly 0xE0 turns radToggleSwt_CLO on
                        // and loads the CLO table.
                        bCLO_Flag = AirSet.g_aryAnswer[30];

                        foreach (Control itemControl1 in panel_home.Controls)
                        {
                            if (itemControl1 is FormHome)
                            {
                                foreach (Control itemControl2 in itemControl1.Controls)
                                {

                                    if (itemControl2 is Telerik.WinControls.UI.RadToggleSwitch)
                                    {
                                        if (itemControl2.Name == "radToggleSwt_CLO")
                                        {

                                            if (bCLO_Flag == 0xE0)
                                            {
                                                ((Telerik.WinControls.UI.RadToggleSwitch)itemControl2).Value = true;
                                            }
                                            else
                                            {
                                                ((Telerik.WinControls.UI.RadToggleSwitch)itemControl2).Value = false;
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        // The CLO controls sit one level deeper: children of the pl_CLO_CFG panel
                        // on FormCLO. That is why there is a third nested loop here.
                        if (bCLO_Flag == 0xE0)
                        {

                             foreach (Control itemControl1 in panel_home.Controls)
                            {
                                if (itemControl1 is FormCLO)
                                {
                                    foreach (Control itemControl2 in itemControl1.Controls)
                                    {
                                        if (itemControl2.Name == "pl_CLO_CFG")
                                        {
                                            foreach (Control itemControl3 in itemControl2.Controls)
                                            {
                                                // Block 48 holds the first seven steps. Levels C01
                                                // to C07 are at arguments 0, 4 and so on up to 24,
                                                // through Get_CLO_Lev. Times T01 to T07 are at 2, 6
                                                // and so on up to 26. T01 is raw and the rest go
                                                // through Get_CLO_Tim. There is no catch here, so
                                                // every value must fit its control's type and range;
                                                // an exception leaves the handler before tmr_Read is
                                                // re-enabled.
                                                switch (itemControl3.Name)
                                                {
                                                    case "CLO_C01":
                                                        ((NumericUpDown)itemControl3).Value = Get_CLO_Lev(ReadWordFromBuffer(0));
                                                        break;
                                                    case "CLO_T01":
                                                        ((NumericUpDown)itemControl3).Value = ReadWordFromBuffer(2);
                                                        break;
                                                    case "CLO_C02":
                                                        ((NumericUpDown)itemControl3).Value = Get_CLO_Lev(ReadWordFromBuffer(4));
                                                        break;
                                                    case "CLO_T02":
                                                        ((NumericUpDown)itemControl3).Value = Get_CLO_Tim(ReadWordFromBuffer(6));
                                                        break;
                                                    case "CLO_C03":
                                                        ((NumericUpDown)itemControl3).Value = Get_CLO_Lev(ReadWordFromBuffer(8));
                                                        break;
                                                    case "CLO_T03":
                                                        ((NumericUpDown)itemControl3).Value = Get_CLO_Tim(ReadWordFromBuffer(10));
                                                        break;
                                                    case "CLO_C04":
                                                        ((NumericUpDown)itemControl3).Value = Get_CLO_Lev(ReadWordFromBuffer(12));
                                                        break;
                                                    case "CLO_T04":
                                                        ((NumericUpDown)itemControl3).Value = Get_CLO_Tim(ReadWordFromBuffer(14));
                                                        break;
                                                    case "CLO_C05":
                                                        ((NumericUpDown)itemControl3).Value = Get_CLO_Lev(ReadWordFromBuffer(16));
                                                        break;
                                                    case "CLO_T05":
                                                        ((NumericUpDown)itemControl3).Value = Get_CLO_Tim(ReadWordFromBuffer(18));
                                                        break;
                                                    case "CLO_C06":
                                                        ((NumericUpDown)itemControl3).Value = Get_CLO_Lev(ReadWordFromBuffer(20));
                                                        break;
                                                    case "CLO_T06":
                                                        ((NumericUpDown)itemControl3).Value = Get_CLO_Tim(ReadWordFromBuffer(22));
                                                        break;
                                                    case "CLO_C07":
                                                        ((NumericUpDown)itemControl3).Value = Get_CLO_Lev(ReadWordFromBuffer(24));
                                                        break;
                                                    case "CLO_T07":
                                                        ((NumericUpDown)itemControl3).Value = Get_CLO_Tim(ReadWordFromBuffer(26));
                                                        break;
                                                    


                                                }
                                            }
                                        }

                                    }   
                                }
                            }
                        }
                    }
                    else
                    {
                        bErrFlag = true;
                    }
                }
                else
                {
                    bErrFlag = true;
                }

                // Block 56 is read only when block 48 passed its checks and set the flag to 0xE0.
                // When it is skipped, it does not count as an error.
                if(bCLO_Flag == 0xE0)
                {
                    if (AirSet.ReadBlock(56))
                    {
                        if (CrcCheck.GetChecksum(AirSet.g_aryAnswer, 0, 32) == 0)
                        {
                            foreach (Control itemControl1 in panel_home.Controls)
                            {
                                if (itemControl1 is FormCLO)
                                {
                                    foreach (Control itemControl2 in itemControl1.Controls)
                                    {
                                        if (itemControl2.Name == "pl_CLO_CFG")
                                        {
                                            foreach (Control itemControl3 in itemControl2.Controls)
                                            {
                                                // Block 56 continues the table. Levels C08 to C14
                                                // are at arguments 0 to 24 and times T08 to T13 at 2
                                                // to 22, giving 14 levels and 13 times across the
                                                // two blocks. Here the first time, T08 at argument
                                                // 2, also goes through Get_CLO_Tim, unlike T01 at
                                                // the same position in block 48.
                                                switch (itemControl3.Name)
                                                {
                                                    case "CLO_C08":
                                                        ((NumericUpDown)itemControl3).Value = Get_CLO_Lev(ReadWordFromBuffer(0));
                                                        break;
                                                    case "CLO_T08":
                                                        ((NumericUpDown)itemControl3).Value =Get_CLO_Tim(ReadWordFromBuffer(2));
                                                        break;
                                                    case "CLO_C09":
                                                        ((NumericUpDown)itemControl3).Value = Get_CLO_Lev(ReadWordFromBuffer(4));
                                                        break;
                                                    case "CLO_T09":
                                                        ((NumericUpDown)itemControl3).Value = Get_CLO_Tim(ReadWordFromBuffer(6));
                                                        break;
                                                    case "CLO_C10":
                                                        ((NumericUpDown)itemControl3).Value = Get_CLO_Lev(ReadWordFromBuffer(8));
                                                        break;
                                                    case "CLO_T10":
                                                        ((NumericUpDown)itemControl3).Value = Get_CLO_Tim(ReadWordFromBuffer(10));
                                                        break;
                                                    case "CLO_C11":
                                                        ((NumericUpDown)itemControl3).Value = Get_CLO_Lev(ReadWordFromBuffer(12));
                                                        break;
                                                    case "CLO_T11":
                                                        ((NumericUpDown)itemControl3).Value =Get_CLO_Tim(ReadWordFromBuffer(14));
                                                        break;
                                                    case "CLO_C12":
                                                        ((NumericUpDown)itemControl3).Value = Get_CLO_Lev(ReadWordFromBuffer(16));
                                                        break;
                                                    case "CLO_T12":
                                                        ((NumericUpDown)itemControl3).Value = Get_CLO_Tim(ReadWordFromBuffer(18));
                                                        break;
                                                    case "CLO_C13":
                                                        ((NumericUpDown)itemControl3).Value = Get_CLO_Lev(ReadWordFromBuffer(20));
                                                        break;
                                                    case "CLO_T13":
                                                        ((NumericUpDown)itemControl3).Value = Get_CLO_Tim(ReadWordFromBuffer(22));
                                                        break;
                                                    case "CLO_C14":
                                                        ((NumericUpDown)itemControl3).Value = Get_CLO_Lev(ReadWordFromBuffer(24));
                                                        break;


                                                }
                                            }
                                        }

                                    }   
                                }
                            }
                        }
                        else
                        {
                            bErrFlag = true;
                        }
                    }
                    else
                    {
                        bErrFlag = true;
                    }
                }

                // Block 97 is not checked with the 32-byte checksum. Instead it holds two 4-byte
                // records, bytes 0 to 3 and 4 to 7. In each, the fourth byte must equal the low
                // byte of the sum of the first three.
                if (AirSet.ReadBlock(97))
                {
                    
                    string hours = null;
                    // A first record of 0,0,255,255 gives "0" straight away, and the second record
                    // is not looked at. That record would pass the sum test anyway, since 0+0+255
                    // = 255.
                    if (AirSet.g_aryAnswer[0] == 0 && AirSet.g_aryAnswer[1] == 0 && AirSet.g_aryAnswer[2] == 255 && AirSet.g_aryAnswer[3] == 255)
                        hours = "0";
                    else
                    {
                        UInt16 pwrOnHour;
                        UInt16 ledFhour;

                        // The test keeps only the low 8 bits of the sum. For example, 200,100,0
                        // sums to 300, and (byte)300 is 44, so byte 3 must be 44. A record that
                        // fails counts as 0. The larger of the two words is shown; on a tie,
                        // ledFhour is used, which is the same number.
                        if ((byte)(AirSet.g_aryAnswer[0] + AirSet.g_aryAnswer[1] + AirSet.g_aryAnswer[2]) != AirSet.g_aryAnswer[3])
                            pwrOnHour = 0;
                        else
                            pwrOnHour = ReadWordFromBuffer(0);
                        
                        if ((byte)(AirSet.g_aryAnswer[4] + AirSet.g_aryAnswer[5] + AirSet.g_aryAnswer[6]) != AirSet.g_aryAnswer[7])
                            ledFhour = 0;
                        else
                            ledFhour = ReadWordFromBuffer(4);

                        if (pwrOnHour > ledFhour)
                            hours = pwrOnHour.ToString();
                        else
                            hours = ledFhour.ToString();
                    }




                    // CLO_HOURS is searched among the direct children of FormCLO. The suffix is
                    // added only when that label is found, so 1234 becomes "1234 " plus str_Hours.
                    foreach (Control itemControl1 in panel_home.Controls)
                    {
                        if (itemControl1 is FormCLO)
                        {
                            foreach (Control itemControl2 in itemControl1.Controls)
                            {
                                if (itemControl2.Name == "CLO_HOURS")
                                {
                                    hours = hours + " " + str_Hours;
                                    // The text is assigned only when it differs, so an unchanged
                                    // value does not reset the label on every poll.
                                    if (itemControl2.Text!=hours) 
                                        itemControl2.Text = hours;
                                }
                            }
                        }
                    }


                    decimal hour;
              
                    // The second figure special-cases bytes 4 and 5 both being 255 with byte 6
                    // equal to byte 7. Such a record would fail the sum test: 255,255,9,9 sums to
                    // 519, whose low byte is 7, not 9. This case lets byte 6, here 9, through
                    // directly.
                    if (AirSet.g_aryAnswer[4] == 255 && AirSet.g_aryAnswer[5] == 255 && AirSet.g_aryAnswer[6]== AirSet.g_aryAnswer[7])
                        hour = AirSet.g_aryAnswer[6];
                    else
                    {
                        byte powerOnH;
                        byte ledFH;

                        // Otherwise, byte 2 and byte 6 are taken from the records that pass the
                        // sum test, with 255 mapped to 0. The larger one is used, and a failed
                        // record counts as 0.
                        if ((byte)(AirSet.g_aryAnswer[0] + AirSet.g_aryAnswer[1] + AirSet.g_aryAnswer[2]) != AirSet.g_aryAnswer[3])
                            powerOnH = 0;
                        else
                        {
                            powerOnH = AirSet.g_aryAnswer[2];
                            if (powerOnH == 255) powerOnH = 0;
                        }

                        if ((byte)(AirSet.g_aryAnswer[4] + AirSet.g_aryAnswer[5]  + AirSet.g_aryAnswer[6]) != AirSet.g_aryAnswer[7])
                            ledFH = 0;
                        else
                        {
                            ledFH = AirSet.g_aryAnswer[6];
                            if (ledFH == 255) ledFH = 0;
                        }

                        if (powerOnH > ledFH)
                            hour = powerOnH;
                        else
                            hour = ledFH;
                    }
                    // The division is done in decimal, so halves are kept: 9 gives 4.5, and 255
                    // from the special case gives 127.5. The result goes to
                    // frmTmr.Set_Pwr_On_Time.
                    hour = hour / 2;
                    frmTmr.Set_Pwr_On_Time(hour);

                }
                else
                {
                    bErrFlag = true;
                }

                // If any block failed, the status shows str_Search, the OK flag clears and the
                // next tick comes in 200 ms. Otherwise the status shows str_Read_End_OK, the OK
                // flag is set and the next tick comes in 1000 ms. Either way, state 4 runs next.
                if (bErrFlag)
                {
                    label_NFC_STATUS.Text = str_Search;

                    Set_Ok_Flag(false);

                    tmr_Read.Interval = 200;

                }
                else
                {
                    label_NFC_STATUS.Text = str_Read_End_OK;

                    Set_Ok_Flag(true);

                    tmr_Read.Interval = 1000;
                }

                // The state moves to 4 whether or not the pass succeeded. State 4 decides whether
                // to reconnect or to read again.
                bStatus_NFC_Read_In_Process++;
                tmr_Read.Enabled = true;
                return;
            }
            else if (4 == bStatus_NFC_Read_In_Process)
            {
                // State 4: a positive USBHandlecheck sends the state back to 1, the connect path.
                // Otherwise it goes straight to 3 and reads every block again 200 ms later,
                // without calling Select. Successful passes therefore repeat about every 1200 ms
                // plus read time, and failed ones about every 400 ms.
                if (AirSet.USBHandlecheck() > 0)
                {
                    bStatus_NFC_Read_In_Process = 1;
                }
                else
                {
                    bStatus_NFC_Read_In_Process = 3;
                }
                
                // This branch has no return statement. The handler simply ends here with the timer
                // running.
                tmr_Read.Interval = 200;
                tmr_Read.Enabled = true;
            }

        }
    }
}
