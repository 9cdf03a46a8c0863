/*
 * Hosts the program's pages inside one panel and talks to a USB HID programmer through the
 * CH9326DLL wrapper. On load it builds the pages, starts a background thread that keeps trying to
 * open the programmer, and starts tmr_Connect. SendMessage and ReceiveMessage use the device
 * handle only when it is open and no setup is running; m_bInit is the flag shared between the UI
 * thread and the setup thread. The Read and Write buttons set a status flag, start a 50 ms USB
 * timer and lock the toolbar. Stop only raises request flags that other code has to check.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Threading;
using System.Xml;
using System.Windows.Forms.DataVisualization.Charting;
using Telerik.WinControls;
using Telerik.WinControls.UI;
using Telerik.WinControls.Layouts;

namespace WindowsFormsApplication_AirSet
{
    public partial class FrmMain : System.Windows.Forms.Form
    {
        
        private FormHome frmHome;
        private FormTmrDim frmTmr;
        private FormOTP frmOTP;
        
        CheckSum.CRC CrcCheck = new CheckSum.CRC();
        
        NFC_FUNC.NFC AirSet = new NFC_FUNC.NFC();
        
        XmlDocument xmlDocModelData = new XmlDocument();
        
        /// <summary>
        /// A value of -1 means no programmer is open, and every check in this form compares against
        /// it; SendMessage puts it back to -1 when the device stops answering.
        /// </summary>
        IntPtr m_hHID = (IntPtr)(-1);

        private bool m_bInit;
        private byte bStatus_USB_Read_In_Process;
        private byte bStatus_USB_Write_In_Process;

        /// <summary>
        /// The status bytes count as active when nonzero. The bInform flags are the requests Stop
        /// raises for the NFC read and write.
        /// </summary>
        private byte bStatus_NFC_Read_In_Process;
        private bool bInform_NFC_Read_Stop;
        private byte bStatus_NFC_Write_In_Process;
        private bool bInform_NFC_Write_Stop;

        private byte[] temp = new byte[32];
        private byte read_retry_times = 3;

        private byte write_ok_times;
        private bool Iset_out_of_range;
        private bool write_operation;

        private ushort record_num;
        private ushort rf_scan_count;
        private ushort max_volt;
        private ushort max_temp;

        private string str_Connect = "Connecting Airset programmer, please wait ...";
        private string str_Search = "Searching LED driver ......";
        private string str_WriteInProgress = "LED driver is found, please wait, do not remove programmer";
        private string str_WriteInProgress_2 = "Meter is found, please wait, do not remove programmer";
        private string str_Wait = "Airset programmer is ready for operation now";
        private string str_Err2 = "Error,driver model data file is lost";
        private string str_Err3 = "Error,the programmer is not found";
        private string str_Err4 = "Error,No LED driver detected";
        private string str_Err5 = "Error,communcation fails, please try to read/set LED driver again";
        private string str_IsetOutRange = "Set current value is out of range, please re-input";
        private string str_Hours = "Hours";
        private string str_FW_Rev = "Driver Firmware Version: ";
        private string str_PRG_Rev = "Programmer Firmware Version ";
        private string str_Reading = "Reading LED driver parameters ...";
        private string str_Read_End_OK = "Read LED driver parameters OK";
        private string str_Read_End_OK_2 = "Read Meter parameters OK";
        private string str_Writing = "Writing LED driver parameters ...";
        private string str_Write_End_OK = "Set up over and verify OK";
        private string str_Write_Abort   = "No need to update again";
        private string str_Write_OK_Times = " driver(s) are set ok";
        private ushort[,] pmr_dat = new ushort[1024, 3];
        private ushort rf_adr = 128;
        private ushort rf_adr_end = 2047;
        private byte usb_read_res;
        private byte usb_set_res;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label label_NFC_STATUS;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Timer tmr_Write;
        private System.Windows.Forms.Timer tmr_Read;
        private System.Windows.Forms.ColorDialog colorDialog;
        private System.Windows.Forms.Timer tmr_Connect;
        private System.Windows.Forms.Label lab_status;
        private System.Windows.Forms.OpenFileDialog openFileDialog;
        private System.Windows.Forms.SaveFileDialog saveFileDialog;
        private System.Windows.Forms.Panel panel_home;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton toolStripBtn_Driver;
        private System.Windows.Forms.ToolStripButton toolStripBtn_Meter;
        private System.Windows.Forms.ToolStripButton toolStripBtn_Dongle;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton toolStripBtn_Load;
        private System.Windows.Forms.ToolStripButton toolStripBtn_Save;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton toolStripBtn_Read;
        private System.Windows.Forms.ToolStripButton toolStripBtn_Write;
        private System.Windows.Forms.ToolStripButton toolStripBtn_Stop;
        private System.Windows.Forms.ToolStrip toolStrip2;
        private System.Windows.Forms.ToolStripButton toolStripButton_TMR;
        private System.Windows.Forms.ToolStripButton toolStripButton_CLO;
        private System.Windows.Forms.ToolStripButton toolStripButton_OTP;
        private System.Windows.Forms.ToolStripButton toolStripButton_RCD;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Button bt_Chs;
        private System.Windows.Forms.Button bt_Eng;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.Label lab_TotalSetNum;
        private System.Windows.Forms.Timer tmr_Pmr_Read;
        private System.Windows.Forms.Timer tmr_usb_Read;
        private System.Windows.Forms.Timer tmr_usb_Write;

        public FrmMain()
        {           
            InitializeComponent();
        }

        public void InitSelDev()
        {
            ushort wBufLen = 0, wU3MaxPacketSize = 0;

            // m_bInit stays true for the whole open loop and the setup after it, so SendMessage and
            // ReceiveMessage neither use the handle nor start a second InitSelDev thread until it is
            // ready.
            m_bInit = true;

            // Retries with no pause until the open call returns a real handle. Because this runs
            // on a background thread, the form stays usable while no programmer is plugged in.
            while (m_hHID == (IntPtr)(-1))
            {
                m_hHID = CH9326DLL.CH9326OpenDevice(6790, 57360);
            }

            if (m_hHID != (IntPtr)(-1))
            {                
                CH9326DLL.CH9326GetBufferLen(m_hHID, ref wBufLen, ref wU3MaxPacketSize);
                // Sets both timeouts on the new handle, then starts the library's thread data that
                // ReceiveMessage reads through CH9326ReadThreadData and FrmMain_FormClosing stops
                // with CH9326StopThread.
                CH9326DLL.CH9326SetTimeOut(m_hHID, 3000, 3000);
                CH9326DLL.CH9326InitThreadData(m_hHID);
            }

            // Cleared only after all setup calls, so callers see the handle only once it is fully
            // set up.
            m_bInit = false;
        }

        /// <summary>
        /// Returns 1 once the buffer has been passed to CH9326WriteData. It returns 0 and shows the
        /// "programmer is not found" text if there is no handle, if setup is running, or if the
        /// device no longer answers an attribute query.
        /// </summary>
        public uint SendMessage(byte[] SendBuffer,uint SentLen)
        {
            IntPtr hEvent;
            UInt16 wVID = 0,wPID = 0,wversion = 0;

            if (m_bInit || m_hHID == (IntPtr)(-1))
            {
                label_NFC_STATUS.Text = str_Err3;
                // With no handle, or one still being set up, a reconnect is started in the
                // background, unless one is already running, and this send is dropped.
                if(!m_bInit)
                {
                    m_bInit = true;
                    (new Thread(new ThreadStart(InitSelDev)){IsBackground = true}).Start(); 
                }
                
                return 0;
            }

            // The attribute query serves as a liveness check. On failure the handle is closed and
            // reset to -1, so the next SendMessage goes into the branch above and starts a fresh
            // InitSelDev thread.
            if (0 == CH9326DLL.CH9326GetAttributes(m_hHID, ref wVID, ref wPID, ref wversion))
            {
                label_NFC_STATUS.Text = str_Err3;
                CH9326DLL.CH9326CloseDevice(m_hHID); 
                m_hHID = (IntPtr)(-1);
                return 0;
            }

            // A manual-reset event, created already signalled, is handed to the write call and
            // closed as soon as the call returns.
            hEvent = winapi.CreateEvent(IntPtr.Zero, true, true, "");

            CH9326DLL.CH9326WriteData(m_hHID, SendBuffer, SentLen, hEvent);
            winapi.CloseHandle(hEvent);            
             return 1;
        }

        /// <summary>
        /// pReadLen is overwritten with the buffer's full length before the read, so any value the
        /// caller passes in is ignored. On the not-ready path, neither pReadLen nor the buffer is
        /// touched.
        /// </summary>
        public void ReceiveMessage(byte[] ReadBuffer, ref uint pReadLen)
        {
            if (m_bInit || m_hHID == (IntPtr)(-1))
            {
                label_NFC_STATUS.Text = str_Err3;
                return;
            }
            
            pReadLen = Convert.ToUInt32(ReadBuffer.Length);            
            CH9326DLL.CH9326ReadThreadData(m_hHID, ReadBuffer, ref pReadLen);

        } 

        private void FrmMain_Load(object sender, EventArgs e)
        {
            frmHome = new FormHome();
            frmHome.TopLevel = false;

            frmOTP = new FormOTP();
            frmOTP.TopLevel = false;

            frmTmr = new FormTmrDim();
            frmTmr.TopLevel = false;

            // Empty the panel
            panel_home.Controls.Clear();

            // Add the pages
            panel_home.Controls.Add(frmHome);
            // Pages are added as child controls, each with TopLevel false, so they stay hidden
            // until something shows them; only frmHome is shown here.
            panel_home.Controls.Add(frmOTP);
            panel_home.Controls.Add(frmTmr);
            panel_home.Controls.Add(new FormCLO() { TopLevel = false });
            panel_home.Controls.Add(new MeterFormRecord() { TopLevel = false });

            // Borderless, each filling the panel
            foreach (Form frm in panel_home.Controls)
            {
                frm.FormBorderStyle = FormBorderStyle.None;
                frm.Dock = DockStyle.Fill;
            }

            // This runs after the loop has docked every page to Fill, so the OTP page ends up as a
            // strip along the bottom of the panel and the others fill the rest.
            frmOTP.Dock = DockStyle.Bottom;
            frmHome.Show();

            // Open the USB programmer
            System.Guid myGuid;
            myGuid = Guid.NewGuid();
            CH9326DLL.CH9326GetHidGuid(ref myGuid);

            (new Thread(new ThreadStart(InitSelDev)){IsBackground = true}).Start();
            tmr_Connect.Start();
                                    
        }

        /// <summary>
        /// FieldOff and Exit each have their own try, so a failure in the first still lets the
        /// second run, and neither can stop the USB handle from being closed.
        /// </summary>
        private void FrmMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            try { AirSet.FieldOff(); }catch{};
            try { AirSet.Exit(); }catch{};
            // == == USB HID == == 
            CH9326DLL.CH9326StopThread(m_hHID); 
            CH9326DLL.CH9326CloseDevice(m_hHID);            
        }    
        
        /// <summary>
        /// Sets the USB read status and starts tmr_usb_Read at 50 ms. Read, Write, Save and Load
        /// are disabled so no second operation can start; Stop stays enabled. The red text marks
        /// the operation that is running.
        /// </summary>
        private void bt_Read_NFC_Click(object sender, EventArgs e)
        {
            bStatus_USB_Read_In_Process = 1; 
           
            tmr_usb_Read.Interval = 50; 
            tmr_usb_Read.Start();

            toolStripBtn_Write.Enabled = false;
            toolStripBtn_Save.Enabled = false;
            toolStripBtn_Load.Enabled = false;           
            toolStripBtn_Read.Enabled = false;
          
            toolStripBtn_Read.ForeColor = Color.Red;            
                                
            Set_Ok_Flag(false);
        }

        private void bt_Write_NFC_Click(object sender, EventArgs e)
        {
            UInt16 iset_ctrl_w = 0;

            // Looks only at the direct child controls of the FormHome page for one named
            // "Iout_set" and takes its value as the set current. For example, a value of 350.7
            // becomes 351 after Convert.ToUInt16 rounds it.
            try
            {             
                foreach (Form frm in panel_home.Controls)
                {
                    if (frm is FormHome) 
                    {
                        foreach (Control c in frm.Controls)
                        {
                            if(c.Name == "Iout_set")
                            {
                                iset_ctrl_w = Convert.ToUInt16((c as NumericUpDown).Value);
                            }
                        }                      
                    }
                }
            }
            catch
            {
                // Covers a control that is not a NumericUpDown, where the cast gives null, and
                // values outside 0 to 65535. Both end up as 0.
                iset_ctrl_w = 0;
            }
            finally
            {
                // The finally block runs on both paths, so a value of 0 from any cause (control
                // not found, zero entered, failed conversion) shows the out-of-range text and does
                // not start the write.
                if (iset_ctrl_w > 0)
                {            
                    Set_Ok_Flag(false);

                    bStatus_USB_Write_In_Process = 1;               
                    tmr_usb_Write.Interval = 50; 
                    tmr_usb_Write.Start();
               
                    toolStripBtn_Read.Enabled = false;
                    toolStripBtn_Save.Enabled = false;
                    toolStripBtn_Load.Enabled = false;
                    toolStripBtn_Write.Enabled = false;
                   
                    toolStripBtn_Write.ForeColor = Color.Red;
                }
                else
                {
                    label_NFC_STATUS.Text = str_IsetOutRange;
                }
            }
        }

        /// <summary>
        /// Only the NFC read and write statuses are checked here; the USB status bytes set by Read
        /// and Write are left as they are.
        /// </summary>
        private void bt_Stop_NFC_Click(object sender, EventArgs e)
        {
          
            if (bStatus_NFC_Write_In_Process > 0)
            {
                bInform_NFC_Write_Stop = true;
            }

            if (bStatus_NFC_Read_In_Process > 0)
            {
                bInform_NFC_Read_Stop = true;
                // Along with the stop request, both read timers are switched to a 200 ms interval.
                tmr_Pmr_Read.Interval = 200; 
                tmr_Read.Interval = 200; 
            }
        }

        /// <summary>
        /// Shared click handler that tells the buttons apart by Name; only the OTP button has an
        /// action. It toggles the bottom OTP page, turning the button gray while the page is shown
        /// and back to the form's colour when it is hidden.
        /// </summary>
        private void bt_Sub_Func_Click(object sender, EventArgs e)
        {         

            ToolStripButton button = (ToolStripButton)sender;            

            if (button.Name == "toolStripButton_OTP")
            {
                if (frmOTP.Visible == true)
                {
                    button.BackColor = this.BackColor;
                    frmOTP.Visible = false;
                }
                else
                {
                    toolStripButton_OTP.BackColor = this.BackColor;
                    button.BackColor = Color.Gray;
                    frmOTP.Visible = true;
                }
               
            }
           
        }

    }
}
