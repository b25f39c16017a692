/*
 * Tests Grouper by snapshotting a shown instance and checking single pixels against its settings,
 * then changing properties and snapshotting again.
 */
using System.Drawing;
using System.Windows.Forms;
using EVVETIA.GEN.PLayer.FormsUIComponents;
using Xunit;

public class GrouperTests
{
    [Fact]
    public void DrawsBorderBackgroundTitleAndShadowAndHoldsChildren()
    {
        Host.Run(() =>
        {
            // Square corners, a 2 px red border and a 4 px lime shadow on a 200 by 120 control put
            // the border at x 1 and the shadow strip out to x 198.
            Grouper g = new Grouper
            {
                Size = new Size(200, 120), GroupTitle = "Doors", RoundCorners = 0,
                BorderColor = Color.Red, BorderThickness = 2, BackgroundColor = Color.Blue,
                ShadowControl = true, ShadowColor = Color.Lime, ShadowThickness = 4
            };
            Button child = new Button { Text = "child", Location = new Point(20, 60) };
            g.Controls.Add(child);
            using (Form f = Host.Show(g))
            {
                using (Bitmap bmp = Host.Snap(g))
                {
                    Assert.True(Host.Near(Color.Red, bmp.GetPixel(1, 60)));
                    Assert.True(Host.Near(Color.Blue, bmp.GetPixel(150, 40)));
                    Assert.True(Host.Near(Color.Lime, bmp.GetPixel(198, 60)));
                    int dark = 0;
                    for (int x = 10; x < 60; x++)
                        for (int y = 0; y < 16; y++)
                            if (bmp.GetPixel(x, y).GetBrightness() < 0.3) dark++;
                    Assert.True(dark > 10, "title text drawn");
                }
                Assert.True(child.Visible && child.Parent == g);

                // A horizontal blue-to-yellow gradient puts yellow near the right edge. The
                // painted title box starts at x 9, because radius 0 gives 1 + max(0, 4) + 4.
                g.BackgroundGradientMode = Grouper.GroupBoxGradientMode.Horizontal;
                g.BackgroundGradientColor = Color.Yellow;
                g.PaintGroupBox = true;
                g.CustomGroupBoxColor = Color.Lime;
                using (Bitmap bmp = Host.Snap(g))
                {
                    Assert.True(Host.Near(Color.Yellow, bmp.GetPixel(190, 100)));
                    Assert.True(Host.Near(Color.Lime, bmp.GetPixel(11, 9)));
                }
                g.PaintGroupBox = false;
                // When unpainted, the title box takes the top row of a vertical gradient, which is
                // the blue start colour.
                g.BackgroundGradientMode = Grouper.GroupBoxGradientMode.Vertical;
                using (Bitmap bmp = Host.Snap(g))
                    Assert.True(Host.Near(Color.Blue, bmp.GetPixel(11, 2)), "title box in the gradient's top colour");
                // With no title and no image, no title box is drawn, so the border's row must be
                // red at x 14 as well.
                g.GroupTitle = "";
                using (Bitmap bmp = Host.Snap(g))
                {
                    int top = 0;
                    while (!Host.Near(Color.Red, bmp.GetPixel(100, top))) top++;
                    Assert.True(Host.Near(Color.Red, bmp.GetPixel(14, top)), "no title box cuts the border");
                }
                g.Size = new Size(10, 10);
                Assert.Equal(new Size(GroupBoxConstants.MinControlWidth, GroupBoxConstants.MinControlHeight), g.Size);
            }
        });
    }
}
