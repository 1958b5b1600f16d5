using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Resources;
using System.Runtime.CompilerServices;

namespace LorbeRa.SoftwareUpdate2.Properties
{
    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0"), DebuggerNonUserCode]
    internal class Resources
    {
        private static object resourceMan;
        private static object resourceCulture;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal Resources() { }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager ResourceManager
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if (ReferenceEquals(resourceMan, null))
                {
                    resourceMan = new ResourceManager("LorbeRa.SoftwareUpdate2.Properties.Resources", typeof(Resources).Assembly);
                }
                return (ResourceManager)resourceMan;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static CultureInfo GetCulture() { return (CultureInfo)resourceCulture; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetCulture(object value) { resourceCulture = value; }

        internal static Bitmap download
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return (Bitmap)ResourceManager.GetObject("download", (CultureInfo)resourceCulture); }
        }

        internal static Bitmap update
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return (Bitmap)ResourceManager.GetObject("update", (CultureInfo)resourceCulture); }
        }
    }
}
