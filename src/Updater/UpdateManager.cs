using System.Collections.Generic;
using System.Windows.Forms;
using LorbeRa.SoftwareUpdate2;
using Ionic.Zip;
using System.Runtime.CompilerServices;

namespace Updater
{
    /// <summary>
    /// Shared update state is kept in static members, so every caller in the process sees the same
    /// values.
    /// </summary>
    public class UpdateManager
    {
        /// <summary>
        /// Stays an empty string until the launcher stores the first start argument here.
        /// </summary>
        public static object StartupArgument = "";
        private static object settingValue;
        private static object extraSettingValue;
        public static object StatusMessage;
        public static object ErrorMessage = "";
        /// <summary>
        /// Stays null until something assigns it, so readers must check for null.
        /// </summary>
        public static List<UpdateFileInfo> AvailableUpdates;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetStatus(object value) { }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ResetStatus(object value) { }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Initialize(object argument) { }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Start() { }

        /// <summary>
        /// The list of files comes back through the out parameter, so callers read it from there.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ListFiles(object source, object target, out List<string> files) { files = null; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Download(object file, object target) { }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public UpdateManager() { }
    }
}
