// Stand-in for the telemetry service, an outside server that can't be had here: writes one line for
// each data point to standard output, its name then each name=value pair.
namespace TelemetryService
{
    public static class TelemetryServer
    {
        public static void Send(string dataPointName, IEnumerable<(string AttributeName, string AttributeValue)> attributes)
        {
            Console.WriteLine(string.Join(" ", new[] { dataPointName }.Concat(attributes.Select(a => a.AttributeName + "=" + a.AttributeValue))));
        }
    }
}
