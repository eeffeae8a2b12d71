// Stand-in for the outside FSLogging library, which no registry serves: writes each error, with its
// logger, to standard error.
namespace FSLogging
{
    public enum Logger
    {
        General,
    }

    public static class Logging
    {
        public static void FSLogError(Logger logger, string format, params object[] args)
        {
            Console.Error.WriteLine("{0}: {1}", logger, string.Format(format, args));
        }
    }
}
