// Stand-in for the four WPF types GarnoRa uses as data (WPF does not run here): plain values with
// only the members GarnoRa's files use, settable so that they round-trip through XmlSerializer.
namespace System.Windows
{
    public struct Thickness
    {
        public Thickness(double left, double top, double right, double bottom)
        {
            Left = left;
            Top = top;
            Right = right;
            Bottom = bottom;
        }

        public double Left { get; set; }
        public double Top { get; set; }
        public double Right { get; set; }
        public double Bottom { get; set; }
    }

    public enum WindowState
    {
        Normal,
        Minimized,
        Maximized
    }
}

namespace System.Windows.Media
{
    public struct Color
    {
        public byte A { get; set; }
        public byte R { get; set; }
        public byte G { get; set; }
        public byte B { get; set; }

        /// <summary>
        /// An opaque colour: alpha 255.
        /// </summary>
        public static Color FromRgb(byte r, byte g, byte b)
        {
            return new Color { A = 255, R = r, G = g, B = b };
        }
    }
}

namespace System.Windows.Media.Imaging
{
    public class WriteableBitmap
    {
    }
}
