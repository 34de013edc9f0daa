using System;
using System.Drawing;
using System.Runtime.InteropServices.ComTypes;

namespace UCClientUI
{
    /// <summary>
    /// A read-only IStream over an image: only Read and Stat do anything, all other members are
    /// no-ops.
    /// </summary>
    class PhotoStream : IStream
    {
        private Image m_Image;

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
            // Each Read re-encodes the whole image and copies all of it from offset zero, whatever
            // cb asks for, so pv must be at least the full encoded size.
            ImageConverter converter = new ImageConverter();
            byte[] imageByte = (byte[])converter.ConvertTo(m_Image, typeof(byte[]));
            Array.Copy(imageByte, pv, imageByte.Length);
            // Reports the full byte count as read, so a caller reading in a loop gets the same
            // bytes again each time.
            System.Runtime.InteropServices.Marshal.WriteInt32(pcbRead, imageByte.Length);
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

        public void Stat(out System.Runtime.InteropServices.ComTypes.STATSTG pstatstg, int grfStatFlag)
        {
            // Returns an empty STATSTG, so the reported size is zero.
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
