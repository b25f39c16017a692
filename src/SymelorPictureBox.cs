using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
namespace EVVETIA.GEN.PLayer.FormsUIComponents
{
	/// <summary>
	/// Summary description for SymelorPictureBox.
	/// </summary>
	public class SymelorPictureBox : PictureBox
	{
		/// <summary>
		/// Yellow pixels become transparent when SetTransparency is called.
		/// </summary>
		private System.Drawing.Color m_ImageTransparentColor = System.Drawing.Color.Yellow;

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public SymelorPictureBox()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

        #region Cleanup/Dispose
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
        #endregion
		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}
		#endregion
        #region Public Properties
        [Category("SymelorPictureBox"),
        Browsable(true),
        DefaultValue(typeof(System.Drawing.Color), "Yellow"),
        Description("Specifies the transparent color on the item's image for the images that support transparency")]
        public System.Drawing.Color ImageTransparentColor
        {
            get { return  m_ImageTransparentColor;}
            set { m_ImageTransparentColor = value; }
        }
        #endregion
        #region Public Methods
        /// <summary>
        /// Copies the image into a new Bitmap and makes the chosen color transparent. Changing
        /// ImageTransparentColor alone changes nothing until this runs again. The previous Image is
        /// replaced but not disposed.
        /// </summary>
        public void SetTransparency()
        {
            if (this.Image != null)
            {
                System.Drawing.Bitmap bitmap = new Bitmap(this.Image);
                // Each call starts from the current Image, so a color made transparent earlier
                // stays transparent.
                bitmap.MakeTransparent(m_ImageTransparentColor);
                this.Image = bitmap;
            }
        }
        #endregion
	}
}
