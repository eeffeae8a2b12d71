/*
 * Holds one captured OpenCV Mat and converts it to a stream, a GDI bitmap or a WPF BitmapSource,
 * or draws green overlays on it in place. The frame owns the Mat and disposes it once through the
 * standard dispose pattern. Drawing changes the same pixels that later conversions read, so
 * overlays must be drawn before converting if they are to appear in the result.
 */
using OpenCvSharp;
using OpenCvSharp.Extensions;
using System.Drawing.Imaging;
using System.Windows.Interop;
using System.Windows.Media.Imaging;
using System.Runtime.InteropServices;

namespace FaceInView
{
    internal class VideoFrame: IVideoFrame
    {
        internal readonly Mat _mat;
        private bool _disposed;
        
        [DllImport("gdi32.dll", EntryPoint = "DeleteObject")]
        public static extern bool DeleteObject(IntPtr hObject);
        readonly Scalar _drawColor = Scalar.Green;

        internal VideoFrame(Mat mat)
        {
            _mat = mat;
        }

        public bool IsEmpty()
        {
            return _mat.Empty();
        }
        public MemoryStream GetMemoryStream()
        {
            return _mat.ToMemoryStream();
        }
        public System.Drawing.Bitmap GetBitmap()
        {
            return _mat.ToBitmap();
        }
        public BitmapSource GetBitmapSource()
        {
            using var bitmap = _mat.ToBitmap();
            // GetHbitmap creates a GDI handle that the garbage collector does not free, so the
            // finally block deletes it even when the conversion throws.
            var memoryHandle = bitmap.GetHbitmap();

            try
            {
                // The BitmapSource keeps its own copy of the pixels, so deleting the handle
                // afterwards leaves the returned image intact.
                return Imaging.CreateBitmapSourceFromHBitmap(
                            memoryHandle,
                            IntPtr.Zero,
                            System.Windows.Int32Rect.Empty,
                            BitmapSizeOptions.FromWidthAndHeight(_mat.Width, _mat.Height));
            }
            finally
            {
                DeleteObject(memoryHandle);
            }
        }
        public void DrawRectangle(System.Drawing.Rectangle rect)
        {
            var cvRect = new OpenCvSharp.Rect(rect.X, rect.Y, rect.Width, rect.Height);
            Cv2.Rectangle(_mat, cvRect, this._drawColor);
        }
        public void DrawPoint(Interfaces.ScalablePoint scalablePoint)
        {
            var cvPoint = new OpenCvSharp.Point(scalablePoint.Point().X, scalablePoint.Point().Y);
            // Draws a circle of radius 3 with a stroke thickness of 3, which shows as a small dot
            // at the point's pixel coordinates.
            Cv2.Circle(_mat, cvPoint, 3, this._drawColor, 3);
        }
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The _disposed flag makes repeated calls harmless, so the Mat is released only once.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!this._disposed)
            {
                if (disposing)
                {
                    _mat.Dispose();
                }

                this._disposed = true;
            }
        }
    }
}
