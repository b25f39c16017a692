namespace EVVETIA.GEN.PLayer.FormsUIComponents
{
  /// <summary>
  /// Summary description for GroupBoxConstants.
  /// </summary>
  public class GroupBoxConstants {
    /// <summary>Constants</summary>
    public const int SweepAngle = 90;

    /// <summary>Minimum height of the GroupBox.</summary>
    public const int MinControlHeight = 32;

    /// <summary>Minimum width of the GroupBox.</summary>
    public const int MinControlWidth = 96;
    /// <summary>
    /// default constructor
    /// </summary>
    public GroupBoxConstants() {
    }
  }
}
