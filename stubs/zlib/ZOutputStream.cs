// Stand-in for ComponentAce's zlib port (ZOutputStream), which NuGet does not serve here.
// It takes the zlib stream written to it, inflates it with System.IO.Compression's
// DeflateStream and writes the result into the target stream.
using System;
using System.IO;
using System.IO.Compression;

namespace zlib
{
    public class ZOutputStream : Stream
    {
        private readonly Stream _target;
        private readonly MemoryStream _input = new MemoryStream();
        private bool _finished;

        public ZOutputStream(Stream target)
        {
            _target = target;
        }

        public override void Write(byte[] buffer, int offset, int count)
        {
            if (_finished)
                throw new InvalidOperationException("The zlib stream has already been inflated.");
            _input.Write(buffer, offset, count);
        }

        /// <summary>Inflates what was written (a whole zlib stream) into the target.</summary>
        public override void Flush()
        {
            if (_finished || _input.Length == 0)
                return;
            _finished = true;
            // Skip the 2-byte zlib header; the Adler-32 trailer after the deflate data is not read.
            _input.Position = 2;
            using (DeflateStream inflater = new DeflateStream(_input, CompressionMode.Decompress, true))
            {
                inflater.CopyTo(_target);
            }
            _target.Flush();
        }

        public override void Close()
        {
            Flush();
            _target.Close();
            base.Close();
        }

        public override bool CanRead { get { return false; } }
        public override bool CanSeek { get { return false; } }
        public override bool CanWrite { get { return true; } }
        public override long Length { get { throw new NotSupportedException(); } }
        public override long Position { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
        public override int Read(byte[] buffer, int offset, int count) { throw new NotSupportedException(); }
        public override long Seek(long offset, SeekOrigin origin) { throw new NotSupportedException(); }
        public override void SetLength(long value) { throw new NotSupportedException(); }
    }
}
