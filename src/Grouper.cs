/*
 * Paints a group box entirely in OnPaint. The constructor turns on double-buffered user painting
 * and a minimum size, and every property setter stores its field and calls Invalidate so the next
 * paint uses the new value. OnPaint measures the title and lays the box out below half the title
 * height. It then draws the shadow, the background and border, and last a title box over the top
 * border that holds the image and text. All three shapes come from GetRoundedPath, and
 * GetBackgroundBrush fills both the box and, through GetTitleBackgroundBrush, the unpainted title
 * box.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace EVVETIA.GEN.PLayer.FormsUIComponents
{
	/// <summary>
	/// Group box container that draws its title (with an optional image before it), a border with
	/// rounded corners, a plain or gradient background, a title box and a shadow.
	/// </summary>
	public class Grouper : UserControl
	{
		/// <summary>
		/// The first four values equal those of LinearGradientMode, so GetBackgroundBrush casts
		/// straight to it. None lies outside that range and is caught before the cast.
		/// </summary>
		public enum GroupBoxGradientMode
		{
			None = 4,
			BackwardDiagonal = 3,
			ForwardDiagonal = 2,
			Horizontal = 0,
			Vertical = 1
		}

		#region Class Variables
		private Color m_BackgroundColor = Color.White;
		private Color m_BackgroundGradientColor = Color.White;
		private GroupBoxGradientMode m_BackgroundGradientMode = GroupBoxGradientMode.None;
		private Color m_BorderColor = Color.Black;
		private float m_fBorderThickness = 1F;
		private Color m_CustomGroupBoxColor = Color.White;
		private Image m_GroupImage = null;
		private string m_sGroupTitle = string.Empty;
		private bool m_bPaintGroupBox = false;
		/// <summary>
		/// Also shifts the title box right, which starts max(radius, 4) + 4 pixels past the box's
		/// left edge. Zero or a negative value gives square corners.
		/// </summary>
		private int m_iRoundCorners = 10;
		private Color m_ShadowColor = Color.DarkGray;
		private bool m_bShadowControl = false;
		private int m_iShadowThickness = 3;
		#endregion

		public Grouper()
		{
			// ResizeRedraw repaints everything on resize, which the layout needs because every
			// shape depends on Width and Height. The double-buffer styles draw off screen to avoid
			// flicker.
			SetStyle(ControlStyles.DoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint
				| ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor, true);
			// Smaller sizes are raised to these; the tests set 10 by 10 and read these minimums
			// back.
			MinimumSize = new Size(GroupBoxConstants.MinControlWidth, GroupBoxConstants.MinControlHeight);
		}

		#region Properties
		/// <summary>
		/// Every setter stores the value and invalidates, and none checks its input, so any value
		/// reaches OnPaint unchanged.
		/// </summary>
		[Category("Grouper"), Description("Background color of the group box.")]
		public Color BackgroundColor
		{
			get { return m_BackgroundColor; }
			set { m_BackgroundColor = value; Invalidate(); }
		}

		[Category("Grouper"), Description("Second color of the background gradient.")]
		public Color BackgroundGradientColor
		{
			get { return m_BackgroundGradientColor; }
			set { m_BackgroundGradientColor = value; Invalidate(); }
		}

		[Category("Grouper"), Description("Direction of the background gradient; None paints BackgroundColor alone.")]
		public GroupBoxGradientMode BackgroundGradientMode
		{
			get { return m_BackgroundGradientMode; }
			set { m_BackgroundGradientMode = value; Invalidate(); }
		}

		[Category("Grouper"), Description("Color of the border.")]
		public Color BorderColor
		{
			get { return m_BorderColor; }
			set { m_BorderColor = value; Invalidate(); }
		}

		[Category("Grouper"), Description("Thickness of the border.")]
		public float BorderThickness
		{
			get { return m_fBorderThickness; }
			set { m_fBorderThickness = value; Invalidate(); }
		}

		[Category("Grouper"), Description("Color of the title box when PaintGroupBox is on.")]
		public Color CustomGroupBoxColor
		{
			get { return m_CustomGroupBoxColor; }
			set { m_CustomGroupBoxColor = value; Invalidate(); }
		}

		[Category("Grouper"), Description("Image drawn before the title.")]
		public Image GroupImage
		{
			get { return m_GroupImage; }
			set { m_GroupImage = value; Invalidate(); }
		}

		[Category("Grouper"), Description("Title of the group box.")]
		public string GroupTitle
		{
			get { return m_sGroupTitle; }
			set { m_sGroupTitle = value; Invalidate(); }
		}

		[Category("Grouper"), Description("Fill the title box with CustomGroupBoxColor.")]
		public bool PaintGroupBox
		{
			get { return m_bPaintGroupBox; }
			set { m_bPaintGroupBox = value; Invalidate(); }
		}

		[Category("Grouper"), Description("Radius of the rounded corners; 0 gives square corners.")]
		public int RoundCorners
		{
			get { return m_iRoundCorners; }
			set { m_iRoundCorners = value; Invalidate(); }
		}

		[Category("Grouper"), Description("Color of the shadow.")]
		public Color ShadowColor
		{
			get { return m_ShadowColor; }
			set { m_ShadowColor = value; Invalidate(); }
		}

		[Category("Grouper"), Description("Draw a shadow under the group box.")]
		public bool ShadowControl
		{
			get { return m_bShadowControl; }
			set { m_bShadowControl = value; Invalidate(); }
		}

		[Category("Grouper"), Description("Offset of the shadow.")]
		public int ShadowThickness
		{
			get { return m_iShadowThickness; }
			set { m_iShadowThickness = value; Invalidate(); }
		}
		#endregion

		#region Painting
		protected override void OnPaint(PaintEventArgs e)
		{
			Graphics g = e.Graphics;
			g.SmoothingMode = SmoothingMode.AntiAlias;

			string sTitle = m_sGroupTitle == null ? string.Empty : m_sGroupTitle;
			SizeF oTitleSize = g.MeasureString(sTitle, Font);
			int iImageWidth = m_GroupImage == null ? 0 : 16;
			// The taller of the text and the image, plus 4. For example, a 15 px font with an
			// image gives max(15, 16) + 4 = 20.
			int iTitleHeight = Math.Max((int)oTitleSize.Height, iImageWidth) + 4;
			int iShadow = m_bShadowControl ? m_iShadowThickness : 0;
			int iHalfPen = (int)Math.Ceiling(m_fBorderThickness / 2);

			// The box's top edge runs through the middle of the title box.
			Rectangle oBox = new Rectangle(iHalfPen, iTitleHeight / 2, Width - 1 - iShadow - 2 * iHalfPen,
				Height - 1 - iShadow - iTitleHeight / 2 - iHalfPen);
			// In the tests' 200 by 120 control, with thickness 2 (half pen 1), shadow 4 and a 19
			// px title, the box is at 1, 9 and measures 193 by 105. When no box fits, nothing is
			// drawn, not even the title.
			if (oBox.Width <= 0 || oBox.Height <= 0)
				return;

			// Filled first so the box covers it, which leaves only the offset strip at the right
			// and bottom visible.
			if (m_bShadowControl)
			{
				Rectangle oShadow = oBox;
				oShadow.Offset(iShadow, iShadow);
				using (GraphicsPath oShadowPath = GetRoundedPath(oShadow, m_iRoundCorners))
				using (Brush oShadowBrush = new SolidBrush(m_ShadowColor))
					g.FillPath(oShadowBrush, oShadowPath);
			}

			using (GraphicsPath oPath = GetRoundedPath(oBox, m_iRoundCorners))
			{
				using (Brush oBack = GetBackgroundBrush(oBox))
					g.FillPath(oBack, oPath);
				using (Pen oBorder = new Pen(m_BorderColor, m_fBorderThickness))
					g.DrawPath(oBorder, oPath);
			}

			// Title box, drawn over the top border; none when there is no title or image.
			if (sTitle.Length == 0 && m_GroupImage == null)
				return;
			// Y is 0, so the box's top edge at iTitleHeight / 2 runs through the middle of this
			// box. With radius 10 and box X 1 it starts at x 15, and with radius 0 at x 9. The
			// width leaves 5 px before the image or text and 5 px after.
			Rectangle oTitleBox = new Rectangle(oBox.X + Math.Max(m_iRoundCorners, 4) + 4, 0,
				iImageWidth + (int)oTitleSize.Width + 10, iTitleHeight);
			using (GraphicsPath oTitlePath = GetRoundedPath(oTitleBox, Math.Min(m_iRoundCorners, iTitleHeight / 2)))
			{
				// Without PaintGroupBox, the title box takes the box's background colours along
				// its top edge, so it blends in and hides the piece of border under the title.
				// Either brush is disposed here.
				using (Brush oTitleBack = m_bPaintGroupBox ? (Brush)new SolidBrush(m_CustomGroupBoxColor) : GetTitleBackgroundBrush(oBox))
					g.FillPath(oTitleBack, oTitlePath);
				if (m_bPaintGroupBox)
					using (Pen oBorder = new Pen(m_BorderColor, m_fBorderThickness))
						g.DrawPath(oBorder, oTitlePath);
			}

			int iTextX = oTitleBox.X + 5;
			if (m_GroupImage != null)
			{
				// The image is scaled to 16 by 16 and centred vertically; a title height of 20
				// puts it 2 px down.
				g.DrawImage(m_GroupImage, iTextX, oTitleBox.Y + (iTitleHeight - 16) / 2, 16, 16);
				iTextX += 16;
			}
			using (Brush oText = new SolidBrush(ForeColor))
				g.DrawString(sTitle, Font, oText, iTextX, oTitleBox.Y + (iTitleHeight - oTitleSize.Height) / 2);
		}

		/// <summary>
		/// Returns a new brush that the caller must dispose. The gradient spans oBox, so its two
		/// colours sit at the box's edges in the chosen direction.
		/// </summary>
		private Brush GetBackgroundBrush(Rectangle oBox)
		{
			if (m_BackgroundGradientMode == GroupBoxGradientMode.None)
				return new SolidBrush(m_BackgroundColor);
			return new LinearGradientBrush(oBox, m_BackgroundColor, m_BackgroundGradientColor,
				(LinearGradientMode)m_BackgroundGradientMode);
		}

		/// <summary>
		/// The background's colours along the box's top edge, the same on every row: a gradient
		/// brush would repeat above the box it was made for.
		/// </summary>
		private Brush GetTitleBackgroundBrush(Rectangle oBox)
		{
			// Paints one row of the background into a bitmap as wide as the box. The transform
			// maps the box's top-left corner to bitmap pixel 0, 0.
			using (Bitmap oRow = new Bitmap(oBox.Width, 1))
			{
				using (Graphics g = Graphics.FromImage(oRow))
				using (Brush oBack = GetBackgroundBrush(oBox))
				{
					g.TranslateTransform(-oBox.X, -oBox.Y);
					g.FillRectangle(oBack, oBox.X, oBox.Y, oBox.Width, 1);
				}
				// The texture repeats that row downward; shifting it by oBox.X lines column 0 up
				// with the box's left edge again.
				TextureBrush oTitleBack = new TextureBrush(oRow);
				oTitleBack.TranslateTransform(oBox.X, 0);
				return oTitleBack;
			}
		}

		/// <summary>
		/// Rectangle outline whose corners are arcs of GroupBoxConstants.SweepAngle degrees with
		/// the given radius.
		/// </summary>
		private static GraphicsPath GetRoundedPath(Rectangle r, int iRadius)
		{
			GraphicsPath oPath = new GraphicsPath();
			// d is the corner diameter, capped by the shorter side so opposite arcs cannot cross.
			// Radius 10 in a 20 px high title box gives d = 20.
			int d = Math.Min(iRadius * 2, Math.Min(r.Width, r.Height));
			if (d <= 0)
			{
				oPath.AddRectangle(r);
				return oPath;
			}
			// Arcs start at 180, 270, 0 and 90 degrees, taking the top-left, top-right,
			// bottom-right and bottom-left corners in turn. AddArc joins each arc to the previous
			// one with a straight line, and CloseFigure adds the last edge.
			oPath.AddArc(r.X, r.Y, d, d, 180, GroupBoxConstants.SweepAngle);
			oPath.AddArc(r.Right - d, r.Y, d, d, 270, GroupBoxConstants.SweepAngle);
			oPath.AddArc(r.Right - d, r.Bottom - d, d, d, 0, GroupBoxConstants.SweepAngle);
			oPath.AddArc(r.X, r.Bottom - d, d, d, 90, GroupBoxConstants.SweepAngle);
			oPath.CloseFigure();
			return oPath;
		}
		#endregion
	}
}
