namespace Common.Interfaces
{
  public interface IRecommendedShortcutsManager
  {
    void CreateRecommendedShortcuts();
  }
}
