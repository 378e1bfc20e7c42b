/*
 * Exposes the embedded mainLogo bitmap through a ResourceManager that is created on first use and
 * then reused for every lookup.
 */
namespace Atsc3Xpress
{
    /// <summary>
    /// The program's images, read from Atsc3XpressImages.resx.
    /// </summary>
    internal class Atsc3XpressImages
    {
        private static System.Resources.ResourceManager resourceMan;

        internal static System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new System.Resources.ResourceManager("Atsc3Xpress.Atsc3XpressImages", typeof(Atsc3XpressImages).Assembly);
                return resourceMan;
            }
        }

        internal static System.Drawing.Bitmap mainLogo
        {
            // GetObject returns null when no resource has that name, and the cast passes the null
            // through.
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("mainLogo"); }
        }
    }
}
