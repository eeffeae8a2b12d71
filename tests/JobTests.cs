/*
 * xUnit tests for localization fallback, brightness, a missing camera and telemetry buffering.
 * Output is checked by swapping Console.Error or Console.Out for a StringWriter and restoring it
 * in finally. The console streams are process-wide state these tests borrow.
 */
using System.Drawing;
using FaceInView.Localization;
using LocalizerDotNetAPI;
using Xunit;

namespace FaceInView.Tests
{
    public class JobTests
    {
        /// <summary>
        /// Restores the original error writer even when the action throws, then returns everything
        /// written to standard error meanwhile.
        /// </summary>
        private static string CaptureError(Action action)
        {
            var error = new StringWriter();
            var saved = Console.Error;
            Console.SetError(error);
            try { action(); } finally { Console.SetError(saved); }
            return error.ToString();
        }

        [Fact]
        public void LocalizationFallsBackToTheProgramFolderWithTheGivenLocale()
        {
            var error = CaptureError(() => new PoLocalizer().InitializeAssembly("deu"));

            // The message domain directory is expected to be the folder holding the PoLocalizer
            // assembly, and the locale the three-letter code as given.
            Assert.Equal(Path.GetDirectoryName(typeof(PoLocalizer).Assembly.Location), Localizer.MessageDomainDirectory);
            Assert.Equal("deu", Localizer.Locale);
            // Under Mono only the WPF UI-culture step fails, and it is logged.
            Assert.Contains("Error initializing Localization", error);
        }

        [Fact]
        public void BrightnessIsTheMeanGrayLevel()
        {
            using (var bitmap = new Bitmap(2, 1))
            {
                bitmap.SetPixel(0, 0, Color.Black);
                bitmap.SetPixel(1, 0, Color.White);
                // Black has gray 0 and white 255, so the mean is 127.5, and the range 127 to 128
                // admits rounding either way.
                Assert.InRange(new OpenCvAnalyzer().GetBrightness(bitmap), 127, 128);
            }
        }

        [Fact]
        public void OpeningAMissingCameraLogsItsIndexAndLeavesTheFrameSizeEmpty()
        {
            var analyzer = new OpenCvAnalyzer();
            var error = CaptureError(() => analyzer.Open(9));

            Assert.Contains("Could not open camera 9", error);
            Assert.True(analyzer.GetFrameSize().IsEmpty);
            analyzer.Close();
        }

        [Fact]
        public void TelemetryReleasesDataPointsInOrderOnlyOnDispose()
        {
            var output = new StringWriter();
            var saved = Console.Out;
            Console.SetOut(output);
            try
            {
                var telemetry = new Telemetry();
                telemetry.Submit(TelemetryDataPointName.AppLaunch);
                telemetry.Submit(TelemetryDataPointName.CameraSelection, "index", "0");
                telemetry.Submit(TelemetryDataPointName.Cameras, new[] { ("count", "2"), ("kind", "usb") });
                // Nothing reaches standard output before Dispose, because Submit only buffers.
                Assert.Equal("", output.ToString());

                telemetry.Dispose();
                // The second Dispose must add no lines, since the first one cleared the buffer.
                telemetry.Dispose();
            }
            finally { Console.SetOut(saved); }

            Assert.Equal(new[] { "AppLaunch", "CameraSelection index=0", "Cameras count=2 kind=usb" },
                output.ToString().Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries));
        }
    }
}
