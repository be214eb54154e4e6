namespace CG
{
    /// <summary>
    /// CRC-32 (the zip polynomial 0xEDB88320, reflected, starting and ending with all bits set).
    /// Update may be called several times; GetDigest gives the checksum of all the bytes so far.
    /// </summary>
    public class CRC
    {
        private static readonly uint[] table = MakeTable();
        private uint value = 0xFFFFFFFF;

        private static uint[] MakeTable()
        {
            uint[] t = new uint[256];
            for (uint i = 0; i < 256; i++)
            {
                uint c = i;
                for (int k = 0; k < 8; k++)
                {
                    c = (c & 1) != 0 ? 0xEDB88320 ^ (c >> 1) : c >> 1;
                }
                t[i] = c;
            }
            return t;
        }

        public void Update(byte[] data, int offset, uint size)
        {
            for (uint i = 0; i < size; i++)
            {
                value = table[(value ^ data[offset + i]) & 0xFF] ^ (value >> 8);
            }
        }

        public uint GetDigest()
        {
            return value ^ 0xFFFFFFFF;
        }
    }
}
