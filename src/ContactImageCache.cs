/*
 * Keeps one shared, process-wide cache of contact photos. Each entry is keyed by device id,
 * contact id and pixel size, and the entry list is saved as XML under the local application data
 * folder. The callback overload of GetImage returns a copy of an entry's saved PNG if one exists,
 * and queues the entry when it has no file or the file is over an hour old. Refresh starts a
 * background thread that empties that queue: it fetches each photo from UCClientUi.gDevice,
 * resizes it, saves it, passes it to the entry's callback and then writes the list back to disk.
 * Callers and the thread share the queue and only touch it under a lock on the queue itself. The
 * other GetImage overloads skip the cache and ask the device directly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Drawing.Imaging;
using System.Threading;
using System.Xml.Serialization;
using UCClient.Interfaces;

namespace UCClientUI
{
    public class ContactImageCache
    {
        private static volatile ContactImageCache instance;
        private static object syncRoot = new Object();
        private Thread DownloadThread = null;

        /// <summary>
        /// Every entry ever requested, written out whole by SaveDB. LoadDB replaces this list
        /// object outright, and the shown code never removes an entry.
        /// </summary>
        public List<CacheRef> lCacheRef = new List<CacheRef>();
        /// <summary>
        /// Entries waiting for the downloader: GetImage adds them and Downloader removes them.
        /// </summary>
        private Queue<CacheRef> lRefreshList = new Queue<CacheRef>();

        /// <summary>
        /// Double-checked locking: the outer null test avoids locking on every read, and the inner
        /// test stops two threads that both saw null from each constructing an instance and loading
        /// the database twice.
        /// </summary>
        public static ContactImageCache Instance
        {
            get
            {
                if (instance == null)
                {
                    lock (syncRoot)
                    {
                        if (instance == null)
                            instance = new ContactImageCache();
                    }
                }

                return instance;
            }
        }

        /// <summary>
        /// Rebuilds the path on every read and creates the folder first, so SaveDB's StreamWriter
        /// has a directory to write into; a failed create is ignored and shows up later as a file
        /// error. The result is &lt;LocalAppData&gt;\Connect\ContactImageCache\db.
        /// </summary>
        private string DBFile
        {
            get
            {
                string DbPath = String.Format("{0}\\Connect\\ContactImageCache", Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData));
                try
                {
                    System.IO.Directory.CreateDirectory(DbPath);
                }
                catch (Exception)
                {
                }

                return DbPath + "\\db";
            }
        }
        /// <summary>
        /// Loading here lets cached file paths survive restarts; the finalizer below writes the
        /// list back when the instance is collected.
        /// </summary>
        private ContactImageCache()
        {
            LoadDB();
        }
        ~ContactImageCache()
        {
            this.SaveDB();
        }

        /// <summary>
        /// Reads only if the file exists. On any error the error is reported and the empty list
        /// from the field initializer stays in place. Callbacks come back null because they are not
        /// serialized.
        /// </summary>
        private void LoadDB()
        {
            try
            {
                if (System.IO.File.Exists(this.DBFile))
                {
                    System.IO.TextReader sr = new System.IO.StreamReader(this.DBFile);
                    XmlSerializer serializer = new XmlSerializer(this.lCacheRef.GetType());
                    this.lCacheRef = (List<CacheRef>)serializer.Deserialize(sr);
                    sr.Close();
                }
            }
            catch (Exception ex)
            {
                Common.DealError(ex.Message + "  @  ContactImageCache Load cache db");
            }
        }

        /// <summary>
        /// Overwrites the whole file with the current list; errors are reported, not thrown.
        /// </summary>
        private void SaveDB()
        {
            try
            {
                System.IO.TextWriter sr = new System.IO.StreamWriter(this.DBFile);
                XmlSerializer serializer = new XmlSerializer(this.lCacheRef.GetType());
                serializer.Serialize(sr, this.lCacheRef);
                sr.Close();
            }
            catch (Exception ex)
            {
                Common.DealError(ex.Message + "  @  ContactImageCache Save cache db");
            }
        }

        /// <summary>
        /// With needToFill false, the smaller ratio is used so the whole image fits. With true, the
        /// larger ratio is used so the image covers the box, and negative offsets centre the
        /// overflow. Example: a 64x128 source into 32x32 with fill gives scales 0.5 and 0.25, so
        /// the scale is 0.5 and destY is (32-128*0.5)/2 = -16. The scaled image is 32x64, the
        /// bitmap is 32x(64-32) = 32x32, and the middle 32 rows are kept.
        /// </summary>
        public static Image FixedSize(Image image, int Width, int Height, bool needToFill)
        {
            #region calculation
            int sourceWidth = image.Width;
            int sourceHeight = image.Height;
            int sourceX = 0;
            int sourceY = 0;
            double destX = 0;
            double destY = 0;

            double nScale = 0;
            double nScaleW = 0;
            double nScaleH = 0;

            nScaleW = ((double)Width / (double)sourceWidth);
            nScaleH = ((double)Height / (double)sourceHeight);
            if (!needToFill)
            {
                nScale = Math.Min(nScaleH, nScaleW);
            }
            else
            {
                nScale = Math.Max(nScaleH, nScaleW);
                destY = (Height - sourceHeight * nScale) / 2;
                destX = (Width - sourceWidth * nScale) / 2;
            }

            // The scale is capped so images are never enlarged. Without fill the output is only as
            // big as the scaled image: 64x128 into 32x32 gives a 16x32 bitmap.
            if (nScale > 1)
                nScale = 1;


            int destWidth = (int)Math.Round(sourceWidth * nScale);
            int destHeight = (int)Math.Round(sourceHeight * nScale);
            #endregion
            System.Drawing.Bitmap bmPhoto = null;
            try
            {
                // If the bitmap can't be created (for example with a zero or negative size), the
                // caller gets back the very image it passed in.
                bmPhoto = new System.Drawing.Bitmap(destWidth + (int)Math.Round(2 * destX), destHeight + (int)Math.Round(2 * destY));
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
                return image;
            }
            using (Graphics grPhoto = Graphics.FromImage(bmPhoto))
            {
                grPhoto.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                grPhoto.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
                grPhoto.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;

                Rectangle to = new System.Drawing.Rectangle((int)Math.Round(destX), (int)Math.Round(destY), destWidth, destHeight);
                Rectangle from = new System.Drawing.Rectangle(sourceX, sourceY, sourceWidth, sourceHeight);
                grPhoto.DrawImage(image, to, from, System.Drawing.GraphicsUnit.Pixel);

                return bmPhoto;
            }

        }

        /// <summary>
        /// Centre-crops to at most 32x32 and then stretches to the requested size, so a 48x48
        /// request is an upscaled 32x32 picture.
        /// </summary>
        private Bitmap CropImage(Image Source, Size Size)
        {
            Image img = FixedSize(Source, 32, 32, true);
            Bitmap ret = new Bitmap(img, Size);
            return ret;
        }
        #region Downloader
        /// <summary>
        /// Takes one entry at a time under the lock and releases it before fetching and saving, so
        /// GetImage can keep queueing. The loop ends as soon as the queue is empty, and the list is
        /// saved once at the end.
        /// </summary>
        private void Downloader()
        {
            System.Drawing.Bitmap bmp = null;
            Console.WriteLine("Contact Download thread started");
            while (true)
            {
                CacheRef cRef;
                lock (this.lRefreshList)
                {
                    if (this.lRefreshList.Count == 0)
                        break;
                    cRef = this.lRefreshList.Dequeue();
                }
                try
                {
                    
                    // Fetches by the "DeviceId:ContactGuid" key, not by the bare contact id.
                    using (Image img = UCClientUi.gDevice.GetPicture("Photo", cRef.Guid))
                    {
                        if (img != null)
                        {
                            bmp = CropImage(img, cRef.ImageSize);
                            string path = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);

                            string Directory = String.Format("{0}\\Connect\\ContactImageCache\\{1}", path, cRef.DeviceId);
                            // A fresh random name on every download means the entry's FileLocation
                            // changes, and the new write never lands on the file GetImage may be
                            // reading.
                            string FileName = Guid.NewGuid().ToString() + ".png";
                            if (!System.IO.Directory.Exists(Directory))
                            {
                                System.IO.Directory.CreateDirectory(Directory);
                            }

                            string FileLocation = String.Format("{0}\\{1}", Directory, FileName);
                            cRef.FileLocation = FileLocation;
                            bmp.Save(FileLocation, ImageFormat.Png);
                            // The callback runs on the downloader thread, gets the contact id
                            // without the device prefix, and receives the bitmap, which the cache
                            // does not dispose.
                            if (cRef.UpdatedImageCallback != null)
                            {
                                cRef.UpdatedImageCallback(cRef.ContactGuid, bmp);

                                Console.WriteLine(cRef.FileLocation + " downloaded");
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    Common.DealError(ex.Message + "  @  ContactImageCache.DownloadImages");
                }
            }
            Console.WriteLine("Contact Download thread ended");
            this.SaveDB();
        }
        /// <summary>
        /// Starts a thread only when none is running; a running thread also picks up entries queued
        /// while it drains. Queued entries are not fetched until this is called, since GetImage
        /// never calls it.
        /// </summary>
        public void Refresh()
        {
            if (DownloadThread == null || !DownloadThread.IsAlive)
            {
                DownloadThread = null;
                ThreadStart ts = new ThreadStart(Downloader);
                DownloadThread = new Thread(ts);
                DownloadThread.Start();
            }
        }
        #endregion
        /// <summary>
        /// Asks for "Photo.48" only for exactly 48x48 and for "Photo.32" otherwise. The picture is
        /// copied into a new Bitmap so disposing the device image leaves the result intact. Returns
        /// null for an empty id or when no picture exists.
        /// </summary>
        public Bitmap GetImage(Size Size, string ContactGuid)
        {
            try
            {
                Bitmap bmp = null;
                string device = "Photo.32";
                if (Size.Height == 32 && Size.Width == 32)
                {
                    device = "Photo.32";
                }
                if (Size.Height == 48 && Size.Width == 48)
                {
                    device = "Photo.48";
                }

                if (!string.IsNullOrEmpty(ContactGuid))
                {
                    using (Image i = UCClientUi.gDevice.GetPicture(device, ContactGuid))
                    {
                        if (i != null)
                        {
                            bmp = new Bitmap(i);
                        }
                    }
                }

                if (bmp != null)
                    return bmp;
                return null;
            }
            catch (Exception ex)
            {
                Common.DealError(ex.Message + "  @  ContactImageCache.GetImage");
                return null;
            }
        }

        /// <summary>
        /// Always asks for "Photo.48" and ignores Size. A null picture makes the Bitmap constructor
        /// throw, which ends in a null return.
        /// </summary>
        public Bitmap GetImage48(Size Size, string ContactGuid)
        {
            try
            {
                Bitmap bmp = null;
                using (Image i = UCClientUi.gDevice.GetPicture("Photo.48", ContactGuid))
                {
                    bmp = new Bitmap(i);
                }

                if (bmp != null)
                    return bmp;
                return null;
            }
            catch (Exception ex)
            {
                Common.DealError(ex.Message + "  @  ContactImageCache.GetImage");
                return null;
            }
        }
        /// <summary>
        /// Strips the "Photo:" prefix and builds the key, for example device "d1" and contact "abc"
        /// give "d1:abc". Matching also on size keeps the 32 and 48 pixel copies as separate
        /// entries.
        /// </summary>
        public Bitmap GetImage(Size Size, string DeviceId, string ContactGuid, Action<string, Bitmap> UpdatedImageCallback)
        {
            try
            {
                ContactGuid = ContactGuid.Replace("Photo:", "");
                Bitmap RetBmp = null;
                string Guid = String.Format("{0}:{1}", DeviceId, ContactGuid);
                var r = lCacheRef.Find(x => x.Guid == Guid && x.ImageSize == Size);

                bool needTorefreshPhoto = true;
                bool hasCacheImage = false;
                if (r != null && System.IO.File.Exists(r.FileLocation))
                {
                    hasCacheImage = true;

                    System.IO.FileInfo fi = new System.IO.FileInfo(r.FileLocation);
                    // A file written in the last hour counts as fresh: one written at 10:00 is
                    // fresh at 10:59 and queued again at 11:01.
                    if (fi.LastWriteTime > DateTime.Now.AddHours(-1))
                    {
                        needTorefreshPhoto = false;
                    }
                }

                if (needTorefreshPhoto)
                {
                    if (r == null)
                    {
                        r = new CacheRef();
                        r.Guid = Guid;
                        r.ContactGuid = ContactGuid.Replace("Photo:", "");
                        r.DeviceId = DeviceId;
                        r.UpdatedImageCallback = UpdatedImageCallback;
                        r.ImageSize = Size;
                        lCacheRef.Add(r);
                    }
                    // Only the latest caller's callback is kept, so an earlier caller asking for
                    // the same entry is not notified.
                    r.UpdatedImageCallback = UpdatedImageCallback;
                    lock (lRefreshList)
                    {
                        // CacheRef doesn't override Equals, so this is a reference check that
                        // keeps one entry from being queued twice.
                        if (!lRefreshList.Contains(r))
                            lRefreshList.Enqueue(r);
                    }


                }

                // A stale file is still returned while its refresh is pending. Copying and
                // disposing the file-backed Bitmap stops GDI+ from keeping the PNG locked against
                // later writes.
                if (hasCacheImage)
                {
                    using (Bitmap bmp = new Bitmap(r.FileLocation))
                    {
                        RetBmp = new Bitmap(bmp);
                    }
                    return RetBmp;
                }
                // With no file yet, the caller gets null, and the picture arrives later through
                // the callback.
                return null;
            }
            catch (Exception ex)
            {
                Common.DealError(ex.Message + "  @  ContactImageCache.GetImage");
                return null;
            }
        }

        /// <summary>
        /// XmlSerializer writes the public fields. The callback is excluded, so after a restart it
        /// stays null until the next GetImage call sets it. An empty FileLocation makes File.Exists
        /// fail, so such entries are always treated as having no cached image.
        /// </summary>
        [Serializable()]
        public class CacheRef
        {
            public string ContactGuid;
           public Size ImageSize;
            [XmlIgnore]
            public Action<string, Bitmap> UpdatedImageCallback;
            public string FileLocation = "";
            public string Guid = "";
            public string DeviceId = "";
        }
    }
}
