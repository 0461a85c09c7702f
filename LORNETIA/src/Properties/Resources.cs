using System.Drawing;

namespace LORNETIA.Properties
{
    /// <summary>
    /// The program's shared button images. The first commit lacks the art, so each is absent (null).
    /// </summary>
    internal static class Resources
    {
        internal static Image Zoom { get { return null; } }
        internal static Image Print { get { return null; } }
        internal static Image Save { get { return null; } }
        internal static Image Edit_page { get { return null; } }
        internal static Image Open_file { get { return null; } }
    }
}
