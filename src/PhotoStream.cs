/*
 * Presents an Image as a read-only COM IStream. Read re-encodes the image to bytes on each call
 * and hands out successive slices, tracking the offset in m_Position. Every other stream member
 * does nothing or returns empty results, so the stream cannot be rewound, written, cloned or
 * sized.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices.ComTypes;

namespace UCClientUI
{
    class PhotoStream : IStream
    {
        private Image m_Image;
        /// <summary>
        /// Advanced only by Read. Seek does nothing, so once the end is reached every later Read
        /// copies zero bytes.
        /// </summary>
        private int m_Position;

        public PhotoStream(Image _Image)
        {
            this.m_Image = _Image;
        }

        public void Clone(out IStream ppstm)
        {
            ppstm = null;
        }

        public void Commit(int grfCommitFlags)
        {
            return;
        }

        public void CopyTo(IStream pstm, long cb, IntPtr pcbRead, IntPtr pcbWritten)
        {
            return;
        }

        public void LockRegion(long libOffset, long cb, int dwLockType)
        {
            return;
        }

        public void Read(byte[] pv, int cb, IntPtr pcbRead)
        {
            // Each Read re-encodes the whole image and copies at most cb bytes from the current
            // position onward.
            ImageConverter converter = new ImageConverter();
            byte[] imageByte = (byte[])converter.ConvertTo(m_Image, typeof(byte[]));
            // Clamps to what remains and to zero. If the image encodes to 1000 bytes and cb is
            // 4096, the first call copies 1000 and the next copies 0.
            int count = Math.Max(0, Math.Min(cb, imageByte.Length - m_Position));
            Array.Copy(imageByte, m_Position, pv, 0, count);
            m_Position += count;
            // Reports the bytes copied by this call, so a caller reading in a loop reaches the end.
            System.Runtime.InteropServices.Marshal.WriteInt32(pcbRead, count);
            return;
        }

        public void Revert()
        {
            return;
        }

        public void Seek(long dlibMove, int dwOrigin, IntPtr plibNewPosition)
        {
            return;
        }

        public void SetSize(long libNewSize)
        {
            return;
        }

        /// <summary>
        /// Reports an all-default STATSTG, so callers get no size or name from it.
        /// </summary>
        public void Stat(out System.Runtime.InteropServices.ComTypes.STATSTG pstatstg, int grfStatFlag)
        {
            pstatstg = new System.Runtime.InteropServices.ComTypes.STATSTG();
            return;
        }

        public void UnlockRegion(long libOffset, long cb, int dwLockType)
        {
            return;
        }

        public void Write(byte[] pv, int cb, IntPtr pcbWritten)
        {
            return;
        }
    }
}
