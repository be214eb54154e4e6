// Replacement for zlib.net's ZOutputStream (not served), handing on to DotNetZip's Ionic.Zlib.
// Without a level, the bytes written to it are inflated into the output stream; with a level, they
// are deflated into it. Close finishes the data as far as it can (a failure there, from damaged
// input or an output already closed, is dropped) and closes the output stream.
using System;
using System.IO;
using Ionic.Zlib;

namespace ComponentAce.Compression.Libs.zlib
{
    public class ZOutputStream : Stream
    {
        readonly Stream output;
        readonly ZlibStream z;
        long written;

        public ZOutputStream(Stream out_Renamed)
        {
            output = out_Renamed;
            z = new ZlibStream(out_Renamed, CompressionMode.Decompress, true);
        }

        public ZOutputStream(Stream out_Renamed, int level)
        {
            output = out_Renamed;
            z = new ZlibStream(out_Renamed, CompressionMode.Compress, (CompressionLevel)level, true);
        }

        public override bool CanRead { get { return false; } }
        public override bool CanSeek { get { return false; } }
        public override bool CanWrite { get { return true; } }

        /// <summary>The count of bytes written to this stream so far; it has no other length.</summary>
        public override long Length { get { return written; } }
        public override long Position { get { return written; } set { } }

        public override void SetLength(long value) { }

        public override void Write(byte[] buffer, int offset, int count)
        {
            z.Write(buffer, offset, count);
            written += count;
        }

        public override void Flush() { z.Flush(); }

        public override int Read(byte[] buffer, int offset, int count) { throw new NotSupportedException(); }
        public override long Seek(long offset, SeekOrigin origin) { throw new NotSupportedException(); }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try { z.Dispose(); }
                catch (Exception) { }
                output.Close();
            }
            base.Dispose(disposing);
        }
    }
}
