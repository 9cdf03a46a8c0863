/*
 * Helper methods for the main form convert between the decimal values shown in the UI and the raw
 * 16-bit values used by the device, share the help dialog, and update home-panel indicators. Set_
 * methods clamp user input to a ceiling and scale it, and Get_ methods reverse the scaling for
 * display. Read helpers pull bytes and words from the shared AirSet.g_aryAnswer buffer, so they
 * are only meaningful once that buffer holds a reply.
 */
using System;
using System.Windows.Forms;

using NFC_FUNC;
namespace WindowsFormsApplication_AirSet
{
    public partial class FrmMain : Form
    {
        private void bt_Help_Click(object sender, EventArgs e)
        {
            // The dialog is modal, so the main form waits until help is closed.
            FormHelp help = new FormHelp() { StartPosition = FormStartPosition.CenterParent };
            help.ShowDialog();
        }
        /// <summary>
        /// Maps a 0–100 level onto 0–1024, e.g. 50 gives 50*1024/100 = 512; values above 100 become
        /// 100.
        /// </summary>
        ushort Set_Tmr_Lev(decimal dim_val)
        {
            UInt16 uDutyValue = 100;
            double tmp = 1024;
            try
            {
                // Convert.ToUInt16 rounds the decimal and throws on negative or oversized input,
                // which falls back to 100.
                uDutyValue = System.Convert.ToUInt16(dim_val);
            }
            catch
            {
                uDutyValue = 100;
            }
            finally
            {

                if (uDutyValue > 100)
                    uDutyValue = 100;
                tmp = uDutyValue;
                tmp *= 1024;
                tmp /= 100;
            }
            return (ushort)tmp;
        }
        /// <summary>
        /// Caps the value at 60; a larger input such as 90 returns 60.
        /// </summary>
        double Set_Tmr_Sec(decimal sec)
        {
            double tmr_sec = 60;
            try
            {
                tmr_sec = System.Convert.ToDouble(sec);
            }
            catch
            {
                tmr_sec = 60;
            }
            finally
            {
                if (tmr_sec > 60)
                    tmr_sec = 60;
            }
            return tmr_sec;
        }
        /// <summary>
        /// Same pattern as Set_Tmr_Sec with a ceiling of 8.
        /// </summary>
        double Set_Tmr_Hrs(decimal hrs)
        {
            double tmr_hrs = 8;
            try
            {
                tmr_hrs = System.Convert.ToDouble(hrs);
            }
            catch
            {
                tmr_hrs = 8;
            }
            finally
            {
                if (tmr_hrs > 8)
                    tmr_hrs = 8;
            }
            return tmr_hrs;
        }
        /// <summary>
        /// Unlike Set_Tmr_Lev, the fraction is kept before scaling, so 12.5 gives 128.
        /// </summary>
        ushort Set_CLO_Lev(decimal dim_val)
        {
            double uDutyValue = 100;
            double tmp = 1024;
            try
            {
                uDutyValue = System.Convert.ToDouble(dim_val);
            }
            catch
            {
                uDutyValue = 100;
            }
            finally
            {

                if (uDutyValue > 100)
                    uDutyValue = 100;
                tmp = uDutyValue;
                tmp *= 1024;
                tmp /= 100;
            }
            return (ushort)tmp;
        }
        ushort Set_CLO_Tim(decimal time)
        {
            UInt16 uTimeValue = 50;
            try
            {
                uTimeValue = System.Convert.ToUInt16(time);
            }
            catch
            {
                // This value is then clamped to 50 below, so a failed conversion yields 50000.
                uTimeValue = 0xffff;
            }
            finally
            {

                if (uTimeValue > 50)
                    uTimeValue = 50;
                // The result is capped at 50 first, so at most 50000, which still fits in a
                // ushort.
                uTimeValue *= 1000;


            }
            return uTimeValue;

        }
        decimal Get_Tmr_Lev(ushort DimLev)
        {
            // Inverse of Set_Tmr_Lev: 512 gives 50.
            double tt = (double)DimLev * 100 / 1024;
            DimLev = (ushort)Math.Round(tt);
            if ((tt - DimLev) > 0.6)
                DimLev++;
            return DimLev;
        }
        decimal Get_Tmr_Tim(ushort DimTim)
        {
            // Divides by 3600, e.g. 7200 gives 2.
            return (decimal)(DimTim / 3600d);
        }
        decimal Get_CLO_Lev(ushort DimLev)
        {
            double tt = DimLev;
            tt *= 100;
            tt /= 1024;
            // The fraction rounds the level to half steps: 515 gives 50.29, shown as 50.5; 520
            // gives 50.78, shown as 51; whole or exact .5 values stay unchanged.
            double tt2 = (tt - Math.Truncate(tt));
            if (tt2 > 0.5)
                tt = Math.Truncate(tt) + 1;
            else if ((tt2 != 0.5) && (tt2 != 0))
                tt = Math.Truncate(tt) + 0.5;
            return (decimal)tt;
        }
        decimal Get_CLO_Tim(ushort DimTim)
        {
            // Reverses the *1000 in Set_CLO_Tim, e.g. 50000 gives 50.
            return (decimal)(DimTim / 1000d);
        }
        ushort Set_OTP_Res_Val(ushort res)
        {
            int res1 = 10 + res;
            // Scales the ratio res1/(res1+2000) to 1024, e.g. res 1990 gives res1 2000 and 512.
            return (ushort)(1024.0 * res1 / (res1 + 2000));
        }
        ushort ReadWordFromBuffer(byte index)
        {
            // Big-endian: the byte at index is the high byte and the next byte is the low byte.
            return (ushort)((AirSet.g_aryAnswer[index++] << 8) + AirSet.g_aryAnswer[index++]);
        }

        byte ReadByteFromBuffer(byte index)
        {
            return AirSet.g_aryAnswer[index];
        }
        void Set_Ok_Flag(bool b)
        {
            // Looks for FormHome instances hosted in panel_home, then toggles any child control
            // named Flag_OK.
            foreach (System.Windows.Forms.Form child in panel_home.Controls)
            {
                if (child is FormHome)
                {
                    foreach (System.Windows.Forms.Control ctrl in child.Controls)
                    {
                        if (ctrl.Name == "Flag_OK")
                            ctrl.Visible = b;
                    }

                }
            }
        }

        void update_write_Cycle(bool visible, string txt)

        {


            // Only the label text changes here.
            lab_TotalSetNum.Text = txt;
        }
    }
}
