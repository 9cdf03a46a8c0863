using System;

namespace CheckSum
{
    /// <summary>
    /// CRC-8 of the programmer's packets and the meter's records: polynomial 0x07, initial value
    /// 0, no reflection, no final XOR. A block that ends with the CRC of the bytes before it gives
    /// 0 over the whole block.
    /// </summary>
    public class CRC
    {
        /// <summary>
        /// Function : CRC-8 over length bytes of data from offset
        /// Parameter: data, offset, length
        /// Return   : the CRC
        /// </summary>
        public byte GetChecksum(byte[] data, int offset, uint length)
        {
            byte crc = 0;
            for (uint i = 0; i < length; i++)
            {
                crc ^= data[offset + i];
                for (int bit = 0; bit < 8; bit++)
                {
                    crc = (byte)((crc & 0x80) != 0 ? (crc << 1) ^ 0x07 : crc << 1);
                }
            }
            return crc;
        }
    }
}
