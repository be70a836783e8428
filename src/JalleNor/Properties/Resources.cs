/*
 * Gives typed access to two button bitmaps stored in the assembly's embedded resources, reading
 * each one by its resource name through a single shared ResourceManager that is created on first
 * use.
 */
namespace JalleNor.Properties
{
    /// <summary>
    /// Obrazy z Resources.resx.
    /// </summary>
    internal class Resources
    {
        private static System.Resources.ResourceManager resourceMan;

        internal static System.Resources.ResourceManager ResourceManager
        {
            get
            {
                // Created once on first use and then shared by both bitmap properties; the base
                // name must match the embedded resources name for GetObject to find the images.
                if (resourceMan == null)
                    resourceMan = new System.Resources.ResourceManager("JalleNor.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static System.Drawing.Bitmap strzalka_lewa_guzik_v01
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("strzalka_lewa_guzik_v01"); }
        }

        internal static System.Drawing.Bitmap strzalka_prawa_guzik_v01
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("strzalka_prawa_guzik_v01"); }
        }
    }
}
