/*
 * A list view item that carries an integer key and a data object alongside its text and subitems.
 * Each constructor passes its display arguments to the matching ListViewItem constructor, then
 * stores the key and data through one shared initializer. Only the text constructor takes a data
 * object; the others leave Data null.
 */
using System.Windows.Forms;
using System.Drawing;

namespace EVVETIA.GEN.PLayer.FormsUIComponents
{
	/// <summary>
	/// Summary description for SymelorListViewItem.
	/// 
	/// This class derives from ListViewItem and adds an extra differntiator.
	/// </summary>
	public class SymelorListViewItem : ListViewItem
	{
		private int m_iDBIndex;
		private object m_oData; 

		#region Constructors

		public SymelorListViewItem()
		{
            // With no arguments the item gets int.MinValue as its key and null data.
            initializeComponent(int.MinValue, null);
		}

		public SymelorListViewItem(int dbKey, object data, string text) : base(text)
		{
			initializeComponent(dbKey, data);
		}

		public SymelorListViewItem(int dbKey, string[] subItems) : base (subItems)
		{
            initializeComponent(dbKey, null);
		}

		public SymelorListViewItem(int dbKey, ListViewItem.ListViewSubItem[] subItems, int imageIndex) : base(subItems, imageIndex)
		{
            initializeComponent(dbKey, null);
		}

		public SymelorListViewItem(int dbKey, string text, int imageIndex) : base(text, imageIndex)
		{
            initializeComponent(dbKey, null);
		}

		public SymelorListViewItem(int dbKey, string[] items, int imageIndex) : base(items, imageIndex)
		{
            initializeComponent(dbKey, null);
		}

		public SymelorListViewItem(int dbKey, string[] items, int imageIndex, Color foreColor, Color backColor, Font font) : base(items, imageIndex, foreColor, backColor, font)
		{
            initializeComponent(dbKey, null);
		}

		#endregion

		private void initializeComponent(int dbKey, object data)
		{
			m_iDBIndex = dbKey;
			m_oData = data;
		}

		/// <summary>
		/// Key and Data stay writable after construction, and nothing here checks that keys are
		/// unique across a list.
		/// </summary>
		public int Key
		{
			get { return m_iDBIndex;}
			set { m_iDBIndex = value;}
		}

		public object Data
		{
			get { return m_oData;}
			set { m_oData=value;}
		}
	}
}
