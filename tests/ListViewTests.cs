/*
 * Exercises SymelorListView inside a real form: header clicks sent as X events sort rows, the
 * selected row is read back, dropped text moves rows between two lists, and ImageTextComparer
 * orders items. Every test runs its body through Host.Run, so all windows live on Host's single UI
 * thread. List builds the two-column fixture each test starts from, and Column flattens one column
 * into a string so that a whole order can be checked with a single assertion.
 */
using System.Collections;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using EVVETIA.GEN.PLayer.FormsUIComponents;
using ListViewSorter;
using Xunit;

public class ListViewTests
{
    /// <summary>
    /// Builds a details-view list with two 100-pixel columns; each row string is split on commas,
    /// so "b,2" becomes an item with text "b" and subitem "2".
    /// </summary>
    static SymelorListView List(params string[] rows)
    {
        SymelorListView list = new SymelorListView { View = View.Details, FullRowSelect = true, MultiSelect = false, Size = new Size(300, 120) };
        list.Columns.Add("Name", 100);
        list.Columns.Add("Floor", 100);
        foreach (string row in rows)
            list.Items.Add(new ListViewItem(row.Split(',')));
        return list;
    }

    /// <summary>
    /// Concatenates the given column of every item from top to bottom; for rows b,2 / a,10 / C,1,
    /// column 1 gives "2101".
    /// </summary>
    static string Column(ListView list, int column)
    {
        string s = "";
        foreach (ListViewItem item in list.Items) s += item.SubItems[column].Text;
        return s;
    }

    [Fact]
    public void ColumnClickSortsAndASecondClickReverses()
    {
        Host.Run(() =>
        {
            SymelorListView list = List("b,2", "a,10", "C,1");
            using (Form f = Host.Show(list))
            {
                // Point (150, 8) lands in the second header, since the columns are 100 wide and
                // the header is at the top. Ascending floors read 1, 2, 10, so "1210" shows a
                // numeric order rather than the text order "1102".
                Host.Click(list, new Point(150, 8));
                Assert.Equal("1210", Column(list, 1));
                Host.Click(list, new Point(150, 8));
                Assert.Equal("1021", Column(list, 1));
                // The expected "abC" rather than the ordinal "Cab" shows that names are compared
                // without regard to case.
                Host.Click(list, new Point(50, 8));
                Assert.Equal("abC", Column(list, 0));
                Host.Click(list, new Point(50, 8));
                Assert.Equal("Cba", Column(list, 0));

                // With ReadOnly set, a header click leaves the order as it was.
                list.ReadOnly = true;
                Host.Click(list, new Point(50, 8));
                Assert.Equal("Cba", Column(list, 0));
            }
        });
    }

    [Fact]
    public void SelectedRowIsRead()
    {
        Host.Run(() =>
        {
            SymelorListView list = List("a,1", "b,2", "c,3");
            using (Form f = Host.Show(list))
            {
                Assert.Equal(-1, list.GetSelectedRow());
                // The click falls 5 pixels into the second row's rectangle, so it selects index 1
                // and sets IsDirty.
                Host.Click(list, new Point(30, list.GetItemRect(1).Y + 5));
                Assert.True(list.IsDirty);
                Assert.Equal(1, list.GetSelectedRow());
                list.Redraw();
                // Reads the private _g field after Redraw; the test expects reading DpiX on it to
                // throw ArgumentException.
                Graphics drawn = (Graphics)typeof(SymelorListView).GetField("_g", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(list);
                Assert.Throws<System.ArgumentException>(() => drawn.DpiX);
                // Once MultiSelect is on, GetSelectedRow gives -1 even though a row is still
                // selected.
                list.MultiSelect = true;
                Assert.Equal(-1, list.GetSelectedRow());
            }
        });
    }

    /// <summary>
    /// Receives a drop as the X drag-and-drop loop would hand it over.
    /// </summary>
    class DropTarget : SymelorListView
    {
        /// <summary>
        /// Calls the protected drag handlers in the order a drag loop would: DragEnter chooses the
        /// effect, DragDrop runs only if that effect is not None, and the effect is returned so
        /// that a source can act on it.
        /// </summary>
        public DragDropEffects Drop(string text)
        {
            DragEventArgs e = new DragEventArgs(new DataObject(DataFormats.Text, text), 0, 0, 0, DragDropEffects.Move, DragDropEffects.None);
            OnDragEnter(e);
            if (e.Effect != DragDropEffects.None)
                OnDragDrop(e);
            return e.Effect;
        }
    }

    /// <summary>
    /// Invokes a non-public instance method of SymelorListView by name; a wrong name leaves
    /// GetMethod returning null and the call failing.
    /// </summary>
    static object Call(SymelorListView list, string method, params object[] args)
    {
        return typeof(SymelorListView).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(list, args);
    }

    [Fact]
    public void RowDroppedAsTextLandsAsANewRowAndLeavesItsList()
    {
        Host.Run(() =>
        {
            DropTarget to = new DropTarget { View = View.Details, AllowDrop = true };
            to.Columns.Add("Name", 100);
            to.Columns.Add("Floor", 100);
            SymelorListView from = List("a,1", "b,2", "c,3");
            from.MultiSelect = true;
            using (Form f = Host.Show(to, from))
            {
                // Comma-separated text dropped on the list is accepted as Move and becomes one
                // row, split into name and floor.
                Assert.Equal(DragDropEffects.Move, to.Drop("b,2"));
                Assert.Equal("b", Column(to, 0));
                Assert.Equal("2", Column(to, 1));

                // What a drag from a list does around the X drag loop, which under Mono runs
                // DoDragDrop again for each mouse move of the drag.
                from.Items[0].Selected = true;
                from.Items[2].Selected = true;
                // Rebuilds a list drag by hand: GetItemText turns the source's selection into
                // text, the target takes it, and HandleMoveEffect receives the resulting effect.
                // Rows a and c are selected, yet the expected columns show that only a moved: the
                // target gains it after b, and the source keeps b and c.
                Call(from, "HandleMoveEffect", to.Drop((string)Call(from, "GetItemText", from)));
                Assert.Equal("ba", Column(to, 0));
                Assert.Equal("bc", Column(from, 0));
            }
        });
    }

    [Fact]
    public void ImageTextComparerOrdersByImageThenText()
    {
        Host.Run(() =>
        {
            // Image indexes are 1, 0, 0 and -1. The expected "zaBb" puts z (-1) first, then the
            // two index-0 items with a before B, then b (1), so images are compared first and text
            // second.
            ArrayList items = new ArrayList
            {
                new ListViewItem("b", 1), new ListViewItem("B", 0), new ListViewItem("a", 0), new ListViewItem("z", -1)
            };
            items.Sort(new ImageTextComparer());
            string order = "";
            foreach (ListViewItem item in items) order += item.Text;
            Assert.Equal("zaBb", order);
        });
    }
}
