/*
 * Loads the add-in's branding images from a Branding folder beside the assembly file. The static
 * constructor resolves that folder once, so each getter only combines it with a fixed relative
 * path.
 */
using System.Reflection;   
using System.IO;
using System.Drawing;

namespace OutlookMM.Branding
{
    public static class BrandingManager
    {
        static BrandingManager()
        {
            currentDir = Path.GetDirectoryName(Assembly.GetAssembly(typeof(BrandingManager)).Location);
        }

        private const string pathToLogo = "Branding/logo.jpg";
        private const string pathToIcon = "Branding/icon.png";
        static string currentDir;


        public static Image GetIcon()
        {
            // Image.FromFile returns a new image on each call and keeps the file open until that
            // image is disposed.
            return Image.FromFile(Path.Combine(currentDir, pathToIcon));
        }

        public static Image GetLogo()
        {
            return Image.FromFile(Path.Combine(currentDir, pathToLogo));
        }
    }
}
