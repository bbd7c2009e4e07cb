/*
 * Holds the fixed 288-byte header that comes before sound data and converts it to and from bytes.
 * GetHeader writes the "MP3" tag, version, size, name and block fields at offsets 0, 16, 20, 24,
 * 280 and 284, and SetHeader reads them back from the same offsets. Both must change together with
 * DBDataConverter.MP3HeaderSize.
 */
using System;
using System.Text;

namespace ConfigurationSoft
{
    public class Mp3FileHeader
    {
        private byte[] tag;
        private uint ver;
        public uint size { get; set; }
        public byte[] name { get; set; }
        public uint block_no;
        public uint block_size;

        public Mp3FileHeader()
        {
            // Every new header carries this version value; besides this constructor, only
            // SetHeader replaces it.
            ver = 0xFFFFFFF1;
        }
        /// <summary>
        /// 获取语音文件HEADER
        /// </summary>
        public byte[] GetHeader()
        {
            // Unwritten bytes stay zero, so the tag is "MP3" followed by 13 zero bytes and a short
            // name is zero-padded to 256 bytes. BitConverter writes the integers in the machine's
            // byte order. name must be set and at most 256 bytes long, or Array.Copy throws.
            byte[] headerAry = new byte[DBDataConverter.MP3HeaderSize];
            tag = Encoding.Default.GetBytes("MP3");
            Array.Copy(tag, 0, headerAry, 0, tag.Length);
            Array.Copy(BitConverter.GetBytes(ver), 0, headerAry, 16, 4);
            Array.Copy(BitConverter.GetBytes(size), 0, headerAry, 20, 4);
            Array.Copy(name, 0, headerAry, 24, name.Length);
            Array.Copy(BitConverter.GetBytes(block_no), 0, headerAry, 280, 4);
            Array.Copy(BitConverter.GetBytes(block_size), 0, headerAry, 284, 4);
            return headerAry;
        }
        /// <summary>
        /// 设置语音文件HEADER
        /// </summary>
        /// <param name="headerInfo">语音文件HEADER数组</param>
        /// <returns>成功：true 失败：false</returns>
        public Boolean SetHeader(byte[] headerInfo)
        {
            // headerInfo must hold at least 288 bytes. A shorter or null array throws inside and
            // is reported as false; tag and name may already be replaced by then, while ver, size
            // and the block fields keep their old values.
            Boolean success = true;
            try
            {
                tag = new byte[16];
                byte[] verBytes = new byte[4];
                byte[] sizeBytes = new byte[4];
                name = new byte[256];

                byte[] blockNoBytes = new byte[4];
                byte[] blockSizeBytes = new byte[4];
                Array.Copy(headerInfo, 0, tag, 0, 16);
                Array.Copy(headerInfo, 16, verBytes, 0, 4);
                Array.Copy(headerInfo, 20, sizeBytes, 0, 4);
                // name always comes back as the full 256 bytes, including its zero padding, so a
                // later GetHeader writes it back unchanged.
                Array.Copy(headerInfo, 24, name, 0, name.Length);
                Array.Copy(headerInfo, 280, blockNoBytes, 0, 4);
                Array.Copy(headerInfo, 284, blockSizeBytes, 0, 4);
                ver = BitConverter.ToUInt32(verBytes, 0);
                size = BitConverter.ToUInt32(sizeBytes, 0);
                block_no = BitConverter.ToUInt32(blockNoBytes, 0);
                block_size = BitConverter.ToUInt32(blockSizeBytes, 0);
            }
            catch
            {
                success = false;
            }
            return success;
        }

    }
}
