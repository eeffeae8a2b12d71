// Stand-in for the outside LocalizerDotNetAPI library, which no registry serves: keeps what it is set
// to, and searches the localizer's directory for a product's locale folder.
namespace LocalizerDotNetAPI
{
    public static class Localizer
    {
        public static string LocalizerDLLDirectory { get; private set; }
        public static string MessageDomain { get; private set; }
        public static string MessageDomainDirectory { get; private set; }
        public static string Locale { get; private set; }

        public static void SetLocalizerDLLDirectory(string directory)
        {
            LocalizerDLLDirectory = directory;
        }

        /// <summary>
        /// The first product with a folder under the localizer's directory that holds a folder named
        /// for the language; where none has one, both outs stay empty.
        /// </summary>
        public static void FindProductLocaleDirectory(out string localeDirectory, out string productName, string language, string[] productNames)
        {
            localeDirectory = null;
            productName = null;
            foreach (var name in productNames)
            {
                var directory = Path.Combine(LocalizerDLLDirectory, name);
                if (Directory.Exists(Path.Combine(directory, language)))
                {
                    localeDirectory = directory;
                    productName = name;
                    return;
                }
            }
        }

        public static void SetDefaultMessageDomain(string productName, string localeDirectory)
        {
            MessageDomain = productName;
            MessageDomainDirectory = localeDirectory;
        }

        public static void SetLocaleFromThreeLetterAbbrev(string language)
        {
            Locale = language;
        }
    }
}
