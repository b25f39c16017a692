/*
 * Orders ListViewItems by ImageIndex and then by Text using NumberCaseInsensitiveComparer, so
 * items with the same icon sort numerically when both texts are digits ("2" before "10").
 * Arguments that are not ListViewItems throw on the cast.
 */
using System.Collections;
using System.Windows.Forms;

namespace ListViewSorter
{
    public class ImageTextComparer : IComparer
    {
        private NumberCaseInsensitiveComparer ObjectCompare;

        public ImageTextComparer()
        {
            ObjectCompare = new NumberCaseInsensitiveComparer();
        }

        public int Compare(object x, object y)
        {
            int imageX;
            int imageY;

            // Cast the objects to be compared to ListViewItem objects
            ListViewItem ListItemX = (ListViewItem)x;
            imageX = ListItemX.ImageIndex;

            ListViewItem ListItemY = (ListViewItem)y;
            imageY = ListItemY.ImageIndex;

            // Compare the two items
            if (imageX < imageY)
            {
                return (-1);
            }
            else if (imageX == imageY)
            {
                // Equal icons fall back to comparing text, where "door" equals "Door".
                return ObjectCompare.Compare(ListItemX.Text, ListItemY.Text);
            }
            else
            {
                return (1);
            }
        }
    }
}
