using System;
using System.Xml.Serialization;
using System.Security.Cryptography;
using System.Runtime.CompilerServices;

namespace LorbeRa.SoftwareUpdate2
{
    /// <summary>
    /// One file entry in the update description; every property is written as an XML attribute of
    /// its File element.
    /// </summary>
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
        [XmlAttribute]
        public string Name
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return null; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { }
        }

        [XmlAttribute]
        public string Version
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return null; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { }
        }

        /// <summary>
        /// An int caps the size attribute at int.MaxValue (2147483647), and a larger value in the
        /// XML makes deserialization fail.
        /// </summary>
        [XmlAttribute]
        public int Size
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return default(int); }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { }
        }

        [XmlAttribute]
        public string LocalFilePath
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return null; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { }
        }

        [XmlAttribute]
        public string DownloadUrl
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return null; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { }
        }

        /// <summary>
        /// XmlSerializer writes and reads bool attributes only as "true" or "false"; other text
        /// such as "yes" fails to parse.
        /// </summary>
        [XmlAttribute]
        public bool IsCompress
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return true; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { }
        }

        [XmlAttribute]
        public bool IsOpen
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return true; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { }
        }

        [XmlAttribute]
        public bool IsShow
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return true; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { }
        }

        /// <summary>
        /// XmlSerializer needs this public parameterless constructor to create entries while
        /// reading.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public UpdateFileInfo() { }
    }
}
