using System;
using System.Collections;
using System.Text.RegularExpressions;


namespace ListViewSorter
{

    public class NumberCaseInsensitiveComparer : CaseInsensitiveComparer
    {
        public NumberCaseInsensitiveComparer()
            : base()
        {
        }

        /// <summary>
        /// Defers to the case-insensitive base comparison under the current culture, so "Door" and
        /// "door" compare equal.
        /// </summary>
        public int Compare(Object x, Object y)
        {
            return base.Compare(x, y);
        }


        private bool IsWholeNumber(string strNumber)
        {

            Regex objNotWholePattern = new Regex("[^0-9]");
            return !objNotWholePattern.IsMatch(strNumber);

        }
    }
}
