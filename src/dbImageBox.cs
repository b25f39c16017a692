using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;

namespace EVVETIA.GEN.PLayer.FormsUIComponents
{
	/// <summary>
	/// Summary description for dbImageBox.
	/// </summary>
	public class dbImageBox : System.Windows.Forms.PictureBox
	{
		private string m_ImagePath;

		private System.ComponentModel.Container components = null;

		public dbImageBox()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		#endregion

		protected override void OnPaint(PaintEventArgs pe)
		{
			// Calling the base class OnPaint
			base.OnPaint(pe);

		}

		public string ImagePath
		{
			get
			{
				return m_ImagePath;
			}
			// Only a changed path reloads. A path to a missing file clears the image without a
			// message. To reload the same path after the file changes, call UpdateImage.
			set
			{
				if (value != m_ImagePath)
				{
					m_ImagePath = value;
					if (System.IO.File.Exists(value))
						UpdateImage();
					else
						Image = null;
				}
			}
		}

		public void UpdateImage()
		{
			try
			{
				// Image.FromFile keeps the file locked while the image is in use, so the image it
				// replaces is disposed. A failed load shows the exception text and leaves the box
				// empty.
				Image oldImage = Image;
				Image = Image.FromFile(ImagePath);
				if (oldImage != null) oldImage.Dispose();
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
				Image=null;
			}
		}
	}
}
