using System.Drawing;
using System.Globalization;
using System.Resources;

namespace FSTree.Properties
{
    /// <summary>
    /// Strongly typed access to the images in Resources.resx.
    /// </summary>
    internal class Resources
    {
        private static ResourceManager _resourceManager;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (_resourceManager == null)
                {
                    _resourceManager = new ResourceManager("FSTree.Properties.Resources", typeof(Resources).Assembly);
                }
                return _resourceManager;
            }
        }

        internal static Bitmap folder_icon
        {
            get { return (Bitmap)ResourceManager.GetObject("folder_icon", CultureInfo.CurrentUICulture); }
        }

        internal static Bitmap files_icon
        {
            get { return (Bitmap)ResourceManager.GetObject("files_icon", CultureInfo.CurrentUICulture); }
        }
    }
}
