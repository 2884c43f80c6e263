// Engine stand-in (UnityEngine.Application): the system language follows the current UI culture.
using System.Globalization;

namespace UnityEngine
{
    public static class Application
    {
        public static SystemLanguage systemLanguage =>
            CultureInfo.CurrentUICulture.TwoLetterISOLanguageName == "ru" ? SystemLanguage.Russian : SystemLanguage.English;
    }
}
