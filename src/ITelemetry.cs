/*
 * Declares a disposable telemetry sink that records named data points, either bare or with string
 * attribute name/value pairs, and the enum of recognized data point names.
 */
namespace FaceInView
{
    internal interface ITelemetry : IDisposable
    {
        void Submit(TelemetryDataPointName dataPointName);
        void Submit(TelemetryDataPointName dataPointName, string attributeName, string attributeValue);
        /// <summary>
        /// Accepts any number of pairs, so one call can attach several attributes to a single data
        /// point.
        /// </summary>
        void Submit(TelemetryDataPointName dataPointName, IEnumerable<(string AttributeName, string AttributeValue)> attributeNameValuePairs);
    }


    /// <summary>
    /// these data points are recognized by telemetry
    /// </summary>
    public enum TelemetryDataPointName
    {
        Session,
        AppExit,
        AppLaunch,
        BackgroundDescription,
        Cameras,
        CameraSelection,
        ConfidenceChanged,
        Crash,
    };
}
