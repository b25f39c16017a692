/*
 * Pairs an integer ID with a display string for list controls, and binds an ArrayList of these
 * pairs to a ListBox or ComboBox so the control shows the text and returns the ID.
 */
using System.Windows.Forms;
using System.Collections;

namespace EVVETIA.GEN.PLayer.FormsUIComponents
{
    public class ListControlEnumeration
    {
        private int m_iId;
        private string m_sDisplayName;

        //
        // Constructor: setting the data based on an enumeration
        //
        public ListControlEnumeration(int id, string displayName)
        {
            m_iId = id;
            m_sDisplayName = displayName;
        }

        //
        // Properties
        //
        public int ID
        {
            get { return m_iId; }
            set { m_iId = value; }
        }

        public string DisplayName
        {
            get { return m_sDisplayName; }
            set { m_sDisplayName = value; }
        }

        //
        // Setting the data in a list control
        //
        public static void setDataInControl(ListControl control, ArrayList data)
        {
            // A null control or list leaves the control unchanged. The member strings must exactly
            // match the DisplayName and ID property names, or binding will not find them.
            if (control == null || data == null)
                return;
            control.DataSource = data;
            control.DisplayMember = "DisplayName";
            control.ValueMember = "ID";
        }
    }
}
