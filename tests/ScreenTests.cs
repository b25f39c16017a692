/*
 * Tests the range, room-range, suite and bullet-list controls, as well as the base form and screen
 * classes, each inside a real form on Host's UI thread. Values reach the controls either by typing
 * with X events or by setting properties directly. Results are read through public properties,
 * through the private m_oErrorProvider that Error reaches by reflection, through message boxes
 * captured by Host.AnswerMessageBoxes, and through screen pixels. HostForm and Screen are minimal
 * subclasses that open the protected list m_oControlsToUpdate, so a test can nest screens and
 * watch what the base form passes down to them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using EVVETIA.GEN.PLayer.FormsUIComponents;
using Xunit;

public class ScreenTests
{
    /// <summary>
    /// Reads the error text that the control's private ErrorProvider holds for the named child box;
    /// an empty string means that no error is set.
    /// </summary>
    static string Error(Control screen, string box)
    {
        ErrorProvider errors = (ErrorProvider)screen.GetType().GetField("m_oErrorProvider", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(screen);
        return errors.GetError(Host.Find<Control>(screen, box));
    }

    [Fact]
    public void RangeFlagsEachKindOfBadRange()
    {
        Host.Run(() =>
        {
            ValidatedRange range = new ValidatedRange();
            using (Form f = Host.Show(range))
            {
                // Fills all three boxes and then runs validation, returning its result.
                Func<string, string, string, bool> check = (start, end, inc) =>
                {
                    range.RangeStart.Text = start;
                    range.RangeEnd.Text = end;
                    range.RangeIncrement.Text = inc;
                    return range.validateControl();
                };
                // The passing case and the last failing case differ only in the increment: 10 - 1
                // = 9 divides by 3 but not by 4. An empty end, a zero start and a start above its
                // end also fail, the last with the message checked below.
                Assert.True(check("1", "10", "3"));
                Assert.False(check("1", "", "3"));
                Assert.False(check("0", "10", "1"));
                Assert.False(check("10", "5", "1"));
                Assert.Equal("Start of range is greater than end", Error(range, "m_txtStart"));
                Assert.False(check("1", "10", "4"));
                // Turning ShouldValidateControl off still leaves a bad range failing.
                range.ShouldValidateControl = false;
                Assert.False(check("1", "10", "4"));
            }
        });
    }

    [Fact]
    public void RangeHeaderRowHidesAndLabelsAreSettable()
    {
        Host.Run(() =>
        {
            ValidatedRange range = new ValidatedRange();
            using (Form f = Host.Show(range))
            {
                Label start = Host.Find<Label>(range, "m_lblStart");
                Assert.Equal("Start", range.StartLabelDescription);
                // Hiding the header row lifts the boxes to the top; showing it again returns them
                // to the recorded height y.
                int y = range.RangeStart.Top;
                range.DisplayHeaderRow = false;
                Assert.False(start.Visible);
                Assert.Equal(0, range.RangeEnd.Top);
                range.DisplayHeaderRow = true;
                Assert.True(start.Visible);
                Assert.Equal(y, range.RangeIncrement.Top);
                range.EndLabelDescription = "To";
                Assert.Equal("To", Host.Find<Label>(range, "m_lblEnd").Text);
            }
        });
    }

    [Fact]
    public void RoomRangeComputesDoorsAndEndsFromTypedRange()
    {
        Host.Run(() =>
        {
            RoomRangeTextView room = new RoomRangeTextView();
            int newRanges = 0;
            room.UserCreatesNewRange += (s, e) => newRanges++;
            using (Form f = Host.Show(room))
            {
                Assert.False(Host.Find<TextBox>(room, "m_txtIntIncrement").Enabled);
                // 101 to 109 by 2 gives the doors 101, 103, 105, 107 and 109, so DoorCount is 5.
                // Five internal numbers starting at 11 run from 11 to 15, hence InternalNbEnd is
                // 15.
                Host.Type(Host.Find<TextBox>(room, "m_txtExtStart"), "101");
                Host.Type(Host.Find<TextBox>(room, "m_txtExtEnd"), "109");
                Host.Type(Host.Find<TextBox>(room, "m_txtExtIncrement"), "2");
                Host.Type(Host.Find<TextBox>(room, "m_txtIntStart"), "11");
                Assert.True(room.validateControl());
                Assert.Equal(5, room.DoorCount);
                Assert.Equal(15, room.InternalNbEnd);
                // Return in the internal start box raises UserCreatesNewRange exactly once.
                Host.Key(Host.Find<TextBox>(room, "m_txtIntStart"), "Return");
                Assert.Equal(1, newRanges);

                // 101 to 108 by 2 is not a whole number of steps (7 / 2), so validation fails, and
                // the door box shows "----" and carries the error.
                room.ExternalNbEnd = 108;
                Assert.False(room.validateControl());
                Assert.Equal("----", Host.Find<TextBox>(room, "m_txtNbDoors").Text);
                Assert.Equal("Impossible door count, verify increment.", Error(room, "m_txtNbDoors"));

                // reset clears the error and sets ExternalNbStart to 1; clearTextBoxes(true)
                // empties the start box but leaves the increment at "1".
                room.reset();
                Assert.Equal("", Error(room, "m_txtNbDoors"));
                Assert.Equal(1, room.ExternalNbStart);
                room.clearTextBoxes(true);
                Assert.Equal("", Host.Find<TextBox>(room, "m_txtExtStart").Text);
                Assert.Equal("1", Host.Find<TextBox>(room, "m_txtExtIncrement").Text);
            }
        });
    }

    [Fact]
    public void RoomRangeLimitsComeFromTheMaxProperties()
    {
        Host.Run(() =>
        {
            // The Max properties are set before Show. Five doors whose internal numbers start at
            // 11 end at 15, which is above MaxInternalEnd 12, so the internal end box gets the
            // message.
            RoomRangeTextView room = new RoomRangeTextView { MaxInternalEnd = 12, MaxExternalStart = 200, MaxExternalEnd = 500 };
            using (Form f = Host.Show(room))
            {
                room.ExternalNbStart = 101;
                room.ExternalNbEnd = 109;
                room.ExternalNbIncrement = 2;
                room.InternalNbStart = 11;
                Assert.False(room.validateControl());
                Assert.Equal("End of range cannot be greater than 12", Error(room, "m_txtIntEnd"));

                // With the limit raised, 101 to 301 by 2 gives 101 doors and an internal end of
                // 111, both within their limits, so validation passes.
                room.MaxInternalEnd = 1000;
                room.ExternalNbEnd = 301;
                Assert.True(room.validateControl());
                Assert.Equal("", Error(room, "m_txtExtEnd"));

                // The text is set without typing, so ForceValidation runs the box's check; 600 is
                // above MaxExternalEnd 500.
                SymelorTextBox extEnd = Host.Find<SymelorTextBox>(room, "m_txtExtEnd");
                extEnd.Text = "600";
                extEnd.ForceValidation();
                Assert.Equal("External end has to be smaller than 500", Error(room, "m_txtExtEnd"));
            }
        });
    }

    [Fact]
    public void RoomRangeModesAndIncrementCheckBox()
    {
        Host.Run(() =>
        {
            // In FDUTreeView mode the door-count box is enabled and the external start box is
            // read-only.
            RoomRangeTextView tree = new RoomRangeTextView { ParentFormType = RoomRangeTextView.eFormType.FDUTreeView };
            RoomRangeTextView add = new RoomRangeTextView();
            using (Form f = Host.Show(tree))
                Assert.True(Host.Find<SymelorTextBox>(tree, "m_txtNbDoors").Enabled && Host.Find<SymelorTextBox>(tree, "m_txtExtStart").ReadOnly);
            using (Form f = Host.Show(add))
            {
                CheckBox unlock = Host.Find<CheckBox>(add, "m_chkIntIncrement");
                // No answer is given, so AnswerMessageBoxes closes the single warning. The
                // checkbox still ends up checked, and the internal increment box becomes enabled
                // and takes the focus.
                List<string> seen = Host.AnswerMessageBoxes(() => Host.Click(unlock, new Point(6, unlock.Height / 2)));
                Assert.True(unlock.Checked);
                Assert.Single(seen);
                Assert.StartsWith("Warning|Changing the increment", seen[0]);
                Assert.True(Host.Find<TextBox>(add, "m_txtIntIncrement").Enabled);
                Assert.True(Host.Find<TextBox>(add, "m_txtIntIncrement").Focused);

                Label start = Host.Find<Label>(add, "m_lblStart");
                // After the label is blanked, UpdateUIByCulture writes "Start" into it again.
                start.Text = "";
                add.UpdateUIByCulture();
                Assert.Equal("Start", start.Text);
            }
        });
    }

    [Fact]
    public void SuiteDoorsAreAddedRenamedAndDeleted()
    {
        Host.Run(() =>
        {
            // SuiteDoors holds the external door first and the inner doors after it. Return and
            // the add button both add the typed door.
            BaseSuiteControl suite = new BaseSuiteControl { SuiteConfigurationType = eSuiteConfigurationType.FDU, Height = 270 };
            using (Form f = Host.Show(suite))
            {
                TextBox door = Host.Find<TextBox>(suite, "m_txtSuiteAddInnerDoor");
                ListBox doors = Host.Find<ListBox>(suite, "m_lbSuiteInnerDoors");
                Host.Type(Host.Find<TextBox>(suite, "m_txtSuiteExternal"), "100");
                Host.Type(Host.Find<TextBox>(suite, "m_txtSuiteInternal"), "7");
                Host.Type(door, "101");
                Host.Key(door, "Return");
                Host.Type(door, "102");
                Host.Click(Host.Find<Button>(suite, "m_btnSuiteAddDoor"));
                Assert.Equal(new object[] { "100", "101", "102" }, suite.SuiteDoors.ToArray());
                Assert.Equal(7, suite.InternalSuiteId);

                // A name already in the suite brings up the error box instead of adding a second
                // 101.
                Host.Type(door, "101");
                List<string> seen = Host.AnswerMessageBoxes(() => Host.Click(Host.Find<Button>(suite, "m_btnSuiteAddDoor")));
                Assert.Equal(new[] { "Error|Cannot add door, name already present in suite." }, seen);

                // Selecting a list row copies its name into the door box, and the update button
                // writes the edited name back to that row.
                doors.SelectedIndex = 1;
                Assert.Equal("102", door.Text);
                door.Text = "103";
                Host.Click(Host.Find<Button>(suite, "m_btnUpdateInnerDoor"));
                Assert.Equal("103", doors.Items[1]);
                // The list box shows only inner doors, so index 0 is 101; deleting it leaves 100
                // and 103 in SuiteDoors.
                doors.SelectedIndex = 0;
                Host.Click(Host.Find<Button>(suite, "m_btnDelete"));
                Assert.Equal(new object[] { "100", "103" }, suite.SuiteDoors.ToArray());

                // After resetControl the external slot stays as an empty string at index 0, so the
                // next inner door is at index 1 of SuiteDoors but at index 0 of the list.
                suite.resetControl();
                Assert.Empty(suite.SuiteDoors);
                Assert.Equal("", Host.Find<TextBox>(suite, "m_txtSuiteExternal").Text);
                Host.Type(door, "104");
                Host.Key(door, "Return");
                Assert.Equal(new object[] { "", "104" }, suite.SuiteDoors.ToArray());
                Assert.Equal("104", doors.Items[0]);
            }
        });
    }

    [Fact]
    public void SuiteRefusesTooManyDoorsEmptyFieldsAndDuplicates()
    {
        Host.Run(() =>
        {
            BaseSuiteControl suite = new BaseSuiteControl { SuiteConfigurationType = eSuiteConfigurationType.ATLAS, Height = 270 };
            using (Form f = Host.Show(suite))
            {
                // The external box's MaxLength follows SuiteConfigurationType: 64 for ATLAS, then
                // 5 after switching to FDU.
                TextBox external = Host.Find<TextBox>(suite, "m_txtSuiteExternal");
                Assert.Equal(64, external.MaxLength);
                suite.SuiteConfigurationType = eSuiteConfigurationType.FDU;
                Assert.Equal(5, external.MaxLength);

                // One external door plus eight inner doors fills the suite: the add button is
                // disabled, and Return in the door box gives the maximum-reached error.
                suite.SuiteDoors.Add("100");
                for (int i = 1; i <= 8; i++) suite.SuiteDoors.Add("20" + i);
                TextBox door = Host.Find<TextBox>(suite, "m_txtSuiteAddInnerDoor");
                door.Text = "300";
                Assert.False(Host.Find<Button>(suite, "m_btnSuiteAddDoor").Enabled);
                List<string> seen = Host.AnswerMessageBoxes(() => Host.Key(door, "Return"));
                Assert.Equal(new[] { "Error|Maximum number of doors reached." }, seen);

                suite.SuiteDoors.Clear();
                suite.SuiteDoors.Add("100");
                suite.SuiteDoors.Add("100");
                // Calls the private Validating handler with a duplicate inner door and an empty
                // external box. It cancels the event, shows the two errors in this order, and
                // flags the external box.
                CancelEventArgs e = new CancelEventArgs();
                seen = Host.AnswerMessageBoxes(() => suite.GetType().GetMethod("SuiteControl_Validating", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(suite, new object[] { suite, e }));
                Assert.True(e.Cancel);
                Assert.Equal(new[] { "Error|Cannot have the same name for two inner doors.", "Error|Please verify Suite information." }, seen);
                Assert.Equal("Cannot be empty", Error(suite, "m_txtSuiteExternal"));
            }
        });
    }

    [Fact]
    public void BulletListDrawsTextAndItems()
    {
        Host.Run(() =>
        {
            BulletList bullets = new BulletList { Text = "Doors", Size = new Size(120, 60), BackColor = Color.White };
            bullets.Items.Add("101");
            bullets.Items.Add("102");
            using (Form f = Host.Show(bullets))
            using (Bitmap bmp = Host.Snap(bullets))
            {
                // Counts dark pixels in the left 60 columns in four bands; y / 14 maps rows 0-13
                // to band 0, 14-27 to band 1, 28-41 to band 2, and the rest to band 3. More than 5
                // in each of the first three bands shows that the caption and both items were
                // drawn on separate lines.
                int[] rows = new int[4];
                for (int y = 0; y < 56; y++)
                    for (int x = 0; x < 60; x++)
                        if (bmp.GetPixel(x, y).GetBrightness() < 0.5) rows[Math.Min(y / 14, 3)]++;
                Assert.True(rows[0] > 5 && rows[1] > 5 && rows[2] > 5, "text and two items drawn on three lines");
            }
        });
    }

    /// <summary>
    /// A host's screen: a base form that forwards to one nested screen.
    /// </summary>
    class HostForm : SymelorBaseForm
    {
        /// <summary>
        /// Adds each screen to the base form's list of controls that it passes state down to.
        /// </summary>
        public HostForm(params IBaseSymelorUserControl[] screens)
        {
            m_oControlsToUpdate.AddRange(screens);
        }
    }

    /// <summary>
    /// Counts its clears and can be made to fail validation. Nest adds a child to the same list, so
    /// state can travel two levels down.
    /// </summary>
    class Screen : BaseSymelorUserControl
    {
        public int Cleared;
        public bool Invalid;
        public void Nest(IBaseSymelorUserControl screen) { m_oControlsToUpdate.Add(screen); }
        public override void ClearUserControlData() { Cleared++; base.ClearUserControlData(); }
        public override bool ValidateControl() { return !Invalid && base.ValidateControl(); }
    }

    [Fact]
    public void BaseFormPassesStateDownToNestedScreens()
    {
        Host.Run(() =>
        {
            Screen inner = new Screen();
            Screen screen = new Screen();
            screen.Nest(inner);
            HostForm form = new HostForm(screen) { LanguageId = 2 };
            int firstDisplays = 0;
            form.FirstDisplay += (s, e) => firstDisplays++;
            form.Controls.Add(screen);
            Host.Drive(form, () =>
            {
                // Activating twice still fires FirstDisplay once. The form's LanguageId reaches
                // the inner screen two levels down, and the test expects language 2 to give the
                // culture "fr".
                Host.Activate(form);
                Host.Activate(form);
                Assert.Equal(1, firstDisplays);
                Assert.Equal(2, inner.LanguageId);
                Assert.Equal("fr", Thread.CurrentThread.CurrentUICulture.Name);

                Screen source = new Screen { HotelId = 5, HotelName = "Harbour", LanguageId = 4, ReadOnly = true };
                // GetDataFromUserControl copies the hotel id, name and read-only flag from the
                // source down to the inner screen.
                form.GetDataFromUserControl(source);
                Assert.Equal(5, inner.HotelId);
                Assert.Equal("Harbour", inner.HotelName);
                Assert.True(inner.ReadOnly);

                // A dirty inner screen makes the form dirty; clearing the flag on the form clears
                // it below as well, as the last assertion on screen shows.
                inner.DirtyFlag = true;
                Assert.True(form.DirtyFlag);
                form.DirtyFlag = false;
                Assert.False(form.DirtyFlag);
                form.ClearUserControlData();
                Assert.Equal(1, inner.Cleared);
                // The middle screen's ValidateControl turns false once the inner one fails, so
                // validation takes in nested screens.
                Assert.True(screen.ValidateControl());
                inner.Invalid = true;
                Assert.False(screen.ValidateControl());
                form.WaitCursorON(true);
                Assert.Equal(Cursors.WaitCursor, form.Cursor);

                // Changing LanguageId and calling UpdateUIByCulture moves the thread to "de";
                // SetThreadCulture on the inner screen keeps it there.
                form.LanguageId = 6;
                form.UpdateUIByCulture();
                Assert.Equal("de", Thread.CurrentThread.CurrentUICulture.Name);
                inner.SetThreadCulture();
                Assert.Equal("de", Thread.CurrentThread.CurrentUICulture.Name);
                Assert.False(screen.DirtyFlag);
            });
            form.Dispose();
        });
    }

    [Fact]
    public void ClosingPromptYesClosesAndNoKeepsTheForm()
    {
        Host.Run(() =>
        {
            // Shown modeless rather than through Drive. Answering No to the closing prompt keeps
            // the form open, and answering Yes lets it close.
            HostForm form = new HostForm { ClosingMessageBoxMessage = "Close without saving?", WarningMessage = "Warning" };
            form.Show();
            Host.Pump();
            List<string> seen = Host.AnswerMessageBoxes(() => form.Close(), DialogResult.No);
            Assert.Equal(new[] { "Warning|Close without saving?" }, seen);
            Assert.True(form.Visible);
            Host.AnswerMessageBoxes(() => form.Close(), DialogResult.Yes);
            Assert.False(form.Visible);
            form.Dispose();
        });
    }
}
