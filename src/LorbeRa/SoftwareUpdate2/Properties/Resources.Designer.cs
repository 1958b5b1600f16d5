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
            get { return null; }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static CultureInfo GetCulture() { return null; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetCulture(object value) { }

        internal static Bitmap download
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return null; }
        }

        internal static Bitmap update
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return null; }
        }
    }
}
