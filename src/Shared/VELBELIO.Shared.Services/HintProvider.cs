namespace VELBELIO.Shared.Services
{
  /// <summary>A research-hint source; the chart compares the hint icons' names with these names.</summary>
  public enum HintProvider
  {
    Ancestry,
    Findmypast
  }
}
