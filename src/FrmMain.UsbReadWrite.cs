#region USING_DIRECTIVES

using System;
using System.Windows.Forms;
using System.Drawing;
using System.IO.Ports;
using System.Xml.XPath;
using Telerik.WinControls.UI;
using System.Threading;
using Timer=System.Windows.Forms.Timer;

#endregion


namespace WindowsFormsApplication_AirSet
{
    public partial class FrmMain : Form
    {
        /// <summary>
        /// Runs one read step per tick, chosen by bStatus_USB_Read_In_Process: odd steps 1 to 13
        /// each request one setting, the even step after each one reads and shows the reply, step
        /// 15 only waits and step 16 reports. The timer is set to 100 ms after a send and 5 ms
        /// after a reply, so a full read spends at least 7 × 100 + 7 × 5 + 100 = 835 ms in timer
        /// intervals. A counter of 0 or above 16 matches no branch, and because the timer was just
        /// stopped, nothing runs after that.
        /// </summary>
        private void timer_usb_Read_Tick(object sender, EventArgs e)
        {
            // Both timers are stopped before any work, so the same step can't run again while it
            // is busy; every branch that goes on restarts tmr_usb_Read itself, and tmr_Connect is
            // not restarted anywhere in these two methods.
            tmr_Connect.Stop();//solve writting timer to conflict with open com timer
            tmr_usb_Read.Stop();

            // Called with false and null at the start of every tick of both methods; the write's
            // last step is where these methods pass true and a count text.
            update_write_Cycle(false, null);

            if (1 == bStatus_USB_Read_In_Process)
            {
                // Clearing the code at step 1 means a new read starts with no error; later steps
                // set 2 or 3, and step 16 turns the code into the status text.
                usb_read_res = 0;
                byte byte_number = 0;
                byte[] send_pkt = new byte[8];

                ////// send packect to read device
                send_pkt[byte_number++] = 0x55;
                // Every read request is the same 8 bytes apart from the setting code at index 6:
                // the length byte 6 is the frame size minus 2, as the write computes it, and 0x05
                // is the command byte, where write frames carry 0x02.
                send_pkt[byte_number++] = 0x06;
                send_pkt[byte_number++] = 0x05;
                send_pkt[byte_number++] = 0xFF;
                send_pkt[byte_number++] = 0xFF;
                send_pkt[byte_number++] = 0xFF;
                // The setting code for the first request; its reply is read in step 2 as the
                // firmware revision.
                send_pkt[byte_number++] = 0xE3;
                send_pkt[byte_number++] = 0xFF;
                // byte_number is 8 here, so GetChecksum gets start 1 and 7, leaving the 0x55 at
                // index 0 out, and its result replaces the last byte, index 7.
                send_pkt[byte_number - 1] = CrcCheck.GetChecksum(send_pkt, 1, (byte)(byte_number - 1));
                // The send result is checked only here. A positive return moves on to step 2 after
                // 100 ms; zero or less ends the read at once: the counter goes back to 0, the OK
                // flag is cleared, the buttons are enabled again and the timer stays stopped, with
                // label_NFC_STATUS left as it was.
                if (SendMessage(send_pkt, byte_number) > 0)
                {
                    // str_Reading is shown only once the first request has gone out.
                    label_NFC_STATUS.Text = str_Reading;
                    bStatus_USB_Read_In_Process++;
                    tmr_usb_Read.Interval = 100;
                    tmr_usb_Read.Start();
                }
                else
                {
                    bStatus_USB_Read_In_Process = 0;

                    Set_Ok_Flag(false);

                    toolStripBtn_Write.Enabled = true;
                    toolStripBtn_Read.Enabled = true;
                    toolStripBtn_Save.Enabled = true;
                    toolStripBtn_Load.Enabled = true;
                    this.toolStripBtn_Read.ForeColor = System.Drawing.Color.Black;
                }
            }
            else if (2 == bStatus_USB_Read_In_Process)
            {
                // Every reply step reads into a fresh 32-byte buffer and takes its data from index
                // 7 on.
                byte[] receivePacket = new byte[32];
                uint len = 0;

                // ReceiveMessage fills the buffer and sets len, and len 0 is taken as no reply.
                ReceiveMessage(receivePacket, ref len);

                if (len > 0)
                {
                    // The reply passes only if GetChecksum from index 1 over len gives 0; after
                    // that, a 0x15 in byte 2 is treated as a refusal, and no data is taken from
                    // the reply.
                    if (CrcCheck.GetChecksum(receivePacket, 1, len) == 0x00)
                    {
                        if (0x15 != receivePacket[2])
                        {
                            // Bytes 7 and 8 are shown as major.minor after str_FW_Rev; for example
                            // 2 and 15 give "2.15" and 1 and 5 give "1.5".
                            byte byte1 = receivePacket[7], byte2 = receivePacket[8];                            

                            #region Set Fw Rev
                            // Controls are found by name among the direct children of the FormHome
                            // in panel_home; Control.Controls holds no grandchildren, so a control
                            // placed inside a container on that form would not be found.
                            foreach (Form item in panel_home.Controls)
                            {
                                if (item is FormHome)
                                {
                                    foreach (Control item1 in item.Controls)
                                    {
                                        if ("lab_Fw_Rev" == item1.Name)
                                        {
                                            item1.Text = str_FW_Rev + byte1.ToString() + "." + byte2.ToString();
                                        }
                                    }
                                }
                            }
                            #endregion
                        }
                        else
                        {
                            // A refused, corrupt or missing first reply sets code 2, which step 16
                            // shows as str_Err4 unless a later step replaces it with 3.
                            usb_read_res = 2;
                         }
                    }
                    else
                    {
                        usb_read_res = 2;
                    }
                }
                else
                {
                    usb_read_res = 2;
                }

                // The counter moves on whether or not the reply was good, so one bad reply does
                // not stop the read and the remaining settings are still requested.
                bStatus_USB_Read_In_Process++;

                // Only 5 ms after a reply, against 100 ms after a send, which is the time the
                // device is given before its reply is read.
                tmr_usb_Read.Interval = 5;
                tmr_usb_Read.Start();
            }
            else if (3 == bStatus_USB_Read_In_Process)
            {
                byte byte_number = 0;
                byte[] send_pkt = new byte[8];

                ////// send packect to read device
                send_pkt[byte_number++] = 0x55;
                send_pkt[byte_number++] = 0x06;
                send_pkt[byte_number++] = 0x05;
                send_pkt[byte_number++] = 0xFF;
                send_pkt[byte_number++] = 0xFF;
                send_pkt[byte_number++] = 0xFF;
                // Asks for the value that step 4 puts into the drv_name control.
                send_pkt[byte_number++] = 0xE9;
                send_pkt[byte_number++] = 0xFF;
                send_pkt[byte_number - 1] = CrcCheck.GetChecksum(send_pkt, 1, (byte)(byte_number - 1));

                // From here on the send result is not checked; a send that fails shows up in the
                // next step as len 0 and sets code 3.
                SendMessage(send_pkt, byte_number);

                bStatus_USB_Read_In_Process++;
                tmr_usb_Read.Interval = 100;
                tmr_usb_Read.Start();
            }
            else if (4 == bStatus_USB_Read_In_Process)
            {
                byte[] receivePacket = new byte[32];
                uint len = 0;

                ReceiveMessage(receivePacket, ref len);

                if (len > 0)
                {
                    if (CrcCheck.GetChecksum(receivePacket, 1, len) == 0x00)
                    {
                        if (0x15 != receivePacket[2])
                        {
                            // Starting from null works because appending a char to a null string
                            // gives a string holding just that char.
                            string tmp_str_drv_name = null;
                            byte i;

                            // The name length depends only on len: a reply shorter than 28 bytes
                            // gives 20 characters from bytes 7 to 26, and 28 or more gives 23 from
                            // bytes 7 to 29. Each byte becomes the char with the same code, and
                            // nothing is trimmed, so zero bytes stay in the text.
                            if (len < 28)
                            {
                                for (i = 0; i < 20; ++i)
                                {
                                    tmp_str_drv_name += (char)receivePacket[i + 7];
                                }
                            }
                            else
                            {
                                for (i = 0; i < 23; ++i)
                                {
                                    tmp_str_drv_name += (char)receivePacket[i + 7];
                                }
                            }

                            #region 2014/6/26 update for drv name
                            foreach (Form item in panel_home.Controls)
                            {
                                if (item is FormHome)
                                {
                                    foreach (Control item1 in item.Controls)
                                    {
                                        if ("drv_name" == item1.Name)
                                        {
                                            item1.Text = tmp_str_drv_name;
                                        }
                                    }
                                }
                            }
                            #endregion
                        }
                        else
                        {
                            // From step 4 on, every failure sets code 3, which step 16 shows as
                            // str_Err5.
                            usb_read_res = 3;
                        }
                    }
                    else
                    {
                        usb_read_res = 3;
                    }
                }
                else
                {
                    usb_read_res = 3;
                }
                bStatus_USB_Read_In_Process++;

                tmr_usb_Read.Interval = 5;
                tmr_usb_Read.Start();
            }
            else if (5 == bStatus_USB_Read_In_Process)
            {
                byte byte_number = 0;
                byte[] send_pkt = new byte[8];
                
                ////// send packect to read device
                send_pkt[byte_number++] = 0x55;
                send_pkt[byte_number++] = 0x06;
                send_pkt[byte_number++] = 0x05;
                send_pkt[byte_number++] = 0xFF;
                send_pkt[byte_number++] = 0xFF;
                send_pkt[byte_number++] = 0xFF;
                // Asks for the output current range that step 6 applies to Iout_set.
                send_pkt[byte_number++] = 0xEC;
                send_pkt[byte_number++] = 0xFF;
                send_pkt[byte_number - 1] = CrcCheck.GetChecksum(send_pkt, 1, (byte)(byte_number - 1));
                SendMessage(send_pkt, byte_number);
                bStatus_USB_Read_In_Process++;
                tmr_usb_Read.Interval = 100;
                tmr_usb_Read.Start();
            }
            else if (6 == bStatus_USB_Read_In_Process)
            {
                byte[] receivePacket = new byte[32];
                uint len = 0;

                ReceiveMessage(receivePacket, ref len);

                if (len > 0)
                {
                    if (CrcCheck.GetChecksum(receivePacket, 1, len) == 0x00)
                    {
                        if (0x15 != receivePacket[2])
                        {
                            // Minimum and maximum are two bytes each, low byte first: bytes 7 and
                            // 8 give the minimum and 9 and 10 the maximum, so 0xC8 0x00 is 200 and
                            // 0xA0 0x0F is 4000. The starting values 200 and 4000 are replaced
                            // before they are used.
                            ushort usTemp16 = receivePacket[8], Iout_min = 200, Iout_max = 4000;
                            usTemp16 <<= 8;
                            usTemp16 += receivePacket[7];
                            Iout_min = usTemp16;

                            usTemp16 = receivePacket[10];
                            usTemp16 <<= 8;
                            usTemp16 += receivePacket[9];
                            Iout_max = usTemp16;

                            #region The UI Part how to operate
                            foreach (Form item in this.panel_home.Controls)
                            {
                                if (item is FormHome)
                                {                                    
                                    foreach (Control item1 in item.Controls)
                                    {
                                        // WinForms NumericUpDown keeps Minimum no larger than
                                        // Maximum by moving the other bound, so setting Maximum
                                        // first still ends with the new range; Value is pulled
                                        // into that range if it falls outside.
                                        if ("Iout_set" == item1.Name)
                                        {
                                            (item1 as NumericUpDown).Maximum = Iout_max;
                                            (item1 as NumericUpDown).Minimum = Iout_min;
                                        }
                                        // The range text puts the maximum first, as "4000-200";
                                        // the mA label is then moved to X plus Width of the range
                                        // label, its right edge after the new text, so the unit
                                        // follows a text of any width.
                                        if ("label_Iout_Range" == item1.Name)
                                        {
                                            (item1 as Label).Text = Iout_max.ToString() + "-" + Iout_min.ToString();
                                            Point tmp_pt = (item1 as Label).Location;
                                            tmp_pt.X += (item1 as Label).Size.Width;
                                            foreach (Control itemC1 in item.Controls)
                                            {
                                                if ("label_Home_mA" == itemC1.Name)
                                                {
                                                    (itemC1 as Label).Location = tmp_pt;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            #endregion
                        }
                        else
                        {
                            usb_read_res = 3;
                        }
                    }
                    else
                    {
                        usb_read_res = 3;
                    }
                }
                else
                {
                    usb_read_res = 3;
                }

                bStatus_USB_Read_In_Process++;

                tmr_usb_Read.Interval = 5;
                tmr_usb_Read.Start();
            }
            else if (7 == bStatus_USB_Read_In_Process)
            {
                byte byte_number = 0;
                byte[] send_pkt = new byte[8];

                ////// send packect to read device
                send_pkt[byte_number++] = 0x55;
                send_pkt[byte_number++] = 0x06;
                send_pkt[byte_number++] = 0x05;
                send_pkt[byte_number++] = 0xFF;
                send_pkt[byte_number++] = 0xFF;
                send_pkt[byte_number++] = 0xFF;
                // Asks for the output current now set, which step 8 shows as a number and loads
                // into Iout_set.
                send_pkt[byte_number++] = 0xED;
                send_pkt[byte_number++] = 0xFF;
                send_pkt[byte_number - 1] = CrcCheck.GetChecksum(send_pkt, 1, (byte)(byte_number - 1));

                SendMessage(send_pkt, byte_number);

                bStatus_USB_Read_In_Process++;
                tmr_usb_Read.Interval = 100;
                tmr_usb_Read.Start();
            }
            else if (8 == bStatus_USB_Read_In_Process)
            {
                byte[] receivePacket = new byte[32];
                uint len = 0;

                ReceiveMessage(receivePacket, ref len);

                if (len > 0)
                {
                    if (CrcCheck.GetChecksum(receivePacket, 1, len) == 0x00)
                    {
                        if (0x15 != receivePacket[2])
                        {
                            // Two bytes, low byte first: 0x5E 0x01 gives 350. With the range 200
                            // to 4000 from step 6, a reading of 5000 shows 5000 in lab_Iout_Read
                            // and 4000 in Iout_set.
                            ushort usTemp16 = receivePacket[8];
                            usTemp16 <<= 8;
                            usTemp16 += receivePacket[7];

                            #region The UI Part how to operate
                            foreach (Form item in this.panel_home.Controls)
                            {
                                if (item is FormHome)
                                {                                    
                                    foreach (Control item1 in item.Controls)
                                    {
                                        // The mA label is moved to the right edge of the reading
                                        // the same way step 6 moves the range's unit label.
                                        if ((item1 is Label) && ("lab_Iout_Read" == item1.Name))
                                        {
                                            (item1 as Label).Text = usTemp16.ToString();
                                            Point tmp_pt = (item1 as Label).Location;
                                            tmp_pt.X += (item1 as Label).Size.Width;
                                            foreach (Control itemC1 in item.Controls)
                                            {
                                                if ("lab_Frm_Home_IOUT_mA" == itemC1.Name)
                                                {
                                                    (itemC1 as Label).Location = tmp_pt;
                                                }
                                            }
                                        }
                                        // A value outside the range set in step 6 is shown at
                                        // the nearest limit, and the label above keeps the value
                                        // read.
                                        if ((item1 is NumericUpDown) && ("Iout_set" == item1.Name))
                                        {
                                            (item1 as NumericUpDown).Value = Math.Min(Math.Max(usTemp16, (item1 as NumericUpDown).Minimum), (item1 as NumericUpDown).Maximum);
                                        }
                                    }
                                }
                            }
                            #endregion
                        }
                        else
                        {
                            usb_read_res = 3;
                        }
                    }
                    else
                    {
                        usb_read_res = 3;
                    }
                }
                else
                {
                    usb_read_res = 3;
                }

                bStatus_USB_Read_In_Process++;

                tmr_usb_Read.Interval = 5;
                tmr_usb_Read.Start();
            }
            else if (9 == bStatus_USB_Read_In_Process)
            {
                byte byte_number = 0;
                byte[] send_pkt = new byte[8];

                ////// send packect to read device
                send_pkt[byte_number++] = 0x55;
                send_pkt[byte_number++] = 0x06;
                send_pkt[byte_number++] = 0x05;
                send_pkt[byte_number++] = 0xFF;
                send_pkt[byte_number++] = 0xFF;
                send_pkt[byte_number++] = 0xFF;
                // Asks for the dimming mode, which step 10 shows on the radio buttons and the
                // write sends back under the same code.
                send_pkt[byte_number++] = 0xEA;
                send_pkt[byte_number++] = 0xFF;
                send_pkt[byte_number - 1] = CrcCheck.GetChecksum(send_pkt, 1, (byte)(byte_number - 1));

                SendMessage(send_pkt, byte_number);

                bStatus_USB_Read_In_Process++;
                tmr_usb_Read.Interval = 100;
                tmr_usb_Read.Start();
            }
            else if (10 == bStatus_USB_Read_In_Process)
            {
                byte[] receivePacket = new byte[32];
                uint len = 0;

                ReceiveMessage(receivePacket, ref len);

                if (len > 0)
                {
                    if (CrcCheck.GetChecksum(receivePacket, 1, len) == 0x00)
                    {
                        if (0x15 != receivePacket[2])
                        {
                            // Byte 7 picks the mode: 9 checks rBt_Dim_1V9, 10 checks rBt_Dim_1V10
                            // and 3 checks rBt_Dim_PWM, and for these the loop sets only the
                            // matching button. Any other value unchecks every RadioButton directly
                            // on FormHome, not only the three dimming ones.
                            byte hw_set = receivePacket[7];

                            #region The UI Part how to operate
                            foreach (Form item in this.panel_home.Controls)
                            {
                                if (item is FormHome)
                                {                                    
                                    foreach (Control item1 in item.Controls)
                                    {
                                        if (item1 is RadioButton)
                                        {
                                            if(9 == hw_set)
                                            {
                                                if ("rBt_Dim_1V9" == item1.Name)
                                                {
                                                    (item1 as RadioButton).Checked = true;
                                                }
                                            }
                                            else
                                            {
                                                if (10 == hw_set)
                                                {
                                                    if ("rBt_Dim_1V10" == item1.Name)
                                                    {
                                                        (item1 as RadioButton).Checked = true;
                                                    }
                                                }
                                                else
                                                {
                                                    if (3 == hw_set)
                                                    {
                                                        if ("rBt_Dim_PWM" == item1.Name)
                                                        {
                                                            (item1 as RadioButton).Checked = true;
                                                        }
                                                    }
                                                    else
                                                    {
                                                        (item1 as RadioButton).Checked = false;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            #endregion
                        }
                        else
                        {
                            usb_read_res = 3;
                        }
                    }
                    else
                    {
                        usb_read_res = 3;
                    }
                }
                else
                {
                    usb_read_res = 3;
                }

                bStatus_USB_Read_In_Process++;

                tmr_usb_Read.Interval = 5;
                tmr_usb_Read.Start();
            }
            else if (11 == bStatus_USB_Read_In_Process)
            {
                byte byte_number = 0;
                byte[] send_pkt = new byte[8];

                ////// send packect to read device
                send_pkt[byte_number++] = 0x55;
                send_pkt[byte_number++] = 0x06;
                send_pkt[byte_number++] = 0x05;
                send_pkt[byte_number++] = 0xFF;
                send_pkt[byte_number++] = 0xFF;
                send_pkt[byte_number++] = 0xFF;
                // Asks for the dim voltage that step 12 loads into the dim_volt control.
                send_pkt[byte_number++] = 0xE5;
                send_pkt[byte_number++] = 0xFF;
                send_pkt[byte_number - 1] = CrcCheck.GetChecksum(send_pkt, 1, (byte)(byte_number - 1));
                SendMessage(send_pkt, byte_number);
                bStatus_USB_Read_In_Process++;
                tmr_usb_Read.Interval = 100;
                tmr_usb_Read.Start();
            }
            else if (12 == bStatus_USB_Read_In_Process)
            {
                byte[] receivePacket = new byte[32];
                uint len = 0;
                ushort dim_volt;

                ReceiveMessage(receivePacket, ref len);

                if (len > 0)
                {
                    if (CrcCheck.GetChecksum(receivePacket, 1, len) == 0x00)
                    {
                        if (0x15 != receivePacket[2])
                        {
                            // Low byte first, in hundredths of a volt: 0xE8 0x03 is 1000, shown as
                            // 10.00; the write multiplies by 100 to send the same number back.
                            dim_volt = receivePacket[8];
                            dim_volt <<= 8;
                            dim_volt += receivePacket[7];

                            #region The UI Part how to operate
                            foreach (Form item in this.panel_home.Controls)
                            {
                                if (item is FormHome)
                                {                                    
                                    foreach (Control item1 in item.Controls)
                                    {
                                        if ((item1 is NumericUpDown) && ("dim_volt" == item1.Name))
                                        {
                                            (item1 as NumericUpDown).Value = dim_volt / 100M;
                                        }
                                    }
                                }
                            }
                            #endregion
                        }
                        else
                        {
                            usb_read_res = 3;
                        }
                    }
                    else
                    {
                        usb_read_res = 3;
                    }
                }
                else
                {
                    usb_read_res = 3;
                }

                bStatus_USB_Read_In_Process++;

                tmr_usb_Read.Interval = 5;
                tmr_usb_Read.Start();
            }
            #region OTP_Part Report Read to Get
            else if (13 == bStatus_USB_Read_In_Process)
            {
                byte byte_number = 0;
                byte[] send_pkt = new byte[8];

                ////// send packect to read device
                send_pkt[byte_number++] = 0x55;
                send_pkt[byte_number++] = 0x06;
                send_pkt[byte_number++] = 0x05;
                send_pkt[byte_number++] = 0xFF;
                send_pkt[byte_number++] = 0xFF;
                send_pkt[byte_number++] = 0xFF;
                // Asks for the NTC settings, which step 14 shows on FormOTP and the write sends
                // back under the same code.
                send_pkt[byte_number++] = 0xF4;
                send_pkt[byte_number++] = 0xFF;
                send_pkt[byte_number - 1] = CrcCheck.GetChecksum(send_pkt, 1, (byte)(byte_number - 1));

                SendMessage(send_pkt, byte_number);

                bStatus_USB_Read_In_Process++;
                tmr_usb_Read.Interval = 100;
                tmr_usb_Read.Start();
            }
            else if (14 == bStatus_USB_Read_In_Process)
            {
                byte[] receivePacket = new byte[32];
                uint len = 0;
                // byRes stays 0 unless the reply is accepted; it is set to 0xE0 only to choose the
                // OK status text below.
                byte byRes = 0;

                ReceiveMessage(receivePacket, ref len);

                if (len > 0)
                {
                    if (CrcCheck.GetChecksum(receivePacket, 1, len) == 0x00)
                    {
                        // These defaults, 1600, 1600 and 100, are what a refused reply or an
                        // out-of-range val_H loads.
                        ushort NTC_set_H = 1600, NTC_set_U = 1600;
                        byte val_H = 100;
                        if (0x15 != receivePacket[2])
                        {
                            byRes = 0xe0;
                            // H comes from bytes 7 and 8 and U from bytes 9 and 10, each low byte
                            // first, and val_H from byte 11.
                            NTC_set_H = receivePacket[8];
                            NTC_set_H <<= 8;
                            NTC_set_H += receivePacket[7];

                            NTC_set_U = receivePacket[10];
                            NTC_set_U <<= 8;
                            NTC_set_U += receivePacket[9];

                            val_H = receivePacket[11];

                            // Both values are divided by 10 as integers, capped at 1600, and then
                            // U is lowered to H if it is higher. For example H raw 6000 gives 600
                            // and U raw 7000 gives 700, lowered to 600; H raw 20000 gives 2000,
                            // which is capped to 1600.
                            NTC_set_H /= 10;
                            NTC_set_U /= 10;

                            if(NTC_set_H > 1600)
                            {
                                NTC_set_H = 1600;
                            }
                            if(NTC_set_U > 1600)
                            {
                                NTC_set_U = 1600;
                            }
                            if (NTC_set_U > NTC_set_H)
                            {
                                NTC_set_U = NTC_set_H;
                            }
                            // A val_H above 99 resets all three values to their defaults,
                            // discarding the H and U just read.
                            if(val_H > 99)
                            {
                                val_H = 100;
                                NTC_set_H = 1600;
                                NTC_set_U = 1600;
                            }
                        }
                        else
                        {
                            // A refused reply loads the defaults and, with byRes still 0, the FAIL
                            // text, but it leaves usb_read_res alone, so it does not turn the
                            // read's result into an error; only a missing or corrupt NTC reply
                            // does.
                            val_H = 100;
                            NTC_set_H = 1600;
                            NTC_set_U = 1600;
                        }
                        #region NTC Read Result UI
                        // This block runs only after the checksum passed, so a missing or corrupt
                        // reply leaves the NTC status text as it was.
                        foreach (Form item in this.panel_home.Controls)
                        {
                            if (item is FormOTP)
                            {
                                foreach (Control item2 in item.Controls)
                                {
                                    if ("lab_NTC_STATUS" == item2.Name)
                                    {
                                        if (0 < byRes)
                                        {
                                            item2.Text = "NTC parameters read OK";
                                        }
                                        else
                                        {
                                            item2.Text = "NTC parameters read FAIL, this driver may NOT support NTC Func.";
                                        }
                                    }
                                }
                            }
                        }
                        #endregion
                        foreach (Form item in this.panel_home.Controls)
                        {
                            if (item is FormOTP)
                            {
                                // Every assignment to the FormOTP controls below is made between
                                // this call and frmOTP.Enable_EventHandle, so a new control set
                                // here belongs between them too.
                                frmOTP.Disable_EventHandle();

                                foreach (Control item2 in item.Controls)
                                {
                                    // The values cross over: H goes to radTrackBar_Tmp_U and U to
                                    // radTrackBar_Tmp_H, and each label shows ten times its
                                    // trackbar value, so 600 is shown as "6000".
                                    if ("radTrackBar_Tmp_H" == item2.Name)
                                    {
                                        (item2 as RadTrackBar).Value = NTC_set_U;
                                    }
                                    if ("radTrackBar_Tmp_U" == item2.Name)
                                    {
                                        (item2 as RadTrackBar).Value = NTC_set_H;
                                    }
                                    if ("radTrackBar_Val_H" == item2.Name)
                                    {
                                        (item2 as RadTrackBar).Value = val_H;
                                    }
                                    if ("OTP_TMP_H" == item2.Name)
                                    {
                                        (item2 as Label).Text = Convert.ToString(NTC_set_U * 10);
                                    }
                                    if ("OTP_TMP_U" == item2.Name)
                                    {
                                        (item2 as Label).Text = Convert.ToString(NTC_set_H * 10);
                                    }
                                    if ("OTP_VAL_H" == item2.Name)
                                    {
                                        (item2 as Label).Text = Convert.ToString(val_H);
                                    }
                                }

                                frmOTP.Enable_EventHandle();
                            }
                        }
                    }
                    else
                    {
                        // A missing or corrupt NTC reply sets code 3 and leaves every FormOTP
                        // control unchanged.
                        usb_read_res = 3;
                    }
                }
                else
                {
                    usb_read_res = 3;
                }

                bStatus_USB_Read_In_Process++;

                tmr_usb_Read.Interval = 5;
                tmr_usb_Read.Start();
            }
            else if(15 == bStatus_USB_Read_In_Process)
            {
                // Step 15 sends and reads nothing; it only adds a 100 ms wait before step 16 shows
                // the result.
                bStatus_USB_Read_In_Process++;

                tmr_usb_Read.Interval = 100;
                tmr_usb_Read.Start();
            }
            else if (16 == bStatus_USB_Read_In_Process)
            {
                // Code 1 maps to str_Err3, but the steps of this method set only 2 and 3.
                if (1 == usb_read_res)
                {
                    this.label_NFC_STATUS.Text = str_Err3;
                }
                else if (2 == usb_read_res)
                {
                    this.label_NFC_STATUS.Text = str_Err4;
                }
                else if (3 == usb_read_res)
                {
                    this.label_NFC_STATUS.Text = str_Err5;
                }
                else
                {
                    // Success needs usb_read_res still 0: every reply arrived and passed its
                    // checksum, and none before the NTC one was refused.
                    this.label_NFC_STATUS.Text = str_Read_End_OK;
                    Set_Ok_Flag(true);
                }
                        
                // The counter goes back to 0 and the timer is not restarted, which ends the read;
                // the buttons are enabled again for the next action.
                bStatus_USB_Read_In_Process = 0;
                toolStripBtn_Write.Enabled = true;
                toolStripBtn_Read.Enabled = true;
                toolStripBtn_Save.Enabled = true;
                toolStripBtn_Load.Enabled = true;
                this.toolStripBtn_Read.ForeColor = System.Drawing.Color.Black;
            }
            #endregion
        }

        /// <summary>
        /// Steps outside 1 to 10 match no branch and leave tmr_usb_Write stopped. Only four
        /// settings are written, under the codes 0xED, 0xEA, 0xE5 and 0xF4; the firmware revision,
        /// the name and the current range are only read.
        /// </summary>
        private void timer_usb_Write_Tick(object sender, EventArgs e)
        {
            // The same state machine as the read: odd steps 1 to 7 send one setting each, in the
            // layout the read gets it back (output current, dimming mode, dim voltage, NTC), and
            // the even step after each checks the reply. A send is followed by a 100 ms interval,
            // a processed reply by 5 ms.
            tmr_Connect.Stop();
            tmr_usb_Write.Stop();

            update_write_Cycle(false, null);

            // Every odd step reads all the controls again, so a value changed in the UI during a
            // write is taken for the settings still to be sent.
            if ((1 <= bStatus_USB_Write_In_Process) && (bStatus_USB_Write_In_Process <= 7) && (1 == bStatus_USB_Write_In_Process % 2))
            {
                // A value stays 0 if its control is not found, and hw_set stays 0 when none of the
                // three dimming buttons is checked.
                ushort iset = 0, dim_volt = 0, NTC_set_H = 0, NTC_set_U = 0;
                byte hw_set = 0, val_H = 0;

                if (1 == bStatus_USB_Write_In_Process)
                {
                    // The result code is cleared only at step 1, so failures from all four replies
                    // add up until step 10 reports them.
                    usb_set_res = 0;
                }

                #region The UI Part how to operate
                foreach (Form item in this.panel_home.Controls)
                {
                    foreach (Control item1 in item.Controls)
                    {
                        if (item is FormHome)
                        {
                            if ("Iout_set" == item1.Name)
                            {
                                // Convert.ToUInt16 rounds a decimal to the nearest whole number,
                                // with halves going to the even one, so 350.5 gives 350, and it
                                // throws OverflowException for a result outside 0 to 65535.
                                iset = Convert.ToUInt16((item1 as NumericUpDown).Value);
                            }
                            // Hundredths of a volt, as step 12 of the read shows them.
                            if ("dim_volt" == item1.Name)
                            {
                                // For example 9.87 becomes 987, sent as 0xDB 0x03.
                                dim_volt = Convert.ToUInt16((item1 as NumericUpDown).Value * 100);
                            }
                            if ((item1 is RadioButton) && (item1 as RadioButton).Checked)
                            {
                                if ("rBt_Dim_1V9" == item1.Name)
                                {
                                    hw_set = 9;
                                }
                                if ("rBt_Dim_1V10" == item1.Name)
                                {
                                    hw_set = 10;
                                }
                                if ("rBt_Dim_PWM" == item1.Name)
                                {
                                    hw_set = 3;
                                }
                            }
                        }
                        // The driver's H value is shown on radTrackBar_Tmp_U and its U value on
                        // radTrackBar_Tmp_H, each divided by 10, as step 14 of the read does.
                        if (item is FormOTP)
                        {
                            if ("radTrackBar_Tmp_U" == item1.Name)
                            {
                                // A trackbar value of 600 becomes 6000, the raw number that step
                                // 14 of the read divides by 10.
                                NTC_set_H = (ushort)((item1 as RadTrackBar).Value * 10);
                            }
                            if ("radTrackBar_Tmp_H" == item1.Name)
                            {
                                NTC_set_U = (ushort)((item1 as RadTrackBar).Value * 10);
                            }
                            if ("radTrackBar_Val_H" == item1.Name)
                            {
                                val_H = (byte)(item1 as RadTrackBar).Value;
                            }
                        }
                    }
                }
                #endregion

                // The code of the setting and its data, little endian, for steps 1, 3, 5 and 7.
                byte[][] write_data = new byte[][] {
                    new byte[] { 0xED, (byte)iset, (byte)(iset >> 8) },
                    new byte[] { 0xEA, hw_set },
                    new byte[] { 0xE5, (byte)dim_volt, (byte)(dim_volt >> 8) },
                    new byte[] { 0xF4, (byte)NTC_set_H, (byte)(NTC_set_H >> 8), (byte)NTC_set_U, (byte)(NTC_set_U >> 8), val_H } };
                // The step divided by 2 picks the row: step 1 gives row 0, 3 gives 1, 5 gives 2
                // and 7 gives 3.
                byte[] data = write_data[bStatus_USB_Write_In_Process / 2];
                byte byte_number = 0;
                // The frame holds 6 header bytes, the data and one checksum byte: 10 bytes for the
                // current or the voltage, 9 for the mode and 13 for the NTC settings.
                byte[] send_pkt = new byte[data.Length + 7];

                ////// send packect to write device
                send_pkt[byte_number++] = 0x55;
                // The length byte is the frame size minus 2, so 8, 7 or 11, the rule that gives 6
                // for the read's fixed 8-byte frames.
                send_pkt[byte_number++] = (byte)(send_pkt.Length - 2);
                // Write frames carry 0x02 here, where read requests carry 0x05.
                send_pkt[byte_number++] = 0x02;
                send_pkt[byte_number++] = 0xFF;
                send_pkt[byte_number++] = 0xFF;
                send_pkt[byte_number++] = 0xFF;
                foreach (byte b in data)
                {
                    send_pkt[byte_number++] = b;
                }
                // The last byte is filled and then replaced by the checksum, computed from index 1
                // as the read does it.
                send_pkt[byte_number++] = 0xFF;
                send_pkt[byte_number - 1] = CrcCheck.GetChecksum(send_pkt, 1, (byte)(byte_number - 1));

                // As in the read, only the first request checks the send result.
                if ((0 == SendMessage(send_pkt, byte_number)) && (1 == bStatus_USB_Write_In_Process))
                {
                    bStatus_USB_Write_In_Process = 0;

                    Set_Ok_Flag(false);

                    toolStripBtn_Write.Enabled = true;
                    toolStripBtn_Read.Enabled = true;
                    toolStripBtn_Save.Enabled = true;
                    toolStripBtn_Load.Enabled = true;
                    this.toolStripBtn_Write.ForeColor = System.Drawing.Color.Black;
                }
                else
                {
                    // Any other outcome, a failed send after step 1 included, moves on to the
                    // reply step after 100 ms, where a failed send shows up as a missing reply.
                    label_NFC_STATUS.Text = str_Writing;
                    bStatus_USB_Write_In_Process++;
                    tmr_usb_Write.Interval = 100;
                    tmr_usb_Write.Start();
                }
            }
            else if ((2 <= bStatus_USB_Write_In_Process) && (bStatus_USB_Write_In_Process <= 8) && (0 == bStatus_USB_Write_In_Process % 2))
            {
                // The same buffer and checks as the read's reply steps, but nothing is taken from
                // the reply beyond whether it passed.
                byte[] receivePacket = new byte[32];
                uint len = 0;

                ReceiveMessage(receivePacket, ref len);

                // A missing, corrupt or refused reply is a failure: code 2 for the first reply,
                // 3 for the later ones, and a later failure overwrites an earlier one.
                if ((0 == len) || (CrcCheck.GetChecksum(receivePacket, 1, len) != 0x00) || (0x15 == receivePacket[2]))
                {
                    usb_set_res = (byte)((2 == bStatus_USB_Write_In_Process) ? 2 : 3);
                }

                // The counter moves on regardless, so all four settings are sent even after a
                // failure.
                bStatus_USB_Write_In_Process++;

                tmr_usb_Write.Interval = 5;
                tmr_usb_Write.Start();
            }
            else if (9 == bStatus_USB_Write_In_Process)
            {
                // Step 9 sends and reads nothing; it only waits 100 ms before step 10 reports.
                bStatus_USB_Write_In_Process++;

                tmr_usb_Write.Interval = 100;
                tmr_usb_Write.Start();
            }
            else if (10 == bStatus_USB_Write_In_Process)
            {
                // Code 1 has no case here, so any value but 2 or 3 counts as success.
                if (2 == usb_set_res)
                {
                    this.label_NFC_STATUS.Text = str_Err4;
                }
                else if (3 == usb_set_res)
                {
                    this.label_NFC_STATUS.Text = str_Err5;
                }
                else
                {
                    // write_ok_times counts successful writes and is not reset in these methods;
                    // after the third success it is 3 and update_write_Cycle gets "3" followed by
                    // str_Write_OK_Times.
                    write_ok_times++;
                    this.label_NFC_STATUS.Text = str_Write_End_OK;
                    Set_Ok_Flag(true);
                    update_write_Cycle(true, write_ok_times + str_Write_OK_Times);
                }

                // The write ends the same way step 16 ends the read: the counter goes to 0, the
                // timer stays stopped and the buttons are enabled again.
                bStatus_USB_Write_In_Process = 0;
                toolStripBtn_Write.Enabled = true;
                toolStripBtn_Read.Enabled = true;
                toolStripBtn_Save.Enabled = true;
                toolStripBtn_Load.Enabled = true;
                this.toolStripBtn_Write.ForeColor = System.Drawing.Color.Black;
            }
        }
    }
}
