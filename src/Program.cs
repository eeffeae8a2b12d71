/*
 * Runs a single console pass. The first argument picks the language (default "enu") and the second
 * the camera index (default 0). Localization is set up, one frame is read, its size and brightness
 * are printed, and launch and exit are recorded as telemetry.
 */
using FaceInView.Localization;

namespace FaceInView
{
    internal static class Program
    {
        static void Main(string[] args)
        {
            var language = args.Length > 0 ? args[0] : "enu";
            var cameraIndex = args.Length > 1 ? int.Parse(args[1]) : 0;

            // Before any window is created, as PoLocalizer.SetUICulture asks.
            new PoLocalizer().InitializeAssembly(language);

            // Both data points only reach the telemetry server when this block disposes the
            // telemetry, after the camera is closed.
            using (ITelemetry telemetry = new Telemetry())
            {
                telemetry.Submit(TelemetryDataPointName.AppLaunch);
                var analyzer = new OpenCvAnalyzer();
                analyzer.Open(cameraIndex);
                var frameSize = analyzer.GetFrameSize();
                if (!frameSize.IsEmpty)
                {
                    using (var frame = analyzer.GetFrame())
                    {
                        if (!frame.IsEmpty())
                        {
                            using (var bitmap = frame.GetBitmap())
                                Console.WriteLine("Frame {0} x {1}, brightness {2}", frameSize.Width, frameSize.Height, analyzer.GetBrightness(bitmap));
                        }
                    }
                }
                analyzer.Close();
                telemetry.Submit(TelemetryDataPointName.AppExit);
            }
        }
    }
}
