/*
 * Wraps an OpenCV camera capture behind IVideoCapture and computes image brightness for
 * IFrameAnalyzer. Open must be called before GetFrameSize, GetFrame or Close, because those use
 * the capture that Open creates. Each GetFrame call returns a new VideoFrame that owns its own
 * Mat, so the caller must dispose every frame it receives.
 */
using FSLogging;
using OpenCvSharp;
using OpenCvSharp.Extensions;

namespace FaceInView
{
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

    internal class OpenCvAnalyzer : IVideoCapture, IFrameAnalyzer
    {
        private VideoCapture _capture;

        public void Open(int cameraIndex)
        {
            _capture = new VideoCapture(cameraIndex);
            // A camera that fails to open is only logged, so the caller gets no exception here and
            // must detect the failure from the frames it reads.
            if (!_capture.IsOpened())
                Logging.FSLogError(Logger.General, "Could not open camera {0}", cameraIndex);
        }
        public System.Drawing.Size GetFrameSize()
        {
            return new System.Drawing.Size(_capture.FrameWidth, _capture.FrameHeight);
        }
        public IVideoFrame GetFrame()
        {
            // A frame that could not be read leaves the Mat empty, which IsEmpty reports.
            var mat = new Mat();
            _capture.Read(mat);
            return new VideoFrame(mat);
        }
        public void Close()
        {
            _capture.Release();
        }
        public int GetBrightness(System.Drawing.Bitmap bitmap)
        {
            using (var mat = bitmap.ToMat())
            using (var gray = mat.CvtColor(ColorConversionCodes.BGR2GRAY))
            {
                // The mean of a single-channel image is in Val0 and lies between 0 and 255; a mean
                // of 127.6 rounds to 128.
                return (int)Math.Round(Cv2.Mean(gray).Val0);
            }
        }
    }
}
