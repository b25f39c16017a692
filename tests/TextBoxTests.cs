/*
 * Exercises SymelorTextBox and FilteredTextBox through the Host helper. Each test builds boxes,
 * shows them on a form that the using block disposes, feeds keystrokes or messages, and then
 * checks the resulting text, message boxes and events. Host.AnswerMessageBoxes runs an action and
 * returns the message boxes it raised as strings, which the assertions compare against a caption,
 * a bar and the message text.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using EVVETIA.GEN.PLayer.FormsUIComponents;
using EVVETIA.GEN.Tools;
using Xunit;

public class TextBoxTests
{
    [Fact]
    public void TypedKeysAreFilteredByMode()
    {
        Host.Run(() =>
        {
            // Three boxes cover three modes: numbers only, an explicit ValidChars whitelist, and
            // read-only, which should take no typed key at all.
            SymelorTextBox numbers = new SymelorTextBox { NumbersOnly = true };
            SymelorTextBox valid = new SymelorTextBox { ValidChars = "abc" };
            SymelorTextBox readOnly = new SymelorTextBox { ReadOnly = true };
            using (Form f = Host.Show(numbers, valid, readOnly))
            {
                Host.Type(numbers, "a1b2");
                Host.Type(valid, "abxc");
                Host.Type(readOnly, "12");
                // Typing "a1b2" keeps only the digits, giving "12". In the second box "abxc" loses
                // the x, because x is outside "abc".
                Assert.Equal("12", numbers.Text);
                Assert.Equal("abc", valid.Text);
                Assert.Equal("", readOnly.Text);
                // Accepted keystrokes mark the box dirty.
                Assert.True(numbers.IsDirty);
            }
        });
    }

    [Fact]
    public void FilteredKeyBringsUpTheWarningInTheBoxLanguage()
    {
        Host.Run(() =>
        {
            SymelorTextBox english = new SymelorTextBox { UseFilter = true };
            // Only Language differs between the two boxes, so the two captured messages show the
            // warning text switching language.
            SymelorTextBox french = new SymelorTextBox { UseFilter = true, Language = eSymelorLanguages.FRENCH };
            using (Form f = Host.Show(english, french))
            {
                // The ? and * keys are refused by the filter and each raises one warning, while
                // the letter typed before each stays in the text.
                List<string> seen = Host.AnswerMessageBoxes(() => Host.Type(english, "a?"));
                seen.AddRange(Host.AnswerMessageBoxes(() => Host.Type(french, "b*")));
                Assert.Equal("a", english.Text);
                Assert.Equal("b", french.Text);
                Assert.Equal(2, seen.Count);
                Assert.StartsWith("Warning|Warning: Setting the edit filter", seen[0]);
                Assert.StartsWith("Warning|Avertissement:", seen[1]);
            }
        });
    }

    [Fact]
    public void LeavingChecksTheBoundsAndCorrects()
    {
        Host.Run(() =>
        {
            // MaxErrorMessage is a format string whose {0} takes MaximumNumber, so the shown text
            // becomes "at most 20".
            SymelorTextBox box = new SymelorTextBox { NumbersOnly = true, MinimumNumber = 10, MaximumNumber = 20, MaxErrorMessage = "at most {0}" };
            List<string> failures = new List<string>();
            box.MaximumVerificationFailed += (s, a) => failures.Add("max " + a.TextValue + " " + a.ExpectedValue);
            box.MinimumVerificationFailed += (s, a) => failures.Add("min " + a.TextValue + " " + a.ExpectedValue);
            using (Form f = Host.Show(box))
            {
                box.Text = "25";
                // kept starts true so that the assert proves ForceValidation actually returned
                // false.
                bool kept = true;
                // AutoCorrect is not set yet, and here 25 exceeds 20, so the box resets the text
                // to the maximum, shows the message and validation fails.
                List<string> seen = Host.AnswerMessageBoxes(() => kept = box.ForceValidation());
                Assert.False(kept);
                Assert.Equal("20", box.Text);
                Assert.Equal(new[] { "Warning|at most 20" }, seen);

                box.AutoCorrect = false;
                box.Text = "5";
                // With AutoCorrect off, 5 is below the minimum of 10. Only the event fires, no
                // message box appears, the text stays and validation passes.
                Assert.Empty(Host.AnswerMessageBoxes(() => kept = box.ForceValidation()));
                Assert.True(kept);
                Assert.Equal("5", box.Text);
                box.Text = "99999999999";
                Assert.Equal(new[] { "Warning|at most 20" }, Host.AnswerMessageBoxes(() => box.ForceValidation()));
                // A lone minus sign fails validation yet adds no event, as the final list of three
                // failures shows.
                box.Text = "-";
                Assert.False(box.ForceValidation());
                Assert.Equal(new[] { "max 25 20", "min 5 10", "max 99999999999 20" }, failures);
                // Setting a maximum of 9, below the minimum of 10, is expected to throw.
                Assert.Throws<System.Exception>(() => box.MaximumNumber = 9);
            }
        });
    }

    [Fact]
    public void PasteIsCheckedAgainstTheFilterOnlyWhenFilteringAndNotReadOnly()
    {
        Host.Run(() =>
        {
            SymelorTextBox filtered = new SymelorTextBox { UseFilter = true };
            SymelorTextBox plain = new SymelorTextBox();
            SymelorTextBox readOnly = new SymelorTextBox { UseFilter = true, ReadOnly = true };
            using (Form f = Host.Show(filtered, plain, readOnly))
            {
                // The clipboard text contains a ? that the filter refuses.
                Clipboard.SetText("a?b");
                // Mono's TextBox pastes Ctrl+V without WM_PASTE, so the message is sent by hand.
                Func<SymelorTextBox, List<string>> paste = box => Host.AnswerMessageBoxes(() =>
                    typeof(SymelorTextBox).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance)
                        .Invoke(box, new object[] { Message.Create(box.Handle, 0x302, IntPtr.Zero, IntPtr.Zero) }));
                // Only the filtering, editable box raises a message. The plain box and the
                // read-only box raise none.
                Assert.Single(paste(filtered));
                Assert.Empty(paste(plain));
                Assert.Empty(paste(readOnly));
            }
        });
    }

    [Fact]
    public void FilteredTextBoxRefusesKeysWithABeep()
    {
        Host.Run(() =>
        {
            // FilteredTextBox sets its rule by method call: digits only, or refusing characters
            // such as the : and / that the second box drops.
            FilteredTextBox numbers = new FilteredTextBox();
            numbers.SetFilterNumberOnly();
            FilteredTextBox names = new FilteredTextBox();
            names.SetFilterInvalidChars();
            using (Form f = Host.Show(numbers, names))
            {
                Host.Type(numbers, "a1b2");
                Host.Type(names, "a:b/c");
                Assert.Equal("12", numbers.Text);
                Assert.Equal("abc", names.Text);
            }
        });
    }
}
