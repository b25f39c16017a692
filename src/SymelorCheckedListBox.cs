namespace EVVETIA.GEN.PLayer.FormsUIComponents
{
  using System;
  using System.ComponentModel;
  using System.Windows.Forms; 

  /// <summary>
  /// Summary description for SymelorCheckedListBox.
  /// </summary>
  public class SymelorCheckedListBox : System.Windows.Forms.CheckedListBox
  {
    int m_iSelRowIDX;
    ListBox.SelectedIndexCollection m_indexes;

    /// <summary>
    /// allor a readonly behavior without being disable (to be printable)
    /// </summary>
    private bool m_bReadOnly;

    /// <summary>
    /// Modification Flag.
    /// </summary>
    private bool m_bIsDirty;


    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.Container components = null;

    #region Public Constructors
    public SymelorCheckedListBox()
    {
      // This call is required by the Windows.Forms Designer.
      InitializeComponent();
      m_bReadOnly=false;
    }
    #endregion

    #region Component Designer generated code
    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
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

    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
    }
    #endregion

    #region PUBLIC PROPERTIES
    /// <summary>Get/Set dirty true or false</summary> 
    [Browsable(true)]
    [Description("Gets or sets the dirty flag.")]
    [DefaultValue(false)]
    [Category("SymelorCheckedListBox")]
    public bool IsDirty
    {
      get
      {
        return m_bIsDirty;
      }
      set
      {
        // The control itself only ever sets this to true; clearing it is left to the caller.
        m_bIsDirty = value;
      }
    }

    /// <summary>define readonly mode </summary> 
    [Description("Read only behavior without being disabled")]
    [Browsable(true)]
    [Category("SymelorCheckedListBox")]
    [DefaultValue(false)]
    public bool ReadOnly
    {
      get
      {
        return m_bReadOnly;
      }
      set
      {
        // Only the mouse filter in WndProc reads this flag.
        m_bReadOnly=value;
      }
    }
    #endregion

    #region PUBLIC METHODS 
    /// <summary>
    /// Get index of selected index collection 
    /// </summary>
    public int GetSelectedRow()
    {
      try 
      {
        m_iSelRowIDX = -1;
        m_indexes = this.SelectedIndices;
        // Keeps the last index in the collection. With no selection, -1 is returned.
        foreach( int i in m_indexes )
          m_iSelRowIDX = i;
      }
      catch( Exception error )
      {
        throw error;
      }
      finally
      {
      }
      return( m_iSelRowIDX );
    }
    #endregion

    #region PROTECTED OVERRIDES

    /// <summary>
    /// OnSelectedIndexChanged
    /// </summary>
    protected override void OnSelectedIndexChanged(EventArgs e) {

      // Any selection change marks the list dirty, even one made in code or one that toggles no
      // check.
      IsDirty=true;
      // call base
      base.OnSelectedIndexChanged(e);
    }
    /// <summary>
    /// OnItemCheck
    /// </summary>
    protected override void OnItemCheck(ItemCheckEventArgs ice) {
      // ItemCheck is raised before the check state changes. Comparing the two values keeps a no-op
      // check from marking the list dirty.
      if( ice.CurrentValue!=ice.NewValue )
        IsDirty=true;
      // call base
      base.OnItemCheck(ice);
    }
    /// <summary>
    /// WndProc
    /// </summary>
    protected override void WndProc( ref Message m )
    {
      // While ReadOnly, only left-button down and double-click are dropped, so the mouse can
      // neither select nor toggle a check. The control stays enabled and draws normally. Keyboard
      // messages still reach the base control.
      if( (m.Msg==0x0201 || m.Msg==0x0203) && m_bReadOnly ) // WM_LBUTTONDOWN	 = 0x0201 //  WM_LBUTTONDBLCLK	 = 0x0203
      {
      }
      else
      {    
        base.WndProc (ref m);
      }
    }
    #endregion

  }
}
