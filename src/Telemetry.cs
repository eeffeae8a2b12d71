/*
 * Buffers telemetry data points in memory and sends them to TelemetryServer only on Dispose, one
 * Send per point in submission order. Every Submit overload funnels into the one taking a sequence
 * of pairs.
 */
using TelemetryService;

namespace FaceInView
{
    internal class Telemetry : ITelemetry
    {
        private readonly List<(TelemetryDataPointName Name, (string AttributeName, string AttributeValue)[] Attributes)> _pending = new();

        public void Submit(TelemetryDataPointName dataPointName)
        {
            Submit(dataPointName, Enumerable.Empty<(string, string)>());
        }
        public void Submit(TelemetryDataPointName dataPointName, string attributeName, string attributeValue)
        {
            Submit(dataPointName, new[] { (attributeName, attributeValue) });
        }
        public void Submit(TelemetryDataPointName dataPointName, IEnumerable<(string AttributeName, string AttributeValue)> attributeNameValuePairs)
        {
            // ToArray copies the pairs at submit time, so a lazy sequence or later changes to the
            // caller's collection don't alter what Dispose sends.
            _pending.Add((dataPointName, attributeNameValuePairs.ToArray()));
        }
        public void Dispose()
        {
            // Released in the order submitted; the list is emptied so a second Dispose sends nothing.
            foreach (var dataPoint in _pending)
                TelemetryServer.Send(dataPoint.Name.ToString(), dataPoint.Attributes);
            _pending.Clear();
        }
    }
}
