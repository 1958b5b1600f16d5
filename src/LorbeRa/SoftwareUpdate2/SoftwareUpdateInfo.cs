/*
 * Root object read from and written to the update-info XML: the software name, an optional
 * change-log address, and the files that make up an update.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using System.IO;
using System.Runtime.CompilerServices;

namespace LorbeRa.SoftwareUpdate2
{
    public class SoftwareUpdateInfo
    {
        private string softName;
        private string changeLogUrl;
        private List<UpdateFileInfo> files;
        public string SoftName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return softName; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { softName = value; }
        }

        /// <summary>
        /// When empty or missing, the status line reports that there is no change log.
        /// </summary>
        public string ChangeLogUrl
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return changeLogUrl; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { changeLogUrl = value; }
        }

        /// <summary>
        /// Each file is a File element directly under the root, with no wrapping list element.
        /// </summary>
        [XmlElement(ElementName = "File")]
        public List<UpdateFileInfo> Files
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return files; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { files = value; }
        }

        /// <summary>
        /// XmlSerializer needs this public parameterless constructor.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SoftwareUpdateInfo() { }
    }
}
