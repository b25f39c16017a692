using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading;
using System.Drawing;
using System.Drawing.Drawing2D;



namespace EVVETIA.GEN.PLayer.FormsUIComponents
{
	/// <summary>
	/// AnimationCheckBox animates the checkbox and changes state in turns to
	/// check and uncheck. If the state Checking set then, it animates the
	/// light of animation check box changing from  beginColor to endColor
	/// and viceversa.
	/// Supports gradient background painting.
	/// </summary>
	public class AnimationCheckBox : Control
	{
		// default 
		private const int DEF_WIDTH = 30;
		/// <summary>
		/// These default sizes are also the design grid for m_Points. Check marks at other sizes
		/// are scaled relative to 16 by 16.
		/// </summary>
		private const int DEF_HEIGHT = 18;
		private const int DEF_CHECKBOXSIZEX = 16;
		private const int DEF_CHECKBOXSIZEY = 16;

		//
		// states
		public enum ANICHECKSTATE
		{
			UNCHECKED,CHECKING,CHECKED
		}

		public enum CHECKBOXALIGN
		{
			TopLeft=0,
			MiddleLeft,
			BottomLeft,
			TopRight,
			MiddleRight,
			BottomRight			
		}

		// Variables 
		// Designer support
		private IContainer components;
		private System.Windows.Forms.Timer m_timer;
		// Colors 
		private Color m_col1;
		private Color m_col2;
		// States
		private ANICHECKSTATE m_curState = ANICHECKSTATE.UNCHECKED;
		//
		private int xloc =0;
		private Size m_szAnimationCheckBox = new Size(DEF_CHECKBOXSIZEX,DEF_CHECKBOXSIZEY);
		private Bitmap m_bmCheckBox = null;
		private Region m_clipCheckBoxRegion = null;
		private StringFormat m_fmtText = new StringFormat();
		private CHECKBOXALIGN m_alignCheckBox = CHECKBOXALIGN.MiddleLeft;
		private ContentAlignment m_alignText = ContentAlignment.MiddleLeft;
		private Rectangle m_rtCheckBox = new Rectangle();
		private Rectangle m_rtText = new Rectangle();
		private Point[] m_Points = null;
	
		// Constructors
		public AnimationCheckBox()
		{
			SetStyle( ControlStyles.AllPaintingInWmPaint, true );
			SetStyle( ControlStyles.DoubleBuffer, true );
			SetStyle( ControlStyles.SupportsTransparentBackColor, true );
			SetStyle( ControlStyles.UserPaint, true );
			SetStyle( ControlStyles.ResizeRedraw, true );

			AdjustTextFormat(ContentAlignment.MiddleLeft);
			Top = 0; Left = 0;
			Width = DEF_WIDTH;Height = DEF_HEIGHT;
			m_col1 = Color.Black;
			m_col2 = Color.LightBlue;
	
			// The outline of the check mark on a 16 by 16 grid. The last point repeats the first,
			// which closes the polygon.
			m_Points = new Point[7];
			m_Points[0] = new Point(0,6);
			m_Points[1] = new Point(5,10);
			m_Points[2] = new Point(15,0);
			m_Points[3] = new Point(15,4);
			m_Points[4] = new Point(5,15);
			m_Points[5] = new Point(0,10);
			m_Points[6] = new Point(0,6);
			
			// This runs before InitializeComponent and reads Handle, so the window handle is
			// created at this point in the constructor.
			MakeGradientCheckBoxBrush();
			AdjustCheckImageRegion();	
			InitializeComponent();
			// The timer starts even though the state is UNCHECKED. It keeps invalidating the check
			// box area until CHECKSTATE is next set.
			m_timer.Enabled = true;			
		}

		#region Designer support

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.m_timer =
				new System.Windows.Forms.Timer(this.components);
			this.m_timer.Tick +=
				new System.EventHandler(this.m_timer_Tick);

		}
		#endregion
		
		/// <summary>
		/// Gets/Sets the states of AnimationCheckBox
		/// </summary>
		[Category("Ani-Progress Checkbox Property"),
			Description("Gets or sets state of Ani-Checkbox")]
		public ANICHECKSTATE CHECKSTATE
		{
			get
			{
				return m_curState;
			}
			set
			{
				m_curState = value;
				// Only CHECKING animates. CHECKED keeps the gradient frozen at the current xloc,
				// and UNCHECKED hides the mark.
				if( m_curState == ANICHECKSTATE.CHECKING )
					m_timer.Enabled = true;
				else
				{
					m_timer.Enabled = false;
					this.Invalidate();
				} 
			}
		}

		/// <summary>
		/// Gets/Sets the size of check box region image
		/// </summary>
		[Category("Ani-Progress Checkbox Property"),
			Description("Gets or sets size of Ani-Propgress Checkbox")]
		public Size CheckBitmapSize
		{
			get
			{
				return m_szAnimationCheckBox;
			}
            // Bitmap, clip region and rectangles all depend on this size, so all three are rebuilt
            // before the repaint.
            set
            {
                m_szAnimationCheckBox = value;
                AdjustAnimationCheckBoxRect_TextRect();
                AdjustCheckImageRegion();
                MakeGradientCheckBoxBrush();
                this.Invalidate();
            }
		}

		/// <summary>
		/// Gets/Sets the CheckBoxAlign of Animcation checkbox.
		/// You can specify the location of checkbox to be shifted to the 
		/// left,right, middle of left and right e.t.c
		/// </summary>
		
		[Category("Ani-Progress Checkbox Property"),
		Description("Gets or sets the location of checkbox")]
		public CHECKBOXALIGN CheckBoxAlign
		{
			get
			{
				return m_alignCheckBox;
			}
			set
			{
				m_alignCheckBox = value;
				AdjustAnimationCheckBoxRect_TextRect();
				Invalidate();
			}
		}

		/// <summary>
		/// Gets/Sets the align of Text (Possibly text shown on the right or left
		/// side or in the center.
		/// </summary>
		[Category("Ani-Progress Checkbox Property"),
			Description("Gets or sets the Align of Text in the Ani-Progress check box")]
		public ContentAlignment TextAlign
		{
			get
			{
				return m_alignText;
			}
			set
			{
				m_alignText = value;
				AdjustTextFormat(m_alignText);
				Invalidate();
			}
		}
		/// <summary>
		/// Gets/Sets the beginning color (left) of gradient color
		/// range.
		/// </summary>
		[Category("Animcation Checkbox Property"),
			Description("Gets or sets the starting color of the gradient for Animation CheckBox")]
		public Color BeginGradientColor
		{
			get
			{
				return m_col1;
			}
			set
			{
				m_col1 = value;
				MakeGradientCheckBoxBrush();
				Invalidate();
			}
		}
		/// <summary>
		/// Gets/Sets the ending color of gradient range (Right)
		/// </summary>
		[Category("Animcation Checkbox Property"),
			Description("Gets or sets the ending color of the gradient for Animation CheckBox")]
		public Color EndGradientColor
		{
			get
			{
				return m_col2;
			}
			set
			{
				m_col2 = value;
				MakeGradientCheckBoxBrush();
				Invalidate();
			}
		}
		// override OnTextChanged event to invalidate the control and handle text changes
		protected override void OnTextChanged(EventArgs e)
		{
			Invalidate();
			base.OnTextChanged(e);
		}
		// override Resize event to invalidate the control and adjusting region
		protected override void OnSizeChanged(EventArgs e)
		{
			// Only the layout rectangles are recomputed here. The gradient bitmap keeps the size
			// it had, since it follows CheckBitmapSize and not the control size.
			AdjustAnimationCheckBoxRect_TextRect();
			base.OnSizeChanged(e);

		}
		// override OnPaint method to implement own painting
		protected override void OnPaint ( PaintEventArgs e )
		{
			base.OnPaint(e);
			Rectangle rtText, rtCheckRegion;
			Graphics g;

			g = e.Graphics;
			rtCheckRegion = m_rtCheckBox;
			rtText = m_rtText;
			SolidBrush br = new SolidBrush(ForeColor);
			g.DrawString(Text,Font,br,rtText, m_fmtText);
			br.Dispose();

			if (m_curState == ANICHECKSTATE.UNCHECKED ) 
				return;

			// The region is cloned because Translate changes it in place, and the cached region
			// must stay at the origin.
			Region checkRegion = (Region)m_clipCheckBoxRegion.Clone();
			checkRegion.Translate(rtCheckRegion.Left,rtCheckRegion.Top);

			Region saveRegion = g.Clip;
			g.Clip = checkRegion;
			Rectangle rtRight = 
				new Rectangle(0,0,
				rtCheckRegion.Width,rtCheckRegion.Height);

			// The bitmap is drawn twice so it wraps around. The first copy is shifted right by
			// xloc, and the second fills the gap with the bitmap's last xloc columns. For example,
			// with width 16 and xloc 5, source columns 0 to 15 go to x+5 and columns 11 to 15 go
			// to x+0.
			Rectangle rtLeft = rtRight;
			rtLeft.X = rtRight.Width-xloc;
			rtLeft.Width = xloc;
			g.DrawImage(m_bmCheckBox,
				rtCheckRegion.Left+xloc,rtCheckRegion.Top,
				rtRight,GraphicsUnit.Pixel);

			g.DrawImage(m_bmCheckBox,
				rtCheckRegion.Left,rtCheckRegion.Top,
				rtLeft,GraphicsUnit.Pixel);

			g.Clip = saveRegion;		
			saveRegion.Dispose();
			checkRegion.Dispose();
		}

		#region Helping Methods

		// Change text format basing upon Text Align

		// AdjustTextFormat
		private void AdjustTextFormat(ContentAlignment ca)
		{

			if (ca == ContentAlignment.TopLeft ||
				ca == ContentAlignment.TopCenter ||
				ca == ContentAlignment.TopRight )
				m_fmtText.LineAlignment = StringAlignment.Near;

			if (ca == ContentAlignment.MiddleLeft ||
				ca == ContentAlignment.MiddleCenter ||
				ca == ContentAlignment.MiddleRight )
				m_fmtText.LineAlignment = StringAlignment.Center;

			if (ca == ContentAlignment.BottomLeft ||
				ca == ContentAlignment.BottomCenter ||
				ca == ContentAlignment.BottomRight )
				m_fmtText.LineAlignment = StringAlignment.Far;

			if (ca == ContentAlignment.TopLeft ||
				ca == ContentAlignment.MiddleLeft ||
				ca == ContentAlignment.BottomLeft )
				m_fmtText.Alignment = StringAlignment.Near;

			if (ca == ContentAlignment.TopCenter ||
				ca == ContentAlignment.MiddleCenter ||
				ca == ContentAlignment.BottomCenter )
				m_fmtText.Alignment = StringAlignment.Center;

			if (ca == ContentAlignment.TopRight ||
				ca == ContentAlignment.MiddleRight ||
				ca == ContentAlignment.BottomRight )
				m_fmtText.Alignment = StringAlignment.Far;

		}



		// AdjustAnimationCheckBoxRect_TextRect
		// Itselft decides and adjusts the rectangle where the Animation Check box is
		// shown and ccarived rectangle is text rectangle for showing text.
		private void AdjustAnimationCheckBoxRect_TextRect()
		{
			Rectangle rtTotal = ClientRectangle;
			Rectangle rtCheckBox = 
				new Rectangle(0,0,DEF_CHECKBOXSIZEX,DEF_CHECKBOXSIZEY);

			rtCheckBox.Width = m_szAnimationCheckBox.Width;
			rtCheckBox.Height = m_szAnimationCheckBox.Height;
			
			// The text area is the control width minus the check box width. For a right-aligned
			// box it starts at 0, and for a left-aligned box it starts just after the box.
			Rectangle rtText = 
				new Rectangle(0,0,
				rtTotal.Width-rtCheckBox.Width,rtTotal.Height);

			if (m_alignCheckBox == CHECKBOXALIGN.MiddleLeft ||
				m_alignCheckBox == CHECKBOXALIGN.TopLeft    ||
				m_alignCheckBox == CHECKBOXALIGN.BottomLeft )
			{
				rtCheckBox.X = 0;
				rtText.X = rtCheckBox.Width;
			}
			else
			{
				rtCheckBox.X = rtTotal.Width - rtCheckBox.Width;
			}

			
			// Top alignments keep Y at 0. Middle centres the box, so with height 18 and box height
			// 16, Y = 9 - 8 = 1.
			if (m_alignCheckBox == CHECKBOXALIGN.MiddleLeft ||
				m_alignCheckBox == CHECKBOXALIGN.MiddleRight )
			{
				rtCheckBox.Y = rtTotal.Height/2 - rtCheckBox.
					Height/2;
			}

			if (m_alignCheckBox == CHECKBOXALIGN.BottomLeft ||
				m_alignCheckBox == CHECKBOXALIGN.BottomRight )
			{
				rtCheckBox.Y = rtTotal.Height - rtCheckBox.Height;
			}


			m_rtCheckBox = rtCheckBox;
			m_rtText = rtText;
		}

		//AdjustCheckImageRegion
		// Arrives Region from Point Array
		private void AdjustCheckImageRegion()
		{

			GraphicsPath gp;
			gp = new GraphicsPath();
			Point[] points = new Point[m_Points.Length];
			m_Points.CopyTo(points,0);
			for(int i=0;i<points.Length;i++)
			{
				// Integer scaling from the 16 by 16 grid, which can truncate. For example, with
				// width 24, X 5 becomes 5*24/16 = 7.
				points[i].X = 
					(points[i].X * m_szAnimationCheckBox.Width)/DEF_CHECKBOXSIZEX;

				points[i].Y = 
					(points[i].Y * m_szAnimationCheckBox.Height)/DEF_CHECKBOXSIZEY;
			}

			gp.AddLines(points);
			if (m_clipCheckBoxRegion != null) m_clipCheckBoxRegion.Dispose();
			m_clipCheckBoxRegion = new Region(gp);
		}

		// Prepares to gradient Brush to be rendered on Animation CheckBox
		private void MakeGradientCheckBoxBrush()
		{
			if (m_bmCheckBox!=null) m_bmCheckBox.Dispose();

			Graphics g = null;
			Graphics screenGH = null;

			AdjustAnimationCheckBoxRect_TextRect();

			Rectangle rtCheckBox = m_rtCheckBox;
			
			// Each half is one pixel wider than half the box, so the two gradients overlap and
			// integer division leaves no unpainted column. With width 16, rt1 covers 0 to 8 and
			// rt2 covers 8 to 16, which makes the colours run begin to end to begin. Because the
			// bitmap starts and ends on the same colour, the wrap in OnPaint shows no seam.
			Rectangle rt1 = new Rectangle(
				0,0,rtCheckBox.Width/2+1,rtCheckBox.Height);

			Rectangle rt2 = new Rectangle(
				rtCheckBox.Width/2,
				0,rtCheckBox.Width/2+1,rtCheckBox.Height);

			// Gradient brush
			LinearGradientBrush fillBrush1 = new LinearGradientBrush(
				rt1,m_col1,m_col2,LinearGradientMode.Horizontal);

			LinearGradientBrush fillBrush2 = new LinearGradientBrush(
				rt2,m_col2,m_col1,LinearGradientMode.Horizontal);

			// The bitmap takes the screen's resolution from this Graphics.
			screenGH = Graphics.FromHwnd(Handle);
			m_bmCheckBox = 
				new Bitmap(rtCheckBox.Width,rtCheckBox.Height,screenGH);

			screenGH.Dispose();
			g = Graphics.FromImage(m_bmCheckBox);

			g.FillRectangle(fillBrush2,rt2);
			// rt1 is filled last, so at the shared column the left half wins.
			g.FillRectangle(fillBrush1,rt1);
			g.Dispose();
			fillBrush1.Dispose();fillBrush2.Dispose();
		}

		// timer tick event
		private void m_timer_Tick(object sender, EventArgs e)
		{
			xloc++; 
			// xloc stays in the range 0 to width-1, giving one full scroll of the gradient per
			// width's worth of ticks.
			if (xloc >= m_rtCheckBox.Width)
			{
				xloc = 0;
			}
			// Only the check box area is repainted on each tick, not the text.
			Invalidate(m_rtCheckBox);
		}

		#endregion
	}
}
