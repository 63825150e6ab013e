using System.Drawing;

namespace dordaNo.clawPDF.Properties
{
    /// <summary>
    /// The images that show the connection test's result. The real images are missing, so both
    /// are blank placeholders.
    /// </summary>
    internal static class Resources
    {
        internal static Bitmap tick
        {
            get { return new Bitmap(32, 32); }
        }

        internal static Bitmap close
        {
            get { return new Bitmap(32, 32); }
        }
    }
}
