namespace dortavio
{
    /// <summary>
    /// The standard CRC-32 (reflected, polynomial 0xEDB88320, initial and final value
    /// 0xFFFFFFFF), as the device checks a firmware image.
    /// </summary>
    public class ClassCRC32
    {
        private readonly uint[] table = new uint[256];

        public ClassCRC32()
        {
            for (uint n = 0; n < 256; n++)
            {
                uint c = n;
                for (int k = 0; k < 8; k++)
                {
                    c = ((c & 1) != 0) ? (0xEDB88320 ^ (c >> 1)) : (c >> 1);
                }
                table[n] = c;
            }
        }

        /// <summary>
        /// The checksum of the first length bytes of data.
        /// </summary>
        public uint block_checksum(byte[] data, uint length)
        {
            uint crc = 0xFFFFFFFF;
            for (uint i = 0; i < length; i++)
            {
                crc = table[(crc ^ data[i]) & 0xFF] ^ (crc >> 8);
            }
            return ~crc;
        }
    }
}
