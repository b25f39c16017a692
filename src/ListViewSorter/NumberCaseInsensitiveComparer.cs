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
        /// Two whole numbers compare by value, so "2" sorts before "10". Anything else defers to
        /// the case-insensitive base comparison under the current culture, so "Door" and "door"
        /// compare equal.
        /// </summary>
        public int Compare(Object x, Object y)
        {
            string sX = x as string;
            string sY = y as string;
            if (sX != null && sY != null && sX.Length > 0 && sY.Length > 0 && IsWholeNumber(sX) && IsWholeNumber(sY))
                return Decimal.Parse(sX).CompareTo(Decimal.Parse(sY));
            return base.Compare(x, y);
        }


        private bool IsWholeNumber(string strNumber)
        {

            Regex objNotWholePattern = new Regex("[^0-9]");
            return !objNotWholePattern.IsMatch(strNumber);

        }
    }
}
