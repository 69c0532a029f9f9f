/*
 * Describes one promoted app, built either from values or from XML. Its image lives at FilePath
 * inside the data folder. DownloadImage fetches into a ".download" file, and its completion
 * handler copies that file over FilePath on success and caches the bytes. GetImage returns the
 * cached bytes, then the saved file, or else null.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Xml.Linq;

namespace UnityGameApp
{
    public class PromoItem
    {
        public PromoItem(string appName, string packageName, string imageId, string imageLink, bool enabled, string holderId)
        {
            this.AppName = appName;
            this.PackageName = packageName;
            this.ImageLink = imageLink;
            this.Enabled = enabled;
            this.HolderId = holderId;
            ImageId = imageId;
            // GameManager.FILE_PATH must be set before construction; the path is the folder, "/"
            // and ImageId.
            FilePath = GameManager.FILE_PATH + "/" + ImageId;
        }

        public PromoItem(XElement element)
        {
            // A missing attribute throws a NullReferenceException on .Value, and bool.Parse throws
            // for text other than true or false; either way ApplicationSettings stops reading
            // items.
            Enabled = bool.Parse(element.Attribute("enabled").Value);
            AppName = element.Attribute("name").Value;
            var elements = element.Elements();
            foreach (var el in elements)
            {
                // Unknown child names are ignored. Missing ones leave their property null, and a
                // null ImageId makes FilePath the folder followed by "/".
                if (el.Name == "imageLink")
                {
                    ImageLink = el.Value;
                }
                else if (el.Name == "imageId")
                {
                    ImageId = el.Value;
                }
                else if (el.Name == "packageName")
                {
                    PackageName = el.Value;
                }
                else if (el.Name == "holderId")
                {
                    HolderId = el.Value;
                }
            }

            FilePath = GameManager.FILE_PATH + "/" + ImageId;

        }

        private byte[] _image = null;

        /// <summary>
        /// The application name.
        /// </summary>
        public string AppName { get; private set; }

        /// <summary>
        /// The package name.
        /// </summary>
        public string PackageName { get; private set; }

        /// <summary>
        /// The application image link.
        /// </summary>
        public string ImageLink { get; private set; }

        public bool Enabled { get; private set; }

        public string HolderId { get; private set; }

        /// <summary>
        /// Image Id
        /// </summary>
        public string ImageId { get; private set; }

        /// <summary>
        /// File path
        /// </summary>
        public string FilePath { get; private set; }

        /// <summary>
        /// Download image from the ImageLink.
        /// </summary>
        public void DownloadImage()
        {
            // Refuses paths that resolve outside the folder; for example, an ImageId of "../x"
            // resolves to the folder's parent and is rejected.
            if (!IsInsideDataFolder(FilePath))
            {
                return;
            }

            var client = new WebClient();
            client.DownloadFileCompleted += DownloadImageCompleted;
            // Runs asynchronously; GetImage falls back to reading the file while this is still in
            // flight. Only a finished download replaces the file.
            client.DownloadFileAsync(new Uri(ImageLink), FilePath + ".download");
        }

        private static bool IsInsideDataFolder(string path)
        {
            try
            {
                // The trailing separator keeps a sibling folder whose name starts with the data
                // folder's name from matching.
                var baseDir = Path.GetFullPath(GameManager.FILE_PATH.FullName)
                    .TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
                var fullPath = Path.GetFullPath(path);
                return fullPath.StartsWith(baseDir, StringComparison.Ordinal);
            }
            catch (Exception)
            {
                // Any path error counts as outside, so nothing is read or written.
                return false;
            }
        }

        private void DownloadImageCompleted(object sender, System.ComponentModel.AsyncCompletedEventArgs e)
        {
            // A failed or cancelled download leaves the previous file in place, and that file is
            // still loaded below.
            if (e.Error == null && !e.Cancelled)
            {
                File.Copy(FilePath + ".download", FilePath, true);
            }
            if (IsInsideDataFolder(FilePath) && File.Exists(FilePath))
            {
                _image = File.ReadAllBytes(FilePath);
            }
        }

        /// <summary>
        /// Gets the byte[] image.
        /// </summary>
        public byte[] GetImage()
        {
            if (_image != null)
            {
                return _image;
            }

            if (IsInsideDataFolder(FilePath) && File.Exists(FilePath))
            {
                return File.ReadAllBytes(FilePath);
            }
            
            // _image is null at this point, so null is returned when no file exists.
            return _image;
        }
    }
}
