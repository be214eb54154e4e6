// Replacement for lz4net's LZ4Stream (not served): the same constructor and modes, handing on to
// K4os.Compression.LZ4.Streams. As with lz4net, Flush puts everything written so far on the inner
// stream (here as a finished LZ4 frame; the next Write starts another, and reading goes on across
// frames), and closing it closes the inner stream.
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
        readonly Stream innerStream;
        readonly LZ4StreamMode mode;
        readonly LZ4EncoderSettings settings;
        Stream frame;

        public LZ4Stream(Stream innerStream, LZ4StreamMode compressionMode, bool highCompression = false, int blockSize = 1024 * 1024)
        {
            this.innerStream = innerStream;
            mode = compressionMode;
            settings = new LZ4EncoderSettings
            {
                BlockSize = blockSize,
                CompressionLevel = highCompression ? LZ4Level.L09_HC : LZ4Level.L00_FAST,
            };
        }

        public override bool CanRead { get { return mode == LZ4StreamMode.Decompress; } }
        public override bool CanSeek { get { return false; } }
        public override bool CanWrite { get { return mode == LZ4StreamMode.Compress; } }
        public override long Length { get { throw new NotSupportedException(); } }
        public override long Position { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }

        public override int Read(byte[] buffer, int offset, int count)
        {
            if (!CanRead) throw new NotSupportedException();
            while (true)
            {
                if (frame == null)
                {
                    if (innerStream.CanSeek && innerStream.Position >= innerStream.Length) return 0;
                    frame = K4os.Compression.LZ4.Streams.LZ4Stream.Decode(innerStream, 0, true);
                }
                int read = frame.Read(buffer, offset, count);
                if (read > 0 || count == 0) return read;
                frame.Dispose();
                frame = null;
                if (!innerStream.CanSeek) return 0;
            }
        }

        public override void Write(byte[] buffer, int offset, int count)
        {
            if (!CanWrite) throw new NotSupportedException();
            if (frame == null) frame = K4os.Compression.LZ4.Streams.LZ4Stream.Encode(innerStream, settings, true);
            frame.Write(buffer, offset, count);
        }

        public override void Flush()
        {
            if (mode == LZ4StreamMode.Compress && frame != null)
            {
                frame.Dispose();
                frame = null;
            }
            innerStream.Flush();
        }

        public override long Seek(long offset, SeekOrigin origin) { throw new NotSupportedException(); }
        public override void SetLength(long value) { throw new NotSupportedException(); }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                frame?.Dispose();
                frame = null;
                innerStream.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
