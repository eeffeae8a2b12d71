/*
 * Sets up message localization for a three-letter language code and aligns the thread culture and
 * the default WPF element language with it. InitializeAssembly points the localizer library at the
 * executing assembly's folder and looks up a locale directory and product name, falling back to
 * that folder and "JAWS" when either comes back empty. It then sets the default message domain and
 * the locale, and finally calls SetUICulture. Any exception along the way is logged rather than
 * thrown, so the caller continues without localization.
 */
using FSLogging;
using LocalizerDotNetAPI;
using System.Reflection;
using System.Globalization;
using System.Windows;
using System.Windows.Markup;

namespace FaceInView.Localization
{
    internal class PoLocalizer
    {
        public void InitializeAssembly(string language)
        {
            try
            {
                var currentLocation = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                Localizer.SetLocalizerDLLDirectory(currentLocation);

                Localizer.FindProductLocaleDirectory(out string localeDirectory, out string productName, language, new[] { "JAWS" });

                if(String.IsNullOrEmpty(localeDirectory))
                    localeDirectory = currentLocation;
                if(String.IsNullOrEmpty(productName))
                    productName = "JAWS";

                Localizer.SetDefaultMessageDomain(productName, localeDirectory);

                Localizer.SetLocaleFromThreeLetterAbbrev(language);

                SetUICulture(language);
            }
            catch (Exception ex)
            {
                Logging.FSLogError(Logger.General, "Error initializing Localization: {0}", ex);
            }
        }

        private void SetUICulture(string language)
        {
            var currentCulture = CultureInfo.CurrentCulture;
            // Only the first two letters are compared, so "ENU" reduces to "EN" and matches the
            // first neutral culture whose Windows abbreviation also starts with "EN"; a code
            // shorter than two characters throws here, and the caller logs it.
            var languageNoSuffix = language.Substring(0, 2);
            // find culture info corresponding to three letter language abbreviation
            foreach (var cultureInfo in CultureInfo.GetCultures(CultureTypes.NeutralCultures))
            {
                if (string.Equals(languageNoSuffix, cultureInfo.ThreeLetterWindowsLanguageName.Substring(0, 2), StringComparison.OrdinalIgnoreCase))
                {
                    // Leave the culture untouched if it already matches the desired language.
                    if (!string.Equals(cultureInfo.TwoLetterISOLanguageName, currentCulture.TwoLetterISOLanguageName, StringComparison.OrdinalIgnoreCase))
                    {
                        CultureInfo.CurrentCulture = cultureInfo;
                        CultureInfo.CurrentUICulture = cultureInfo;
                    }
                    // The loop stops at the first match; if nothing matches, the current culture
                    // stays as it was.
                    break;
                }
            }
            // This runs whether or not a match was found, so WPF elements take the language of
            // whatever the current culture is now; overriding metadata for the same type a second
            // time throws, which the caller catches and logs.
            FrameworkElement.LanguageProperty.OverrideMetadata(
                typeof(FrameworkElement),
                new FrameworkPropertyMetadata(XmlLanguage.GetLanguage(CultureInfo.CurrentCulture.IetfLanguageTag)));
        }
    }
}
