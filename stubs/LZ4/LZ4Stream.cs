// Replacement for lz4net's LZ4Stream (not served): the same constructor and modes, handing on to
// K4os.Compression.LZ4.Streams. Closing it closes the inner stream, as lz4net's does.
using System;
using System.IO;
using K4os.Compression.LZ4;
using K4os.Compression.LZ4.Streams;

namespace LZ4
{
    public enum LZ4StreamMode
    {
        Compress,
        Decompress,
    }

    public class LZ4Stream : Stream
    {
        readonly Stream inner;

        public LZ4Stream(Stream innerStream, LZ4StreamMode compressionMode, bool highCompression = false, int blockSize = 1024 * 1024)
        {
            if (compressionMode == LZ4StreamMode.Compress)
            {
                LZ4EncoderSettings settings = new LZ4EncoderSettings
                {
                    BlockSize = blockSize,
                    CompressionLevel = highCompression ? LZ4Level.L09_HC : LZ4Level.L00_FAST,
                };
                inner = K4os.Compression.LZ4.Streams.LZ4Stream.Encode(innerStream, settings, false);
            }
            else
            {
                inner = K4os.Compression.LZ4.Streams.LZ4Stream.Decode(innerStream, 0, false);
            }
        }

        public override bool CanRead { get { return inner.CanRead; } }
        public override bool CanSeek { get { return false; } }
        public override bool CanWrite { get { return inner.CanWrite; } }
        public override long Length { get { throw new NotSupportedException(); } }
        public override long Position { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }

        public override int Read(byte[] buffer, int offset, int count) { return inner.Read(buffer, offset, count); }
        public override void Write(byte[] buffer, int offset, int count) { inner.Write(buffer, offset, count); }
        public override void Flush() { inner.Flush(); }
        public override long Seek(long offset, SeekOrigin origin) { throw new NotSupportedException(); }
        public override void SetLength(long value) { throw new NotSupportedException(); }

        protected override void Dispose(bool disposing)
        {
            if (disposing) inner.Dispose();
            base.Dispose(disposing);
        }
    }
}
