// Stand-in for the CH9326 USB-HID library (a Windows DLL) and the device behind it: the AirSet
// programmer (VID 0x1A86, PID 0xE010) with one LED driver on it, simulated in memory. A request
// written with CH9326WriteData is answered at once; CH9326ReadThreadData hands the reply on.
using System;
using System.Text;

namespace WindowsFormsApplication_AirSet
{
    public static class CH9326DLL
    {
        /// <summary>
        /// The programmer behind the one device this library finds; tests may put a new one in.
        /// </summary>
        public static SimulatedProgrammer Programmer = new SimulatedProgrammer();

        private static readonly IntPtr hDevice = (IntPtr)1;

        public static void CH9326GetHidGuid(ref Guid HidGuid)
        {
            HidGuid = new Guid("4D1E55B2-F16F-11CF-88CB-001111000030");
        }

        public static IntPtr CH9326OpenDevice(ushort USB_VID, ushort USB_PID)
        {
            return (USB_VID == 0x1A86 && USB_PID == 0xE010) ? hDevice : (IntPtr)(-1);
        }

        public static bool CH9326GetBufferLen(IntPtr hDeviceHandle, ref ushort InputReportLen, ref ushort OutputReportLen)
        {
            InputReportLen = 32;
            OutputReportLen = 32;
            return hDeviceHandle == hDevice;
        }

        public static bool CH9326SetTimeOut(IntPtr hDeviceHandle, uint ReadTimeOut, uint SendTimeOut)
        {
            return hDeviceHandle == hDevice;
        }

        public static bool CH9326InitThreadData(IntPtr hDeviceHandle)
        {
            return hDeviceHandle == hDevice;
        }

        public static int CH9326GetAttributes(IntPtr hDeviceHandle, ref ushort pVID, ref ushort pPID, ref ushort pVer)
        {
            if (hDeviceHandle != hDevice)
            {
                return 0;
            }
            pVID = 0x1A86;
            pPID = 0xE010;
            pVer = 0x0100;
            return 1;
        }

        public static bool CH9326WriteData(IntPtr hDeviceHandle, byte[] SendBuffer, uint SendLen, IntPtr hEventObject)
        {
            if (hDeviceHandle != hDevice)
            {
                return false;
            }
            Programmer.Request(SendBuffer, SendLen);
            return true;
        }

        public static bool CH9326ReadThreadData(IntPtr hDeviceHandle, byte[] ReadBuffer, ref uint ReadLen)
        {
            if (hDeviceHandle != hDevice)
            {
                ReadLen = 0;
                return false;
            }
            Programmer.TakeReply(ReadBuffer, ref ReadLen);
            return true;
        }

        public static bool CH9326StopThread(IntPtr hDeviceHandle)
        {
            return hDeviceHandle == hDevice;
        }

        public static bool CH9326CloseDevice(IntPtr hDeviceHandle)
        {
            return hDeviceHandle == hDevice;
        }
    }

    /// <summary>
    /// The programmer and the LED driver on it. Requests are 55 LEN OP FF FF FF CODE [DATA] CHK
    /// (OP 0x05 reads, 0x02 writes; CHK is the CRC of bytes 1 to the end with CHK read as 0xFF);
    /// replies are 55 LEN ST FF FF FF CODE [PAYLOAD] CHK (ST 0x06 accepted, 0x15 refused; the CRC
    /// from byte 1 over the whole reply is 0). Written data has the layout of the read payload.
    /// </summary>
    public class SimulatedProgrammer
    {
        public byte Model = 3, Version = 1, Revision = 2;
        /// <summary>
        /// False takes the driver off the programmer: every driver code is then refused.
        /// </summary>
        public bool DriverAttached = true;
        public string ModelName = "LZ40W-1050mA-1-10V-IP67";
        public byte FirmwareMajor = 2, FirmwareMinor = 5;
        public ushort CurrentMin = 350, CurrentMax = 1050, Current = 700;
        /// <summary>
        /// 9 = 1-9V, 10 = 1-10V, 3 = PWM.
        /// </summary>
        public byte DimMode = 10;
        /// <summary>
        /// Hundredths of a volt.
        /// </summary>
        public ushort DimVolt = 70;
        /// <summary>
        /// NTC resistances in ohms (H not below U) and the derating in percent.
        /// </summary>
        public ushort NtcH = 8500, NtcU = 6000;
        public byte Derating = 50;

        private readonly object sync = new object();
        private readonly CheckSum.CRC crc = new CheckSum.CRC();
        private byte[] reply;

        public void Request(byte[] data, uint len)
        {
            lock (sync)
            {
                reply = Answer(data, (int)len);
            }
        }

        public void TakeReply(byte[] buffer, ref uint len)
        {
            lock (sync)
            {
                if (reply == null)
                {
                    len = 0;
                    return;
                }
                len = (uint)Math.Min(len, reply.Length);
                Array.Copy(reply, buffer, len);
                reply = null;
            }
        }

        private byte[] Answer(byte[] rq, int n)
        {
            if (n < 8 || n > rq.Length || rq[0] != 0x55 || rq[1] != n - 2)
            {
                return null;
            }
            byte[] check = new byte[n];
            Array.Copy(rq, check, n);
            check[n - 1] = 0xFF;
            if (crc.GetChecksum(check, 1, (uint)(n - 1)) != rq[n - 1])
            {
                return null;
            }

            byte op = rq[2], code = rq[6];
            byte[] data = new byte[n - 8];
            Array.Copy(rq, 7, data, 0, data.Length);

            if (code == 0x03 && op == 0x05)
            {
                return Reply(0x06, code, Model, Version, Revision);
            }
            if (DriverAttached && op == 0x05)
            {
                byte[] payload = Read(code);
                if (payload != null)
                {
                    return Reply(0x06, code, payload);
                }
            }
            if (DriverAttached && op == 0x02 && Write(code, data))
            {
                return Reply(0x06, code);
            }
            return Reply(0x15, code);
        }

        private byte[] Read(byte code)
        {
            switch (code)
            {
                case 0xE3:
                    return new byte[] { FirmwareMajor, FirmwareMinor };
                case 0xE9:
                    return Encoding.ASCII.GetBytes(ModelName.PadRight(23).Substring(0, 23));
                case 0xEC:
                    return new byte[] { (byte)CurrentMin, (byte)(CurrentMin >> 8), (byte)CurrentMax, (byte)(CurrentMax >> 8) };
                case 0xED:
                    return new byte[] { (byte)Current, (byte)(Current >> 8) };
                case 0xEA:
                    return new byte[] { DimMode };
                case 0xE5:
                    return new byte[] { (byte)DimVolt, (byte)(DimVolt >> 8) };
                case 0xF4:
                    return new byte[] { (byte)NtcH, (byte)(NtcH >> 8), (byte)NtcU, (byte)(NtcU >> 8), Derating };
            }
            return null;
        }

        private bool Write(byte code, byte[] d)
        {
            if (code == 0xED && d.Length >= 2)
            {
                ushort value = (ushort)(d[0] | d[1] << 8);
                if (value < CurrentMin || value > CurrentMax)
                {
                    return false;
                }
                Current = value;
                return true;
            }
            if (code == 0xEA && d.Length >= 1 && (d[0] == 9 || d[0] == 10 || d[0] == 3))
            {
                DimMode = d[0];
                return true;
            }
            if (code == 0xE5 && d.Length >= 2)
            {
                DimVolt = (ushort)(d[0] | d[1] << 8);
                return true;
            }
            if (code == 0xF4 && d.Length >= 5)
            {
                NtcH = (ushort)(d[0] | d[1] << 8);
                NtcU = (ushort)(d[2] | d[3] << 8);
                Derating = d[4];
                return true;
            }
            return false;
        }

        private byte[] Reply(byte status, byte code, params byte[] payload)
        {
            byte[] r = new byte[8 + payload.Length];
            r[0] = 0x55;
            r[1] = (byte)(r.Length - 2);
            r[2] = status;
            r[3] = r[4] = r[5] = 0xFF;
            r[6] = code;
            payload.CopyTo(r, 7);
            r[r.Length - 1] = crc.GetChecksum(r, 1, (uint)(r.Length - 2));
            return r;
        }
    }
}
