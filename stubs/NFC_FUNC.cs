// Stand-in for the NFC reader library (NFC_FUNC), a Windows DLL with its reader device: a reader
// that is not attached. USBHandlecheck and Select answer a positive value, no block can be read,
// and writes, connect, field off and exit do nothing.
namespace NFC_FUNC
{
    public class NFC
    {
        /// <summary>
        /// The answer of the last block read, 32 bytes.
        /// </summary>
        public byte[] g_aryAnswer = new byte[32];

        public int USBHandlecheck()
        {
            return 1;
        }

        public int Select()
        {
            return 1;
        }

        public bool ReadBlock(int address)
        {
            return false;
        }

        public void USBconnect()
        {
        }

        public void WriteBlock(int address, byte[] data)
        {
        }

        public void WriteWord(int address, byte[] data)
        {
        }

        public void FieldOff()
        {
        }

        public void Exit()
        {
        }
    }
}
