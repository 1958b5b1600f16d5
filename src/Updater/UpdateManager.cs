/*
 * Drives the update from static state shared with UpdateForm. Initialize fetches the remote info
 * and compares it with a same-named local copy to fill AvailableUpdates and the status text. It
 * then runs the form and afterwards launches the startup program. Start, called from the form,
 * downloads or extracts each pending file and, only when all succeed, overwrites the local copy.
 * Failures in either step land in ErrorMessage instead of propagating.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Xml.Serialization;
using System.Windows.Forms;
using LorbeRa.SoftwareUpdate2;
using Ionic.Zip;
using System.Runtime.CompilerServices;
using Dialogs;

namespace Updater
{
    public class UpdateManager
    {
        /// <summary>
        /// Path of a program to start once the form closes; the empty default matches no file, so
        /// nothing is launched.
        /// </summary>
        public static object StartupArgument = "";
        private static object updateInfoAddress;
        private static object updateInfo;
        public static object StatusMessage;
        public static object ErrorMessage = "";
        /// <summary>
        /// Stays null until Initialize succeeds.
        /// </summary>
        public static List<UpdateFileInfo> AvailableUpdates;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetStatus(object value) { StatusMessage = value; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ResetStatus(object value)
        {
            StatusMessage = value;
            ErrorMessage = "";
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Initialize(object argument)
        {
            ResetStatus("");
            updateInfoAddress = argument;
            try
            {
                SoftwareUpdateInfo info = ReadUpdateInfo((string)updateInfoAddress);
                updateInfo = info;
                string localCopy = Path.GetFileName((string)updateInfoAddress);
                // The local copy is the file-name part of the address, read from the current
                // directory; without it, nothing counts as installed.
                List<UpdateFileInfo> installed = File.Exists(localCopy) ? ReadUpdateInfo(localCopy).Files : null;
                List<UpdateFileInfo> updates = new List<UpdateFileInfo>();
                foreach (UpdateFileInfo file in info.Files ?? new List<UpdateFileInfo>())
                {
                    UpdateFileInfo current = installed == null ? null : installed.Find(f => f.Name == file.Name);
                    // A file is pending if it is missing on disk, has no local record, or its
                    // version string differs; a remote 2.0 against a local 1.9 is pending, while
                    // equal strings are not.
                    if (!File.Exists(file.LocalFilePath) || current == null || current.Version != file.Version)
                    {
                        updates.Add(file);
                    }
                }
                AvailableUpdates = updates;
                SetStatus(string.Format("{0}: {1} update(s) available. {2}", info.SoftName, updates.Count,
                    string.IsNullOrEmpty(info.ChangeLogUrl) ? "No change log." : "Change log: " + info.ChangeLogUrl));
            }
            catch (Exception ex)
            {
                // The form is still shown, so the message reaches the user.
                ErrorMessage = ex.Message;
            }

            Application.Run(new UpdateForm());
            // Runs after the form closes, whether or not the update succeeded.
            if (File.Exists((string)StartupArgument))
            {
                Process.Start((string)StartupArgument);
            }
        }

        private static SoftwareUpdateInfo ReadUpdateInfo(string address)
        {
            using (WebClient client = new WebClient())
            using (Stream stream = client.OpenRead(address))
            {
                return (SoftwareUpdateInfo)new XmlSerializer(typeof(SoftwareUpdateInfo)).Deserialize(stream);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Start()
        {
            ResetStatus("");
            try
            {
                foreach (UpdateFileInfo file in AvailableUpdates)
                {
                    SetStatus("Downloading " + file.Name + "...");
                    string target = Path.GetFullPath(file.LocalFilePath);
                    if (file.IsCompress)
                    {
                        // GetTempFileName creates an empty file that Download then overwrites.
                        string archive = Path.GetTempFileName();
                        Download(file, archive);
                        // Extraction goes into the folder of LocalFilePath, so the archive's
                        // internal paths decide where files land; the returned file list is
                        // discarded.
                        ExtractFiles(archive, Path.GetDirectoryName(target), out _);
                        File.Delete(archive);
                    }
                    else
                    {
                        Download(file, target);
                    }

                    if (file.IsOpen)
                    {
                        // For a compressed entry, this starts LocalFilePath itself, not the
                        // archive.
                        Process.Start(target);
                    }
                }

                // Reached only when every file succeeded. Saving the remote info as the local copy
                // marks these versions as installed for the next run, while a failure leaves the
                // old copy so all pending files are retried.
                using (Stream stream = File.Create(Path.GetFileName((string)updateInfoAddress)))
                {
                    new XmlSerializer(typeof(SoftwareUpdateInfo)).Serialize(stream, updateInfo);
                }
                SetStatus("The update has finished.");
            }
            catch (Exception ex)
            {
                ErrorMessage = ex.Message;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ExtractFiles(object source, object target, out List<string> files)
        {
            files = new List<string>();
            using (ZipFile zip = ZipFile.Read((string)source))
            {
                foreach (ZipEntry entry in zip)
                {
                    // Existing files are replaced without prompting.
                    entry.Extract((string)target, ExtractExistingFileAction.OverwriteSilently);
                    if (!entry.IsDirectory)
                    {
                        // Directory entries are skipped, so the list holds only the full paths of
                        // extracted files.
                        files.Add(Path.GetFullPath(Path.Combine((string)target, entry.FileName)));
                    }
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Download(object file, object target)
        {
            string path = Path.GetFullPath((string)target);
            // Creates the target folder if needed and does nothing when it already exists.
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            using (WebClient client = new WebClient())
            {
                client.DownloadFile(((UpdateFileInfo)file).DownloadUrl, path);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public UpdateManager() { }
    }
}
