using System;
using System.Diagnostics;
using System.Reflection;

namespace EVVETIA.GEN.Tools
{
    /// <summary>
    /// Languages of the multilingual strings. English is spelled three ways by the controls, so
    /// the other spellings are aliases of ENGLISH.
    /// </summary>
    public enum eSymelorLanguages
    {
        ENGLISH,
        FRENCH,
        English = ENGLISH,
        eLanguage_English = ENGLISH
    }

    public class EVVETIATools
    {
        /// <summary>
        /// Last value of a range of count values that starts at start and steps by increment.
        /// An overflow throws OverflowException.
        /// </summary>
        public static int GetEndOfRange(int start, int increment, int count)
        {
            return checked(start + increment * (count - 1));
        }

        /// <summary>
        /// File version of the program's entry assembly, or an empty string when there is none.
        /// </summary>
        public string GetTopVersion()
        {
            Assembly oTop = Assembly.GetEntryAssembly();
            if (oTop == null)
                return string.Empty;
            return FileVersionInfo.GetVersionInfo(oTop.Location).FileVersion;
        }
    }
}
