// Stand-in for OpenCvSharp4.Extensions, which no registry here serves: converts between Mat and
// System.Drawing.Bitmap through a PNG image that OpenCV or GDI+ encodes.
using System.Drawing;
using System.Drawing.Imaging;

namespace OpenCvSharp.Extensions
{
    public static class BitmapConverter
    {
        public static Bitmap ToBitmap(this Mat mat)
        {
            // GDI+ reads the stream for the bitmap's whole life, so it is not disposed here.
            return new Bitmap(mat.ToMemoryStream());
        }

        public static Mat ToMat(this Bitmap bitmap)
        {
            using (var stream = new MemoryStream())
            {
                bitmap.Save(stream, ImageFormat.Png);
                return Cv2.ImDecode(stream.ToArray(), ImreadModes.Color);
            }
        }
    }
}
