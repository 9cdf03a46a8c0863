/*
 * Two timer-driven state machines talk to the NFC programmer and the meter, and a button handler
 * switches the UI between English and Chinese. timer_PMR_Read_Tick moves through
 * bStatus_NFC_Read_In_Process one step per tick: it connects and selects, resets its counters,
 * reads the record area one block at a time, and then lists the records on the MeterFormRecord
 * form hosted in panel_home. tmr_Connect_Tick sends one query frame and then reads and shows a
 * firmware version, using bStatus_USB_Read_In_Process. language_switch rewrites the str_ fields
 * that both timers show in label_NFC_STATUS, and it relabels controls on the hosted forms by their
 * Name.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace WindowsFormsApplication_AirSet
{
    public partial class FrmMain : Form
    {
        #region Click read PMR History Records event

        /// <summary>
        /// Each tick runs one state and then re-arms the timer with the delay the next state needs,
        /// so the UI thread never blocks on the device. The record count, read address, maxima and
        /// pmr_dat are fields because they must persist across ticks. When a read ends, state 5
        /// sets bInform_NFC_Read_Stop, and the tick after that tears down.
        /// </summary>
        private void timer_PMR_Read_Tick(object sender, EventArgs e)
        {
            // The connect timer is disabled for the whole read, and nothing in this method turns
            // it back on.
            tmr_Connect.Enabled = false;
            // Every state below re-enables this timer before it returns, so the sequence goes on
            // only while the state matches one of the branches.
            tmr_Pmr_Read.Stop();

            // Teardown: the RF field is switched off, the state is set to 0 and the toolbar
            // buttons are re-enabled. Since state 0 matches none of the branches below, the method
            // falls through without restarting the timer, and polling ends here.
            if (bInform_NFC_Read_Stop)
            {
                AirSet.FieldOff();
                label_NFC_STATUS.Text = str_Wait;
                Set_Ok_Flag(false);
                // State 0 means idle. The sequence must be started elsewhere by setting this field
                // to 1 and starting tmr_Pmr_Read.
                bStatus_NFC_Read_In_Process = 0x00;
                toolStripBtn_Write.Enabled = true;
                toolStripBtn_Read.Enabled  = true;
                toolStripBtn_Save.Enabled  = true;
                toolStripBtn_Load.Enabled  = true;
               
                toolStripBtn_Read.ForeColor = Color.Black;
            }

            // i is unsigned 16-bit and is shared by the clearing loop in state 3 and the maximum
            // search in state 5.
            ushort i;

            // State 1: the loop stays here for as long as USBHandlecheck reports a value above
            // zero. Each pass shows the connecting message, calls USBconnect and waits 500 ms. A
            // result of zero or less moves on to state 2 after 100 ms.
            if (0x01 == bStatus_NFC_Read_In_Process)
            {
                if (AirSet.USBHandlecheck() > 0)
                {
                    label_NFC_STATUS.Text = str_Connect;
                    AirSet.USBconnect();
                    tmr_Pmr_Read.Interval = 500;
                }
                else
                {
                    // A fixed 100 ms delay is used between the fast state steps of the sequence.
                    bStatus_NFC_Read_In_Process++;
                    tmr_Pmr_Read.Interval = 100;
                }
                tmr_Pmr_Read.Enabled = true;
                return;
            }
            else if (0x02 == bStatus_NFC_Read_In_Process)
            {
                // State 2: when Select returns a positive value, the state drops back to 1.
                // Otherwise it moves on to 3. Both outcomes retry after 100 ms.
                if (AirSet.Select() > 0)
                {
                    label_NFC_STATUS.Text = str_Connect;
                    bStatus_NFC_Read_In_Process--;
                }
                else
                {
                    bStatus_NFC_Read_In_Process++;
                }
                tmr_Pmr_Read.Interval = 100;
                tmr_Pmr_Read.Enabled = true;
                return;
            }
            else if (0x03 == bStatus_NFC_Read_In_Process)
            {
                // State 3 resets the read for a new run. The record count, scan count and both
                // maxima go to zero, and the read address starts at 0x080.
                record_num = 0;
                rf_adr = 0x080;
                rf_scan_count = 0;
                max_volt = 0;
                max_temp = 0;
                // Only column 0 (hours) is cleared, for 1024 rows. The voltage and temperature
                // columns are overwritten as records are stored at record_num, and state 5 reads
                // no rows beyond record_num.
                for (i = 0; i < 1024; i++)
                    pmr_dat[i, 0] = 0;
                // The foreach casts each child of panel_home to Form, so every control placed in
                // that panel must be a Form, or the cast throws. The record form's text box and
                // its three summary labels are found by control Name and blanked.
                foreach (Form fm in panel_home.Controls)
                {
                    if (fm is MeterFormRecord)
                    {
                        foreach (Control sc in fm.Controls)
                        {
                            if (sc.Name == "radTextBox_PMR")
                                ((Telerik.WinControls.UI.RadTextBox)sc).Clear();
                            if (sc.Name == "lab_TotalHours")
                                sc.Text = "0";
                            if (sc.Name == "label_MaxVolt")
                                sc.Text = "0";
                            if (sc.Name == "lab_MaxTemp")
                                sc.Text = "0";
                        }
                    }
                }
                bStatus_NFC_Read_In_Process++;
                tmr_Pmr_Read.Interval = 100;
                tmr_Pmr_Read.Enabled = true;
                return;
            }
            else if (0x04 == bStatus_NFC_Read_In_Process)
            {
                // State 4 reads one block per tick at rf_adr.
                label_NFC_STATUS.Text = str_WriteInProgress_2;
                // When the read fails, rf_adr stays unchanged and the same block is tried again on
                // the next tick. The progress label is still refreshed.
                if (AirSet.ReadBlock(rf_adr) == true)
                {
                    // Each successful block counts as four record slots. At this rate, the "/960"
                    // in the progress text is reached after 240 good blocks.
                    rf_scan_count += 4;
                    // The 32-byte answer holds four 8-byte records. A record is used only if
                    // GetChecksum over its own 8 bytes returns 0, and a record that fails is
                    // skipped without affecting the other three.
                    if (0 == CrcCheck.GetChecksum(AirSet.g_aryAnswer, 0, 8))
                    {
                        UInt16 rd_hours, rd_volt, rd_temp;

                        // Each record holds four 16-bit words taken by ReadWordFromBuffer at byte
                        // offsets 0, 2, 4 and 6 from the record's start. The words are hours,
                        // voltage in tenths, temperature, and a fourth word.
                        rd_hours = ReadWordFromBuffer(0);
                        rd_volt = ReadWordFromBuffer(2);
                        rd_temp = ReadWordFromBuffer(4);
                        // The fourth word is read, but its value is not used.
                        ReadWordFromBuffer(6);

                        // A record must fall within the range checks: hours from 1 to 65534,
                        // voltage from 1 to 4999 tenths and temperature from 1 to 149. A record
                        // with any field at 0, or at or above its limit, is dropped without being
                        // counted.
                        if (rd_hours < 65535 && rd_hours > 0 && rd_volt < 5000 && rd_volt > 0 && rd_temp < 150 && rd_temp > 0)
                        {
                            // Accepted records are packed into pmr_dat in the order they are read,
                            // so row indexes follow device order and not hour order.
                            pmr_dat[record_num, 0] = rd_hours;
                            pmr_dat[record_num, 1] = rd_volt;
                            pmr_dat[record_num, 2] = rd_temp;
                            record_num++;
                            // max_volt and max_temp hold the largest accepted values of this run.
                            // They start at 0, which is below any accepted value.
                            if (rd_volt > max_volt)
                                max_volt = rd_volt;
                            if (rd_temp > max_temp)
                                max_temp = rd_temp;
                        }
                    }
                    // Second record of the block, at bytes 8 to 15. The checks and storage are the
                    // same as for the first record.
                    if (0 == CrcCheck.GetChecksum(AirSet.g_aryAnswer, 8, 8))
                    {
                        UInt16 rd_hours, rd_volt, rd_temp;

                        rd_hours = ReadWordFromBuffer(8);
                        rd_volt = ReadWordFromBuffer(10);
                        rd_temp = ReadWordFromBuffer(12);
                        ReadWordFromBuffer(14);

                        if (rd_hours < 65535 && rd_hours > 0 && rd_volt < 5000 && rd_volt > 0 && rd_temp < 150 && rd_temp > 0)
                        {
                            pmr_dat[record_num, 0] = rd_hours;
                            pmr_dat[record_num, 1] = rd_volt;
                            pmr_dat[record_num, 2] = rd_temp;
                            record_num++;
                            if (rd_volt > max_volt)
                                max_volt = rd_volt;
                            if (rd_temp > max_temp)
                                max_temp = rd_temp;
                        }
                    }
                    // Third record of the block, at bytes 16 to 23.
                    if (0 == CrcCheck.GetChecksum(AirSet.g_aryAnswer, 16, 8))
                    {
                        UInt16 rd_hours, rd_volt, rd_temp;

                        rd_hours = ReadWordFromBuffer(16);
                        rd_volt = ReadWordFromBuffer(18);
                        rd_temp = ReadWordFromBuffer(20);
                        ReadWordFromBuffer(22);

                        if (rd_hours < 65535 && rd_hours > 0 && rd_volt < 5000 && rd_volt > 0 && rd_temp < 150 && rd_temp > 0)
                        {
                            pmr_dat[record_num, 0] = rd_hours;
                            pmr_dat[record_num, 1] = rd_volt;
                            pmr_dat[record_num, 2] = rd_temp;
                            record_num++;
                            if (rd_volt > max_volt)
                                max_volt = rd_volt;
                            if (rd_temp > max_temp)
                                max_temp = rd_temp;
                        }
                    }
                    // Fourth record of the block, at bytes 24 to 31.
                    if (0 == CrcCheck.GetChecksum(AirSet.g_aryAnswer, 24, 8))
                    {
                        UInt16 rd_hours, rd_volt, rd_temp;

                        rd_hours = ReadWordFromBuffer(24);
                        rd_volt = ReadWordFromBuffer(26);
                        rd_temp = ReadWordFromBuffer(28);
                        ReadWordFromBuffer(30);
                        if (rd_hours < 65535 && rd_hours > 0 && rd_volt < 5000 && rd_volt > 0 && rd_temp < 150 && rd_temp > 0)
                        {
                            pmr_dat[record_num,0] = rd_hours;
                            pmr_dat[record_num,1] = rd_volt;
                            pmr_dat[record_num,2] = rd_temp;
                            record_num++;
                            if (rd_volt > max_volt)
                                max_volt = rd_volt;
                            if (rd_temp > max_temp)
                                max_temp = rd_temp;
                        }
                    }
                    // The address advances by 8 only after a successful read. It therefore counts
                    // in units that match one 32-byte block.
                    rf_adr += 0x08;
                }
                // The progress text is rebuilt on each state 4 tick, whether the read succeeded or
                // not. Example: after 10 good blocks with 37 records accepted, it reads "40/960
                // Scanned, 37 Record(s) are read".
                lab_TotalSetNum.Text = rf_scan_count.ToString() + "/960 Scanned, " + record_num.ToString() + " Record(s) are read";
                // Reaching rf_adr_end moves on to the display state. Until then, state 4 keeps
                // re-arming itself.
                if (rf_adr >= rf_adr_end)
                    bStatus_NFC_Read_In_Process++;
                tmr_Pmr_Read.Interval = 100;
                tmr_Pmr_Read.Enabled = true;
                return;
            }
            else if (0x05 == bStatus_NFC_Read_In_Process)
            {
                // State 5 lists the records. When record_num is 0, this whole block is skipped, so
                // the record form keeps the blank values from state 3 and only the status text
                // changes.
                ushort j = 0;
                ushort j_max_pos = 0;
                ushort j_max_data = 0;
                ushort jj_hour, jj_volt, jj_temp, jj_cnt;
                if (record_num > 0)
                {
                    // The search finds the row with the largest hour count. The strict comparison
                    // keeps the first row when several share the same maximum. Since accepted
                    // hours are at least 1, a row is always found whenever record_num > 0.
                    for (i = 0; i < record_num; i++)
                    {
                        if (j_max_data < pmr_dat[i, 0])
                        {
                            j_max_data = pmr_dat[i, 0];
                            j_max_pos = i;
                        }
                    }
                    foreach (Form fm in panel_home.Controls)
                    {
                        if (fm is MeterFormRecord)
                        {
                            foreach (Control sc in fm.Controls)
                            {
                                if (sc.Name == "radTextBox_PMR")
                                    ((Telerik.WinControls.UI.RadTextBox)sc).Clear();
                                // Total hours shows the largest hour count found, not a sum.
                                if (sc.Name == "lab_TotalHours")
                                    sc.Text = j_max_data.ToString();
                                if (sc.Name == "label_MaxVolt")
                                {
                                    // Voltage is stored in tenths. Example: a max_volt of 2305 is
                                    // shown as "230.5".
                                    sc.Text = (max_volt / 10.0).ToString();
                                }
                                if (sc.Name == "lab_MaxTemp")
                                    sc.Text = max_temp.ToString();
                            }
                        }
                    }

                    // jj_cnt numbers the listed lines from 1 upward across both loops below.
                    jj_cnt = 0;
                    // The first loop walks from the maximum row down to row 0. The second loop
                    // walks from the last row down to just above the maximum row. Example: hours
                    // [30,40,50,10,20] give a maximum at row 2, so the order is rows 2,1,0,4,3.
                    // That lists 50,40,30,20,10, in falling order of hours.
                    for (j = j_max_pos; j >= 0; j--)
                    {
                        jj_hour = pmr_dat[j, 0];
                        jj_volt = pmr_dat[j, 1];
                        jj_temp = pmr_dat[j, 2];
                        // The line number is padded to three digits. Example: 7 becomes "007" and
                        // 42 becomes "042", and numbers of 100 and above are shown unpadded.
                        jj_cnt++;
                        foreach (Form fm in panel_home.Controls)
                        {
                            if (fm is MeterFormRecord)
                            {
                                foreach (Control sc in fm.Controls)
                                {
                                    if (sc.Name == "radTextBox_PMR")
                                    {
                                        double volts = jj_volt / 10.0;
                                        string str = null;
                                        if (jj_cnt < 10)
                                            str = "00" + jj_cnt.ToString();
                                        else if (jj_cnt < 100)
                                            str = "0" + jj_cnt.ToString();
                                        else
                                            str = jj_cnt.ToString();
                                        ((Telerik.WinControls.UI.RadTextBox)sc).AppendText("[" + str + "] " + jj_hour.ToString() + "Hours " + volts.ToString() + "Vac " + jj_temp.ToString() + "°C " + Environment.NewLine);
                                    }
                                }
                            }
                        }
                        // j is unsigned, so "j >= 0" is always true. Only this break, taken after
                        // row 0 is written, ends the loop, and it stops j from wrapping around to
                        // 65535.
                        if (j <= 0)
                            break;
                    }
                    // The cast is safe from wrap-around here because this block runs only when
                    // record_num > 0. If the maximum is the last row, this loop does not run.
                    for (j = (ushort)(record_num - 1); j > j_max_pos; j--)
                    {
                        jj_hour = pmr_dat[j, 0];
                        jj_volt = pmr_dat[j, 1];
                        jj_temp = pmr_dat[j, 2];
                        jj_cnt++;
                        foreach (Form fm in panel_home.Controls)
                        {
                            if (fm is MeterFormRecord)
                            {
                                foreach (Control sc in fm.Controls)
                                {
                                    if (sc.Name == "radTextBox_PMR")
                                    {
                                        double volts = jj_volt / 10.0;
                                        string str = null;
                                        if (jj_cnt < 10)
                                            str = "00" + jj_cnt.ToString();
                                        else if (jj_cnt < 100)
                                            str = "0" + jj_cnt.ToString();
                                        else
                                            str = jj_cnt.ToString();
                                        ((Telerik.WinControls.UI.RadTextBox)sc).AppendText("[" + str + "] " + jj_hour.ToString() + "Hours " + volts.ToString() + "Vac " + jj_temp.ToString() + "°C " + Environment.NewLine);
                                    }
                                }
                            }
                        }
                    }
                }
                // The completion message is shown whether or not any records were found.
                label_NFC_STATUS.Text = str_Read_End_OK_2;
                // Setting this flag makes the next tick, 200 ms later, run the teardown at the top
                // of this method. That tick leaves the state at 0, which ends polling.
                bInform_NFC_Read_Stop = true;
                tmr_Pmr_Read.Interval = 200;
                tmr_Pmr_Read.Enabled = true;
                return;
            }
        }

        #endregion
       
        #region Timer Connect NFC2U Event
        /// <summary>
        /// This is a two-tick exchange. The first tick sends a query frame. The second tick reads
        /// the reply and shows the model, version and revision, then returns to state 0 without
        /// restarting the timer.
        /// </summary>
        private void tmr_Connect_Tick(object sender, EventArgs e)
        {
            // The timer is stopped first and restarted only after the send step. This makes
            // exactly one receive tick follow each send.
            tmr_Connect.Stop();
            if (bStatus_USB_Read_In_Process == 0)
            {
                // The frame is eight bytes long. Its last byte is a placeholder that is replaced
                // by the checksum before sending.
                byte[] sd = new byte[8]{ 0x55, 0x06, 0x05, 0xFF, 0xFF, 0xFF, 0x03, 0xFF};
                // The checksum is taken by GetChecksum over seven bytes starting at index 1, so
                // the leading byte is left out. The result is written into the last byte.
                sd[7] = CrcCheck.GetChecksum(sd, 1, 7);
                SendMessage(sd,(uint)sd.Length);
                label_NFC_STATUS.Text = str_Reading;
                // Moving to state 1 and restarting with 100 ms gives the device that much time
                // before the reply is read.
                bStatus_USB_Read_In_Process++;
                tmr_Connect.Interval = 100;
                tmr_Connect.Start();
            }
            else if (bStatus_USB_Read_In_Process == 1)
            {
                // The reply buffer holds 32 bytes, and ReceiveMessage reports the actual length
                // through rd_len.
                byte[] rd = new byte[32];
                uint rd_len = 0;
                ReceiveMessage(rd, ref rd_len);
  
                // If nothing is received, or the checksum test fails, the status label keeps the
                // str_Reading text set on the send tick.
                if (rd_len>0)
                {
                    // As for the frames read in timer_PMR_Read_Tick, a reply is accepted only when
                    // GetChecksum over it, starting at index 1, yields 0.
                    if (0 == CrcCheck.GetChecksum(rd, 1, rd_len))
                    {
                        // A reply whose third byte is 0x15 is not shown.
                        if (0x15 != rd[2])
                        {
                            byte b_fw_model = rd[7];
                            byte b_fw_ver = rd[8];
                            byte b_fw_rev = rd[9];
                            // Bytes 7, 8 and 9 hold the model, version and revision. Example: the
                            // values 3, 1 and 2 append "3 1.2" to str_PRG_Rev.
                            label_NFC_STATUS.Text = str_PRG_Rev + b_fw_model.ToString() + " " + Convert.ToString(b_fw_ver) + "." + Convert.ToString(b_fw_rev);
                        }
                    }
                }
                // Whatever the outcome, the state resets to 0. The next start of tmr_Connect sends
                // a fresh query.
                bStatus_USB_Read_In_Process = 0;
            }
        }
        #endregion
      
        #region Control Driver and Meter button

        void bt_Set_Mode_Changed(object sender, EventArgs e)
        {
        }
        #endregion

        #region Control language switch button

        /// <summary>
        /// One handler serves both languages. It sets the toolbar captions and the str_ message
        /// fields, then walks each form hosted in panel_home and sets label texts by control Name.
        /// </summary>
        void language_switch(object sender, EventArgs e)
        {

            // The sender must be a Button, or this cast throws.
            Button btn = (Button)sender;
            // Only the exact button text "EN" selects English, and any other text selects the
            // Chinese branch.
            if (btn.Text == "EN")
            {
                toolStripBtn_Driver.Text = "Driver";
                toolStripBtn_Meter.Text = "Meter";
                toolStripBtn_Dongle.Text = "Dongle";
                toolStripBtn_Load.Text = "Load Profile";
                toolStripBtn_Save.Text = "Save Profile";
                toolStripBtn_Read.Text = "Read";
                toolStripBtn_Write.Text = "Write";
                toolStripBtn_Stop.Text = "Stop";
                toolStripButton_TMR.Text = "Time Dimming";
                toolStripButton_CLO.Text = "Constant Lumen";
                toolStripButton_OTP.Text = "Thermal Protection";
                toolStripButton_RCD.Text = "Historical Records"; 
                // The str_ fields are read later by the timer handlers when they update
                // label_NFC_STATUS. A message already on screen keeps its old language until a
                // handler assigns the label again.
                lab_status.Text = "Operation Status:";
                str_Connect = "Connecting Airset programmer, please wait ...";
                str_Search = "Searching LED driver ......";
                str_WriteInProgress = "LED driver is found, please wait, do not remove programmer";
                str_WriteInProgress_2 = "Meter is found, please wait, do not remove programmer";
                str_Wait = "Airset programmer is ready for operation now";
                str_Err2 = "Error,driver model data file is lost";
                str_IsetOutRange = "Set current value is out of range, please re-input";
                str_Hours = "Hours";
                str_FW_Rev = "Driver Firmware Version ";
                str_Read_End_OK = "Read LED driver parameters OK";
                str_Read_End_OK_2 = "Read Meter parameters OK";
                str_Write_End_OK = "Set up over and verify OK";
                str_Write_Abort = "No need to update again";
                str_Write_OK_Times = " driver(s) are set ok";
  
                // As in the timer handler, every child of panel_home must be a Form, because of
                // the cast in this foreach. Only the direct children of each form are searched by
                // Name, plus one level inside the named panels below. Controls with other names
                // are left unchanged.
                foreach (Form fm in panel_home.Controls)
                {
                    if (fm is FormHome)
                    {
                        foreach (Control sc in fm.Controls)
                        {
                            if (sc.Name == "lab_Model_Name")
                                sc.Text = "Model Name:";
                            if (sc.Name == "lab_Op_Current")
                                sc.Text = "Output Current:";
                            if (sc.Name == "lab_Curr_Range")
                                sc.Text = "Settable Current Range:";
                            if (sc.Name == "lab_Op_Volt")
                                sc.Text = "Output Voltage Range:";
                            if (sc.Name == "lab_Op_Pwr")
                                sc.Text = "Output Power Range:";
                            if (sc.Name == "lab_Fw_Rev")
                                sc.Text = "Internal Firmware Version: 1.0";
                            if (sc.Name == "lab_Set_Curr")
                                sc.Text = "Reset Current:";
                            if (sc.Name == "lab_Dim_Mode")
                                sc.Text = "Dimming Mode:";
                            if (sc.Name == "lab_CLO_Ena")
                                sc.Text = "Constant Lumen Output";
                            if (sc.Name == "lab_OTP_Ena")
                                sc.Text = "External Thermal Protection";
                        }
                    }
                    // Only radio buttons are matched by name at this level. The three timing
                    // panels are then searched one level deeper for their unit labels.
                    if (fm is FormTmrDim)
                    {
                        foreach (Control sc in fm.Controls)
                        {
                            if (sc is RadioButton)
                            {
                                if (sc.Name == "rBt_M_F")
                                    sc.Text = "Traditional";
                                if (sc.Name == "rBt_M_P")
                                    sc.Text = "Adapt-MidNight";
                                if (sc.Name == "rBt_M_Mid")
                                    sc.Text = "Adapt-Percentage";
                            }
                            // The unit captions for each timing panel are set one by one by label
                            // Name. The T1 and T6 labels in this panel get "Seconds", and the
                            // others get "Hours".
                            if (sc.Name == "pl_Tmr_F")
                            {
                                foreach (Control sc2 in sc.Controls)
                                {
                                    if (sc2.Name == "lab_Tmr_Fixed_T1")
                                        sc2.Text = "Seconds";
                                    if (sc2.Name == "lab_Tmr_Fixed_T2")
                                        sc2.Text = "Hours";
                                    if (sc2.Name == "lab_Tmr_Fixed_T3")
                                        sc2.Text = "Hours";
                                    if (sc2.Name == "lab_Tmr_Fixed_T4")
                                        sc2.Text = "Hours";
                                    if (sc2.Name == "lab_Tmr_Fixed_T5")
                                        sc2.Text = "Hours";
                                    if (sc2.Name == "lab_Tmr_Fixed_T6")
                                        sc2.Text = "Seconds";
                                    if (sc2.Name == "lab_Tmr_Fixed_FadeTime")
                                        sc2.Text = "FadeTime";
                                }
                            }
                            // In this panel, T6 gets "Seconds", and T1 to T5 and T7 get "Hours".
                            if (sc.Name == "pl_Tmr_Mid")
                            {
                                foreach (Control sc2 in sc.Controls)
                                {
                                    if (sc2.Name == "lab_Tmr_Mid_T1")
                                        sc2.Text = "Hours";
                                    if (sc2.Name == "lab_Tmr_Mid_T2")
                                        sc2.Text = "Hours";
                                    if (sc2.Name == "lab_Tmr_Mid_T3")
                                        sc2.Text = "Hours";
                                    if (sc2.Name == "lab_Tmr_Mid_T4")
                                        sc2.Text = "Hours";
                                    if (sc2.Name == "lab_Tmr_Mid_T5")
                                        sc2.Text = "Hours";
                                    if (sc2.Name == "lab_Tmr_Mid_T6")
                                        sc2.Text = "Seconds";
                                    if (sc2.Name == "lab_Tmr_Mid_T7")
                                        sc2.Text = "Hours";
                                    if (sc2.Name == "lab_Tmr_Mid_FadeTime")
                                        sc2.Text = "FadeTime";
                                    if (sc2.Name == "lab_Tmr_Mid_PwrOn")
                                        sc2.Text = "PowerOn Time";
                                    if (sc2.Name == "lab_MidNight")
                                        sc2.Text = "Mid-Night";
                                }
                            }
                            // The pattern matches the first panel: T1 and T6 get "Seconds", and
                            // the remaining T labels get "Hours".
                            if (sc.Name == "pl_Tmr_P")
                            {
                                foreach (Control sc2 in sc.Controls)
                                {
                                    if (sc2.Name == "lab_Tmr_Pcnt_T1")
                                        sc2.Text = "Seconds";
                                    if (sc2.Name == "lab_Tmr_Pcnt_T2")
                                        sc2.Text = "Hours";
                                    if (sc2.Name == "lab_Tmr_Pcnt_T3")
                                        sc2.Text = "Hours";
                                    if (sc2.Name == "lab_Tmr_Pcnt_T4")
                                        sc2.Text = "Hours";
                                    if (sc2.Name == "lab_Tmr_Pcnt_T5")
                                        sc2.Text = "Hours";
                                    if (sc2.Name == "lab_Tmr_Pcnt_T6")
                                        sc2.Text = "Seconds";
                                    if (sc2.Name == "lab_Tmr_Pcnt_T7")
                                        sc2.Text = "Hours";
                                    if (sc2.Name == "lab_Tmr_Pcnt_FadeTime")
                                        sc2.Text = "FadeTime";
                                    if (sc2.Name == "lab_Tmr_Pcnt_PwrOn")
                                        sc2.Text = "PowerOn Time";
                                }
                            }
                        }
                    }
                    // This form has two labels, matched directly among the form's own controls.
                    if (fm is FormOTP)
                    {
                        foreach (Control sc in fm.Controls)
                        {
                            if (sc.Name == "lab_Res_Val")
                                sc.Text = "Resistor Value";
                            if (sc.Name == "lab_Derate_Val")
                                sc.Text = "Derated Value";
                        }
                    }
                    // The timer labels sit directly on the form, while the current and hour unit
                    // labels sit inside the pl_CLO_CFG panel.
                    if (fm is FormCLO)
                    {
                        foreach (Control sc in fm.Controls)
                        {
                            if (sc.Name == "lab_Time_CLO")
                                sc.Text = "Total Operation Time:";
                            if (sc.Name == "lab_Rst_CLO")
                                sc.Text = "Reset Operation Timer";
                            if (sc.Name == "pl_CLO_CFG")
                            {
                                foreach (Control sc2 in sc.Controls)
                                {
                                    if (sc2.Name == "lab_Curr_CLO")
                                        sc2.Text = "Current%";
                                    if (sc2.Name == "lab_Hr_CLO")
                                        sc2.Text = "Hours";
                                    if (sc2.Name == "lab_kHr_CLO")
                                        sc2.Text = "kHours";
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                // This branch sets the same toolbar buttons, str_ fields and control names as the
                // English branch, with Chinese text. Any control added to one branch must be added
                // to the other, or its text will not change when the user switches back.
                toolStripBtn_Driver.Text = "驱动器";
                toolStripBtn_Meter.Text = "电表";
                toolStripBtn_Dongle.Text = "控制器";
                toolStripBtn_Load.Text = "读取档案";
                toolStripBtn_Save.Text = "保存档案";
                toolStripBtn_Read.Text = "读取设置";
                toolStripBtn_Write.Text = "写入设置";
                toolStripBtn_Stop.Text = "停止";
                toolStripButton_TMR.Text = "定时调光";
                toolStripButton_CLO.Text = "恒定流明";
                toolStripButton_OTP.Text = "过热保护";
                toolStripButton_RCD.Text = "历史数据";
                lab_status.Text = "运行状态:";
                str_Connect = "正在连接NFC编程器, 请稍等 ...";
                str_Search = "正在搜索LED驱动电源 ......";
                str_WriteInProgress = "LED驱动电源已找到, 请勿移动NFC编程器";
                str_WriteInProgress_2 = "Meter 已找到, 请勿移动NFC编程器";
                str_Wait = "NFC 编程器已准备就绪";
                str_Err2 = "错误, 本地型号数据文件丢失";
                str_IsetOutRange = "设置的电流数据已超限, 请重新输入";
                str_Hours = "小时";
                str_FW_Rev = "驱动电源固件版本 ";
                str_Read_End_OK = "读取LED驱动电源参数成功";
                str_Read_End_OK_2 = "读取 Meter 参数成功";
                str_Write_End_OK = "驱动电源，设置&校验成功";
                str_Write_Abort = "无需再次更新本驱动电源";
                str_Write_OK_Times = " 驱动电源，已完成设置";
                // The form walk here follows the English branch exactly: the same form types, the
                // same panel nesting and the same control Names.
                foreach (Form fm in panel_home.Controls)
                {
                    if (fm is FormHome)
                    {
                        foreach (Control sc in fm.Controls)
                        {
                            if (sc.Name == "lab_Model_Name")
                                sc.Text = "型号名称:";
                            if (sc.Name == "lab_Op_Current")
                                sc.Text = "输出电流:";
                            if (sc.Name == "lab_Curr_Range")
                                sc.Text = "电流设定范围:";
                            if (sc.Name == "lab_Op_Volt")
                                sc.Text = "输出电压范围:";
                            if (sc.Name == "lab_Op_Pwr")
                                sc.Text = "输出功率范围:";
                            if (sc.Name == "lab_Fw_Rev")
                                sc.Text = "软件版本: 1.0";
                            if (sc.Name == "lab_Set_Curr")
                                sc.Text = "电流设定:";
                            if (sc.Name == "lab_Dim_Mode")
                                sc.Text = "调光方式:";
                            if (sc.Name == "lab_CLO_Ena")
                                sc.Text = "恒定流明输出";
                            if (sc.Name == "lab_OTP_Ena")
                                sc.Text = "灯具过热保护";
                        }
                    }
                    if (fm is FormTmrDim)
                    {
                        foreach (Control sc in fm.Controls)
                        {
                            if (sc is RadioButton)
                            {
                                if (sc.Name == "rBt_M_F")
                                    sc.Text = "普通模式";
                                if (sc.Name == "rBt_M_P")
                                    sc.Text = "自适应-午夜对齐";
                                if (sc.Name == "rBt_M_Mid")
                                    sc.Text = "自适应-百分比";
                            }
                            if (sc.Name == "pl_Tmr_F")
                            {
                                foreach (Control sc2 in sc.Controls)
                                {
                                    if (sc2.Name == "lab_Tmr_Fixed_T1")
                                        sc2.Text = "秒";
                                    if (sc2.Name == "lab_Tmr_Fixed_T2")
                                        sc2.Text = "时";
                                    if (sc2.Name == "lab_Tmr_Fixed_T3")
                                        sc2.Text = "时";
                                    if (sc2.Name == "lab_Tmr_Fixed_T4")
                                        sc2.Text = "时";
                                    if (sc2.Name == "lab_Tmr_Fixed_T5")
                                        sc2.Text = "时";
                                    if (sc2.Name == "lab_Tmr_Fixed_T6")
                                        sc2.Text = "秒";
                                    if (sc2.Name == "lab_Tmr_Fixed_FadeTime")
                                        sc2.Text = "渐变时间";
                                }
                            }
                            if (sc.Name == "pl_Tmr_Mid")
                            {
                                foreach (Control sc2 in sc.Controls)
                                {
                                    if (sc2.Name == "lab_Tmr_Mid_T1")
                                        sc2.Text = "时";
                                    if (sc2.Name == "lab_Tmr_Mid_T2")
                                        sc2.Text = "时";
                                    if (sc2.Name == "lab_Tmr_Mid_T3")
                                        sc2.Text = "时";
                                    if (sc2.Name == "lab_Tmr_Mid_T4")
                                        sc2.Text = "时";
                                    if (sc2.Name == "lab_Tmr_Mid_T5")
                                        sc2.Text = "时";
                                    if (sc2.Name == "lab_Tmr_Mid_T6")
                                        sc2.Text = "秒";
                                    if (sc2.Name == "lab_Tmr_Mid_T7")
                                        sc2.Text = "时";
                                    if (sc2.Name == "lab_Tmr_Mid_FadeTime")
                                        sc2.Text = "渐变时间";
                                    if (sc2.Name == "lab_Tmr_Mid_PwrOn")
                                        sc2.Text = "亮灯时间";
                                    if (sc2.Name == "lab_MidNight")
                                        sc2.Text = "午夜时刻";
                                }
                            }
                            if (sc.Name == "pl_Tmr_P")
                            {
                                foreach (Control sc2 in sc.Controls)
                                {
                                    if (sc2.Name == "lab_Tmr_Pcnt_T1")
                                        sc2.Text = "秒";
                                    if (sc2.Name == "lab_Tmr_Pcnt_T2")
                                        sc2.Text = "时";
                                    if (sc2.Name == "lab_Tmr_Pcnt_T3")
                                        sc2.Text = "时";
                                    if (sc2.Name == "lab_Tmr_Pcnt_T4")
                                        sc2.Text = "时";
                                    if (sc2.Name == "lab_Tmr_Pcnt_T5")
                                        sc2.Text = "时";
                                    if (sc2.Name == "lab_Tmr_Pcnt_T6")
                                        sc2.Text = "秒";
                                    if (sc2.Name == "lab_Tmr_Pcnt_T7")
                                        sc2.Text = "时";
                                    if (sc2.Name == "lab_Tmr_Pcnt_FadeTime")
                                        sc2.Text = "渐变时间";
                                    if (sc2.Name == "lab_Tmr_Pcnt_PwrOn")
                                        sc2.Text = "亮灯时间";
                                }
                            }
                        }
                    }
                    if (fm is FormOTP)
                    {
                        foreach (Control sc in fm.Controls)
                        {
                            if (sc.Name == "lab_Res_Val")
                                sc.Text = "NTC 阻值";
                            if (sc.Name == "lab_Derate_Val")
                                sc.Text = "降额设定";
                        }
                    }
                    if (fm is FormCLO)
                    {
                        foreach (Control sc in fm.Controls)
                        {
                            if (sc.Name == "lab_Time_CLO")
                                sc.Text = "累计运行时间:";
                            if (sc.Name == "lab_Rst_CLO")
                                sc.Text = "重置运行时间";
                            if (sc.Name == "pl_CLO_CFG")
                            {
                                foreach (Control sc2 in sc.Controls)
                                {
                                    if (sc2.Name == "lab_Curr_CLO")
                                        sc2.Text = "电流%";
                                    if (sc2.Name == "lab_Hr_CLO")
                                        sc2.Text = "小时";
                                    if (sc2.Name == "lab_kHr_CLO")
                                        sc2.Text = "千小时";
                                }
                            }
                        }
                    }
                }
            }
        }

        #endregion
    }
}
