namespace VELBELIO.Shared.Services
{
  /// <summary>The research-hint service (an online server); the chart's popups only hand it on.</summary>
  public interface IHintService
  {
  }
}
