using FSLogging;

namespace FaceInView
{
    /// <summary>
    /// Frames are disposable because they hold native image memory; every GetFrame result must be
    /// disposed.
    /// </summary>
    internal interface IVideoFrame : IDisposable
    {
        bool IsEmpty();
        MemoryStream GetMemoryStream();
        System.Drawing.Bitmap GetBitmap();
        System.Windows.Media.Imaging.BitmapSource GetBitmapSource();
        void DrawRectangle(System.Drawing.Rectangle rect);
        void DrawPoint(Interfaces.ScalablePoint scalablePoint);
    }

    internal interface IVideoCapture
    {
        void Open(int cameraIndex);
        System.Drawing.Size GetFrameSize();
        IVideoFrame GetFrame();
        void Close();
    }

    internal interface IFrameAnalyzer
    {
        int GetBrightness(System.Drawing.Bitmap bitmap);
    }
}
