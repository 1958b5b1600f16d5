/*
 * One file entry of the update info, stored as attributes of a File element; UpdateManager decides
 * from these values what to download, how to unpack it and what to launch.
 */
using System;
using System.Xml.Serialization;
using System.Security.Cryptography;
using System.Runtime.CompilerServices;

namespace LorbeRa.SoftwareUpdate2
{
    public class UpdateFileInfo
    {
        private string name;
        private string version;
        private int size;
        private string localFilePath;
        private string downloadUrl;
        private bool isCompress;
        private bool isOpen;
        private bool isShow;
        /// <summary>
        /// Matched by exact string against the locally saved entry to find the installed version.
        /// </summary>
        [XmlAttribute]
        public string Name
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return name; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { name = value; }
        }

        /// <summary>
        /// Compared by plain string inequality, not by order, so "1.2" against "1.2.0" counts as a
        /// new version.
        /// </summary>
        [XmlAttribute]
        public string Version
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return version; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { version = value; }
        }

        /// <summary>
        /// A byte count that the form shows in kilobytes; the attribute must parse as an int, or
        /// reading the whole info fails.
        /// </summary>
        [XmlAttribute]
        public int Size
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return size; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { size = value; }
        }

        /// <summary>
        /// Resolved against the current directory; if no file exists here, the entry is pending
        /// whatever its version.
        /// </summary>
        [XmlAttribute]
        public string LocalFilePath
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return localFilePath; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { localFilePath = value; }
        }

        [XmlAttribute]
        public string DownloadUrl
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return downloadUrl; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { downloadUrl = value; }
        }

        /// <summary>
        /// When true, the download is a zip that is extracted into the folder of LocalFilePath
        /// instead of being written to it.
        /// </summary>
        [XmlAttribute]
        public bool IsCompress
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return isCompress; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { isCompress = value; }
        }

        /// <summary>
        /// When true, LocalFilePath is started after its download or extraction.
        /// </summary>
        [XmlAttribute]
        public bool IsOpen
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return isOpen; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { isOpen = value; }
        }

        /// <summary>
        /// Affects only whether the form lists the entry; hidden entries are still installed.
        /// </summary>
        [XmlAttribute]
        public bool IsShow
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return isShow; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { isShow = value; }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public UpdateFileInfo() { }
    }
}
