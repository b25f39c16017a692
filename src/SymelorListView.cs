using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.Collections.Generic;
namespace EVVETIA.GEN.PLayer.FormsUIComponents
{
    /// <summary>
    /// Summary description for SymelorListView.
    /// </summary>
    public class SymelorListView : ListView
    {
        #region Private Variables, Constructor, Destructor

        //Misc vars
        private int m_iSelRowIDX;
        /// <summary>
        /// Filled only by GetSelectedRow, which overwrites it on every call.
        /// </summary>
        private ListView.SelectedIndexCollection m_indexes;
        private bool m_bReadOnly;
        private bool m_bIsDirty; //Will be marked true if value changed

        // Single object on which we perform sorting based on some criteria,
        // so that we do not initialize the object for each sort.
        private ListViewSorter.ListViewColumnSorter lvwColumnSorter = null;

        // Define local variables
        private Graphics _g = null;
        /// <summary>
        /// Reset to RoyalBlue on every selection change, so a custom SelectionColor lasts only
        /// until the selection next changes.
        /// </summary>
        private System.Drawing.Color _selectionColor = System.Drawing.Color.RoyalBlue;
        private bool m_bMouseDown = false;

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        #region Constructors
        /// <summary>
        /// Read-only mode starts off, so left clicks reach the list until ReadOnly is set.
        /// </summary>
        public SymelorListView()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
            InitializeDragDropEvents();
            m_bReadOnly = false;
        }
        #endregion

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Windows Form Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();

            // Create an instance of a ListView column sorter and assign it 
            // to the SymelorListView control.
            this.lvwColumnSorter = new ListViewSorter.ListViewColumnSorter();
            this.ListViewItemSorter = this.lvwColumnSorter;

            // disable automatic sorting
            this.Sorting = System.Windows.Forms.SortOrder.None;

            this.AutoArrange = true;
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// Sets or gets the column to sort
        /// </summary>
        [Category("SymelorListView"),
		Browsable(true), 
        DefaultValue(false),
        Description("Sets the column to sort.")]
        public int SortColumn
        {
            get { return this.lvwColumnSorter.SortColumn;}
            set { this.lvwColumnSorter.SortColumn=value;}
        }

         

        [Category("SymelorListView"),
        Browsable(true),
        DefaultValue(false),
        Description("Gets or sets the selection color.")]
        public System.Drawing.Color SelectionColor
        {
            get { return _selectionColor; }
            set { _selectionColor = value; }
        }
        
        [Category("SymelorListView"),
        Browsable(true),
        DefaultValue(false),
        Description("Gets or sets the dirty flag.")]
        public bool IsDirty
        {
            get { return m_bIsDirty; }
            set { m_bIsDirty = value; }
        }

        /// <summary>
        /// Makes a ListView read only while still giving the look of enabled. 
        /// Used to prevent column sorting on a read only grid.
        /// </summary>
        [Category("SymelorListView"),
		Browsable(true), 
        DefaultValue(false),
        Description("Read only behavior without being disabled")]
        public bool ReadOnly
        {
            get{return m_bReadOnly;}
            set{m_bReadOnly = value;}
        }
        #endregion

        #region Public Methods
        public void SetStyle()
        {
        }
        /// <summary>
        /// Returns the index of the selected row. Incorrect use may result in invalid data.
        /// (MultiSelect must be false, list must be sorted, and DataStore attached).
        /// </summary>
        public int GetSelectedRow()
        {
            try
            {
                // Returns -1 when MultiSelect is on, and also when nothing is selected.
                m_iSelRowIDX = -1;
                if (this.MultiSelect)
                    return -1;

                m_indexes = this.SelectedIndices;
                // With MultiSelect off there is at most one index, so the loop leaves that one
                // index or -1.
                foreach(int index in m_indexes)
                    m_iSelRowIDX = index;
            }
            catch (System.Exception e)
            {
                // Rethrowing with "throw e" resets the exception's stack trace to this line.
                throw e;
            }
            finally
            {
            }
            return m_iSelRowIDX;
        }
        //Redraws the list view
        public void Redraw()
        {
            // Initialize the grahpics object

            _g = this.CreateGraphics();
            // Redraw items
            
            foreach (ListViewItem item in this.Items)
            {
                // Selection is filled first so the text drawn after it stays on top of the
                // highlight.
                DrawSelection(item);
                DrawItems(item);
            }
            _g.Dispose();
        }
        #endregion

        #region Events Overriden
        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            // Puts back the default highlight on every selection change, overriding any value set
            // through SelectionColor.
            SelectionColor = System.Drawing.Color.RoyalBlue;
            // Any selection change counts as an edit, even one made from code.
            IsDirty = true;
            this.Invalidate();
            base.OnSelectedIndexChanged(e);
        }
        
        /// <summary>
        /// Sets the ability to read only while still making it appear that the control 
        /// is enabled.
        /// </summary>
        protected override void WndProc(ref System.Windows.Forms.Message m)
        {
            // 0x201 and 0x203 are the Win32 left-button down and double-click messages; dropping
            // them blocks selection and activation while the control still looks enabled. The
            // keyboard and the right button still get through.
            if ((m.Msg == 0x201 || m.Msg == 0x203) && m_bReadOnly)
            {
                //Ignore double or single left clicks
            }
            else
                base.WndProc (ref m);
        }

        /// <summary>
        /// Perform sorting th eitems in the ListView control
        /// </summary>
        protected override void OnColumnClick(System.Windows.Forms.ColumnClickEventArgs e)
        {
            // A read only grid is not sorted.
            if (m_bReadOnly)
                return;

            // Determine whether the column is the same as the last column clicked.
            // Clicking the same column again flips the order. A different column always starts
            // ascending.
            if (e.Column == this.lvwColumnSorter.SortColumn)
            {
                // Reverse the current sort direction for this column.
                if (this.lvwColumnSorter.Order == System.Windows.Forms.SortOrder.Ascending)
                {
                    this.lvwColumnSorter.Order = System.Windows.Forms.SortOrder.Descending;
                }
                else
                {
                    this.lvwColumnSorter.Order = System.Windows.Forms.SortOrder.Ascending;
                }

            }
            else
            {
                // Set the sort column to the new column.
                this.lvwColumnSorter.SortColumn = e.Column;

                // Set the sort order to ascending by default.
                this.lvwColumnSorter.Order = System.Windows.Forms.SortOrder.Ascending;
            }
            // Sort() reorders the items using lvwColumnSorter, which the constructor set as
            // ListViewItemSorter.
            this.Sort();
        }

        protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
        {
            base.OnPaint(e);
           // Draws over the base painting, with a Graphics that Redraw makes and disposes.
           Redraw();
        }

        /// <summary>
        /// If last column is longer than listview resize the column
        /// </summary>
        /// <param name="e"></param>
        protected override void OnResize(System.EventArgs e)
        {
            base.OnResize(e);

            // Only the last column is resized to fit its header, and only when at least one column
            // exists.
            if (this.Columns.Count > 0)
                this.AutoResizeColumn(this.Columns.Count-1, ColumnHeaderAutoResizeStyle.HeaderSize);
        }
        #endregion

        #region private methods
        //This function draws the system drading
        private void DrawSelection(ListViewItem item)
        {
            // Get item rectangle
            Rectangle rec=GetItemRect(item.Index);
            // Unselected items get no fill here, so the base painting shows through.
            if(item.Selected)
                //Determine whether should select the whole row, including subitems
                if(FullRowSelect)
                    FillRectangle(rec);
                else
                {
                    // Without full-row select, only the measured width of the first column's text
                    // is highlighted, plus 4 px of padding.
                    int width=(int)_g.MeasureString(item.Text,item.Font).Width;
                    FillRectangle(new Rectangle(rec.X+2, rec.Y, width+4,rec.Height));
                }
        }
        //Draws the items in the list
        private void DrawItems(ListViewItem item)
        {
            Rectangle recBounds = GetItemRect(item.Index);
            //Draw item and subitems
            int left=0;
            // Subitem x positions add up the column widths. For example, with widths 100 and 80,
            // the second column's text starts at 100+4 and the third at 180+4.
            for(int i = 0; i < Columns.Count; i++)
            {
              {
               // The first column always has a subitem. Later columns are skipped when the item
               // has fewer subitems than there are columns.
               if(i==0)
                DrawText(item.SubItems[i], new Point(2, recBounds.Y));
               else if (item.SubItems.Count>i)
                DrawText(item.SubItems[i], new Point(left+4, recBounds.Y));
              }
              left += Columns[i].Width;
            }
        }
        // This function draws the text in an item with his styles
        private void DrawText(System.Windows.Forms.ListViewItem.ListViewSubItem item, System.Drawing.Point p)
        {
            using (SolidBrush brush = new SolidBrush(item.ForeColor))
                _g.DrawString(item.Text,  item.Font, brush, p);
        }
        // This function fills the background of an item when selected
        private void FillRectangle(Rectangle r)
        {
            using (System.Drawing.SolidBrush brush = new System.Drawing.SolidBrush(_selectionColor))
                _g.FillRectangle(brush, r);
        }
        #endregion
        #region Public Methods
        /// <summary>
        /// This handler and the other drag handlers run only after InitializeDragDropEvents
        /// subscribes them.
        /// </summary>
        private void OnDragEnter(object sender, System.Windows.Forms.DragEventArgs e)
        {
            if(e.Data.GetDataPresent(System.Windows.Forms.DataFormats.Text))
                e.Effect = System.Windows.Forms.DragDropEffects.Move;
            else
                e.Effect = System.Windows.Forms.DragDropEffects.None;
        }

        private void OnDragDrop(object sender, System.Windows.Forms.DragEventArgs e)
        {
            try
            {
             // Splits the dropped text on commas, the same format GetItemText builds. A subitem
             // whose own text contains a comma becomes two subitems here.
             string str = e.Data.GetData(System.Windows.Forms.DataFormats.Text).ToString();
             string[] arrItems = str.Split(',');
             this.Items.Add(new System.Windows.Forms.ListViewItem(arrItems, 0));
            }
            catch (System.Exception)
            {
                // Any failure while reading or adding the dropped text is swallowed, so nothing is
                // added.
                ;
            }
        }

        private void OnGiveFeedback(object sender, System.Windows.Forms.GiveFeedbackEventArgs e)
        {
        }
        private void OnMouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if(this.AllowDrop)
                m_bMouseDown=true;
        }
        private void OnMouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if(this.AllowDrop)
              m_bMouseDown=false;
        }

        private void OnMoveMouse(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            string sDragText=string.Empty;
            // A drag can start only after a left press while AllowDrop was on.
            if(!m_bMouseDown) return;
            // Decide if left or right mouse button was pressed - right button does a copy
            if(e.Button==System.Windows.Forms.MouseButtons.Right) return;
            // 
            sDragText=GetItemText(this);
            if(sDragText=="") return;
            // DoDragDrop blocks until the drop ends, and the effect it returns decides whether the
            // item is removed.
            System.Windows.Forms.DragDropEffects eEffect= DoDragDrop(sDragText, System.Windows.Forms.DragDropEffects.Move);
            HandleMoveEffect(eEffect);
        }

        // Registers events for drag and drop
        private void InitializeDragDropEvents()
        {
            DragEnter+= new System.Windows.Forms.DragEventHandler(OnDragEnter);
            DragDrop+= new System.Windows.Forms.DragEventHandler(OnDragDrop);
            MouseDown+= new System.Windows.Forms.MouseEventHandler(OnMouseDown);
            MouseMove+= new System.Windows.Forms.MouseEventHandler(OnMoveMouse);
            MouseUp+= new System.Windows.Forms.MouseEventHandler(OnMouseUp);
            GiveFeedback+=new GiveFeedbackEventHandler(OnGiveFeedback);

        }

        /// <summary>
        /// Joins the first selected item's subitem texts with commas. Returns an empty string when
        /// nothing is selected.
        /// </summary>
        private string GetItemText(ListView LVIEW)
        {
            // Make sure that there is a selected item to get
            int iCount = LVIEW.SelectedIndices.Count;
            if (iCount <= 0)
                return "";

            // Get the first enumerated item
            System.Collections.IEnumerator ie = LVIEW.SelectedItems.GetEnumerator();
            ie.MoveNext();

            // Cycle through the subitems concatenating them 
            System.Windows.Forms.ListViewItem item=(System.Windows.Forms.ListViewItem)ie.Current;
            string itemText="";
            for(int i=0;i<item.SubItems.Count;i++)
                itemText=itemText+item.SubItems[i].Text+",";
            // Clip off the last comma 
            itemText=itemText.Substring(0,itemText.Length-1);
            return  itemText;
        }
        #endregion
        private bool AlreadyIn( ListView LVIEW, string stringToSearch)
        {
            bool bRetValue = false;
            return bRetValue;
        }
        // Removes the selected item after a move
        private void HandleMoveEffect(System.Windows.Forms.DragDropEffects effect)
        {
            if (effect == System.Windows.Forms.DragDropEffects.Move)
            {
                // Handle a move
                int selIdx = 0;
                System.Windows.Forms.ListView.SelectedIndexCollection sic= this.SelectedIndices;
                // Removes the first selected index, the row GetItemText sent. Index 0 is the
                // default, so with nothing selected the first item is removed.
                if (sic.Count > 0)
                    selIdx = sic[0];
                this.Items.RemoveAt(selIdx);
            }
        }
    }
}
