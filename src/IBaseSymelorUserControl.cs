namespace EVVETIA.GEN.PLayer.FormsUIComponents
{
    public delegate void LogTransactionEventHandler(object sender, int opId, int transStatusId, int errId, string info, bool display);
    public delegate void StatusBarEventHandler(object sender, string message, int statusBarId);

    /// <summary>
    /// Screens and forms that pass hotel, language, read-only and dirty state, and the clear,
    /// update, bind and save calls, down to the nested screens in their m_oControlsToUpdate.
    /// </summary>
    public interface IBaseSymelorUserControl
    {
        int HotelId { get; set; }
        string HotelName { get; set; }
        int LanguageId { get; set; }
        bool ReadOnly { get; set; }
        bool DirtyFlag { get; set; }

        void ClearUserControlData();
        void ClearUserControlView();
        void UpdateUserControlData();
        void UpdateUserControlView();
        void GetDataFromUserControl(object myControl);
        void SetThreadCulture();
        void UpdateUIByCulture();
        void BindControlsToDatabaseTables();
        void SaveControlBeforeChanges();
    }
}
