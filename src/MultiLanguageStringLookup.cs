/*
 * Returns the localized string for a token and language. The language picks the French or English
 * resource class, and the token picks the entry within it.
 */
using System;
using EVVETIA.GEN.Tools;

namespace EVVETIA.GEN.PLayer.FormsUIComponents
{
    static class MultiLanguageStringLookup
    {

        /// <summary>
        /// Method to lookup the multilingual string resources, and return the string specified by the token
        /// </summary>
       
        public static  string GetString(string token, eSymelorLanguages lang)
        {
            string strRet = String.Empty;

            switch (lang)
            {
                case eSymelorLanguages.FRENCH:
                    switch (token)
                    {
                        case "strFILTER_WARNING_MESSAGE": strRet = Strings_fr.strFILTER_WARNING_MESSAGE; break;
                        case "strSymelorMessageBox_DoNotAskAgain": strRet = Strings_fr.strSymelorMessageBox_DoNotAskAgain; break;

                        // A token with no case returns String.Empty instead of failing, so each
                        // new token needs a case in both the French and English switches.
                        default: break;
                    }
                    break;

                case eSymelorLanguages.ENGLISH:
                // Any language other than FRENCH, including values not defined in the enum, uses
                // the English table.
                default:
                    switch (token)
                    {
                        case "strFILTER_WARNING_MESSAGE": strRet = Strings_en.strFILTER_WARNING_MESSAGE; break;
                        case "strSymelorMessageBox_DoNotAskAgain": strRet = Strings_en.strSymelorMessageBox_DoNotAskAgain; break;

                        default: break;
                    }
                    break;
            }
            return strRet;
        }
    }
}
