/*
 * xUnit tests of the Symelor controls. Each test runs its body through Host.Run and shows the
 * controls on a form with Host.Show. It then works them with simulated clicks, keys and typing and
 * asserts on their state, or takes a snapshot with Host.Snap and compares pixels through
 * Host.Near. They cover read-only blocking, dirty tracking, time-picker snapping and culture
 * formats, image transparency and loading, painted controls, and the helpers that carry keys and
 * data into lists and trees.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using EVVETIA.GEN.PLayer.FormsUIComponents;
using Xunit;

public class ControlsTests
{
    /// <summary>
    /// Clicks every control while ReadOnly is on and checks that nothing changed while the controls
    /// still report Enabled. The second half clears ReadOnly on four of them and repeats the same
    /// clicks, proving those points do change state.
    /// </summary>
    [Fact]
    public void ReadOnlyDropsClicksWhileTheControlLooksEnabled()
    {
        Host.Run(() =>
        {
            SymelorCheckBox check = new SymelorCheckBox { Text = "check", ReadOnly = true };
            SymelorRadioButton radio = new SymelorRadioButton { Text = "radio", ReadOnly = true };
            SymelorListBox list = new SymelorListBox { ReadOnly = true, Height = 40 };
            list.Items.AddRange(new object[] { "a", "b" });
            SymelorCheckedListBox checkedList = new SymelorCheckedListBox { ReadOnly = true, Height = 40, CheckOnClick = true };
            checkedList.Items.AddRange(new object[] { "a", "b" });
            SymelorTreeView tree = new SymelorTreeView { ReadOnly = true, Height = 40 };
            tree.Nodes.Add("a");
            tree.Nodes.Add("b");
            SymelorNumericUpDown number = new SymelorNumericUpDown { ReadOnly = true };
            using (Form f = Host.Show(check, radio, list, checkedList, tree, number))
            {
                // Six pixels from the left at mid height is aimed at the check glyph.
                Host.Click(check, new Point(6, check.Height / 2));
                Host.Click(radio, new Point(6, radio.Height / 2));
                // The point 10, 5 falls in the first row, which is why row 0 is expected once
                // ReadOnly is off.
                Host.Click(list, new Point(10, 5));
                Host.Click(checkedList, new Point(6, 5));
                // Aimed 3 px below the top of the second node, so a working click would select it.
                Host.Click(tree, new Point(30, tree.Nodes[1].Bounds.Y + 3));
                // Near the right edge at the top, where the up arrow sits; an Up key follows.
                Host.Click(number, new Point(number.Width - 6, 4));
                Host.Key(number, "Up");
                Assert.Equal(0, number.Value);
                Assert.Equal(-1, list.GetSelectedRow());
                Assert.Equal(-1, checkedList.GetSelectedRow());
                Assert.False(check.Checked || radio.Checked || check.IsDirty || radio.IsDirty);
                Assert.Equal(-1, list.SelectedIndex);
                Assert.Empty(checkedList.CheckedItems);
                Assert.NotSame(tree.Nodes[1], tree.SelectedNode);
                // Read-only is kept apart from disabled, so the controls must still report
                // Enabled.
                Assert.True(check.Enabled && list.Enabled && tree.Enabled);

                // The tree and the numeric stay read-only, and only these four are clicked again.
                check.ReadOnly = radio.ReadOnly = list.ReadOnly = checkedList.ReadOnly = false;
                Host.Click(check, new Point(6, check.Height / 2));
                Host.Click(radio, new Point(6, radio.Height / 2));
                Host.Click(list, new Point(10, 5));
                Host.Click(checkedList, new Point(6, 5));
                Assert.True(check.Checked && check.IsDirty && radio.Checked && radio.IsDirty);
                Assert.True(list.IsDirty && checkedList.IsDirty);
                Assert.Equal(0, list.GetSelectedRow());
                Assert.Equal(0, checkedList.GetSelectedRow());
                Assert.Single(checkedList.CheckedItems);
            }
        });
    }

    /// <summary>
    /// Changes made from code, and not only clicks, must set IsDirty.
    /// </summary>
    [Fact]
    public void ComboAndNumericChangesSetIsDirty()
    {
        Host.Run(() =>
        {
            SymelorComboBox combo = new SymelorComboBox();
            combo.Items.AddRange(new object[] { "a", "b" });
            SymelorNumericUpDown number = new SymelorNumericUpDown();
            using (Form f = Host.Show(combo, number))
            {
                Assert.False(combo.IsDirty || number.IsDirty);
                combo.SelectedIndex = 1;
                number.Value = 3;
                Assert.True(combo.IsDirty && number.IsDirty);
            }
        });
    }

    [Fact]
    public void TimePickerSnapsMinutesAndRefusesTyping()
    {
        Host.Run(() =>
        {
            SymelorDateTimePicker picker = new SymelorDateTimePicker
            {
                Format = DateTimePickerFormat.Time, ChangeIncrementValue = true, MinuteIncrementValue = 30,
                Value = new DateTime(2000, 1, 1, 10, 30, 0)
            };
            using (Form f = Host.Show(picker))
            {
                // Starting from 10:30 with a 30-minute increment, setting 10:31 must read back
                // 10:00 and setting 10:59 must read back 10:30.
                picker.Value = new DateTime(2000, 1, 1, 10, 31, 0);
                Assert.Equal(new DateTime(2000, 1, 1, 10, 0, 0), picker.Value);
                picker.Value = new DateTime(2000, 1, 1, 10, 59, 0);
                Assert.Equal(new DateTime(2000, 1, 1, 10, 30, 0), picker.Value);
                // A typed digit must leave the value at 10:30.
                Host.Type(picker, "5");
                Assert.Equal(new DateTime(2000, 1, 1, 10, 30, 0), picker.Value);

                // KeyUp must still reach handlers, once per arrow key, with ChangeIncrementValue
                // both on and off.
                int keyUps = 0;
                picker.KeyUp += (s, e) => keyUps++;
                Host.Key(picker, "Right");
                Assert.Equal(1, keyUps);
                picker.ChangeIncrementValue = false;
                Host.Key(picker, "Right");
                Assert.Equal(2, keyUps);
            }
        });
    }

    [Fact]
    public void CustomTimeFormatFollowsTheCulture()
    {
        Host.Run(() =>
        {
            // The culture is restored in finally so later tests see the one they started with.
            // InitCustomFormat runs again after each change to pick up the new culture.
            CultureInfo before = Application.CurrentCulture;
            try
            {
                SymelorDateTimePicker picker = new SymelorDateTimePicker { CustomPickerFormat = CustomPickerFormats.CustomTimeFormat };
                Application.CurrentCulture = new CultureInfo("en-US");
                picker.InitCustomFormat();
                // In .NET custom formats, "hh tt" is a 12-hour hour with the AM/PM designator and
                // "HH" is a 24-hour hour.
                Assert.Equal("hh tt", picker.CustomFormat);
                Application.CurrentCulture = new CultureInfo("fr-CA");
                picker.InitCustomFormat();
                Assert.Equal("HH", picker.CustomFormat);
            }
            finally
            {
                Application.CurrentCulture = before;
            }
        });
    }

    [Fact]
    public void PicturesLoadAndTurnTheirColorTransparent()
    {
        Host.Run(() =>
        {
            // A 4 by 4 yellow bitmap with one red pixel. After SetTransparency, the yellow corner
            // must be fully transparent and the red pixel must keep its colour.
            Bitmap yellow = new Bitmap(4, 4);
            using (Graphics g = Graphics.FromImage(yellow)) g.Clear(Color.Yellow);
            yellow.SetPixel(1, 1, Color.Red);
            SymelorPictureBox picture = new SymelorPictureBox { Image = yellow };
            picture.SetTransparency();
            Bitmap shown = (Bitmap)picture.Image;
            Assert.Equal(0, shown.GetPixel(0, 0).A);
            Assert.Equal(Color.Red.ToArgb(), shown.GetPixel(1, 1).ToArgb());

            // dbImageBox loads the file that ImagePath names. A path to no file leaves Image null
            // instead of throwing.
            string path = Path.Combine(Path.GetTempPath(), "dbImageBoxTest.png");
            yellow.Save(path, System.Drawing.Imaging.ImageFormat.Png);
            dbImageBox box = new dbImageBox();
            box.ImagePath = path;
            Assert.Equal(new Size(4, 4), box.Image.Size);
            box.ImagePath = path + ".missing";
            Assert.Null(box.Image);
        });
    }

    [Fact]
    public void DrawnControlsPaintTheirState()
    {
        Host.Run(() =>
        {
            AnimationCheckBox anim = new AnimationCheckBox { Text = "anim", Size = new Size(80, 18), BackColor = Color.White };
            EtchedLine line = new EtchedLine { BackColor = Color.Black };
            line.Width = 100;
            using (Form f = Host.Show(anim, line))
            {
                // The line keeps a height of 2 whatever its width, and draws a gray top row over a
                // white bottom row despite its black BackColor.
                Assert.Equal(new Size(100, 2), line.Size);
                using (Bitmap bmp = Host.Snap(line))
                {
                    Assert.True(Host.Near(Color.Gray, bmp.GetPixel(50, 0)));
                    Assert.True(Host.Near(Color.White, bmp.GetPixel(50, 1)));
                }
                Assert.Equal(AnimationCheckBox.ANICHECKSTATE.UNCHECKED, anim.CHECKSTATE);
                // Counted before any animation, so a blank unchecked square must give 0.
                int unchecked_ = Colored(anim);
                anim.CHECKSTATE = AnimationCheckBox.ANICHECKSTATE.CHECKING;
                // Pumping for 300 ms lets the CHECKING state run on the message loop before
                // CHECKED is set and the square is counted again.
                Host.Pump(300);
                anim.CHECKSTATE = AnimationCheckBox.ANICHECKSTATE.CHECKED;
                Assert.Equal(0, unchecked_);
                Assert.True(Colored(anim) > 10, "check mark drawn");
            }
        });
    }

    /// <summary>
    /// Pixels of the check-box square that are not background white.
    /// </summary>
    static int Colored(Control c)
    {
        // Scans x 0 to 15 and y 1 to 16 of the snapshot.
        int n = 0;
        using (Bitmap bmp = Host.Snap(c))
            for (int x = 0; x < 16; x++)
                for (int y = 1; y < 17; y++)
                    if (!Host.Near(Color.White, bmp.GetPixel(x, y))) n++;
        return n;
    }

    [Fact]
    public void ListHelpersCarryKeysAndDataIntoListsAndTrees()
    {
        Host.Run(() =>
        {
            ComboBox combo = new ComboBox();
            SymelorListView list = new SymelorListView();
            SymelorTreeView tree = new SymelorTreeView();
            using (Form f = Host.Show(combo, list, tree))
            {
                // Each entry's number becomes the SelectedValue and its text the display Text, so
                // index 1 gives 2 and "French".
                ListControlEnumeration.setDataInControl(combo, new ArrayList { new ListControlEnumeration(1, "English"), new ListControlEnumeration(2, "French") });
                combo.SelectedIndex = 1;
                Assert.Equal(2, combo.SelectedValue);
                Assert.Equal("French", combo.Text);

                list.Items.Add(new SymelorListViewItem(7, "data", "room 7"));
                Assert.Equal(7, ((SymelorListViewItem)list.Items[0]).Key);
                // The node's second and fourth constructor arguments come back as Key and Data.
                tree.Nodes.Add(new SymelorDBTreeNode("floor", 3, 1, "payload"));
                SymelorDBTreeNode node = (SymelorDBTreeNode)tree.Nodes[0];
                Assert.Equal(3, node.Key);
                Assert.Equal("payload", node.Data);
                // ToString returns the text the object was built with.
                Assert.Equal("room 2", new SimpleStringDbIndexObject("room 2", 2).ToString());
            }
        });
    }
}
