/*
 * Extends TreeNode with an integer key, an integer type and an arbitrary data object. Every
 * constructor hands these three values to initializeObject. A key or type that a constructor does
 * not take is left as int.MinValue, and data that is not given is left as null; those values mark
 * a field that was never supplied. After construction only Type can change, because Key and Data
 * have getters only.
 */
using System;
using System.Windows.Forms;

namespace EVVETIA.GEN.PLayer.FormsUIComponents
{
	/// <summary>
	/// Summary description for SymelorTreeNode.
	/// </summary>
	public class SymelorDBTreeNode : TreeNode
	{
		/// <summary>
		/// Class Variables
		/// </summary>
		private int m_iDBIdx;
		
		// object type
		private int m_iType;
		
		// any accociated object/data
		private object m_oData;

		#region Class Constructors
		public SymelorDBTreeNode() 
		{
			initializeObject(int.MinValue, int.MinValue, null);
		}

		public SymelorDBTreeNode(string str) : base(str)
		{
			initializeObject(int.MinValue, int.MinValue, null);
		}

		public SymelorDBTreeNode(string str, int key) : base(str)
		{
			initializeObject(key, int.MinValue, null);
		}

		public SymelorDBTreeNode(string str, int key, int type) : base(str)
		{
			initializeObject(key, type, null);
		}

		public SymelorDBTreeNode(string str, int key, int type, object data) : base(str)
		{
			initializeObject(key, type, data);
		}

		/// <summary>
		/// The image indexes go to the base TreeNode; the key, type and data are stored as in the
		/// other constructors.
		/// </summary>
		public SymelorDBTreeNode(string str, int key, int type, object data, int imageIndex, int selectedImageIndex) : base(str, imageIndex, selectedImageIndex)
		{
			initializeObject(key, type, data);
		}
		#endregion

		#region Class Methods
		private void initializeObject(int key, int type, object data)
		{
			m_iDBIdx	= key;
			m_iType		= type;
			m_oData		= data;
		}
		#endregion
		
		#region Class Properties
		public int Key
		{
			get {return m_iDBIdx;}
		}
		
		/// <summary>
		/// Used to identify node type
		/// </summary>
		public int Type
		{
			get {return m_iType;}
			set {m_iType = value;}
		}

		public object Data
		{
			get {return m_oData;}
		}
		#endregion
	}
}
