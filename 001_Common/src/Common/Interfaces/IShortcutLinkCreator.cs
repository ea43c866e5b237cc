namespace Common.Interfaces
{
  public interface IShortcutLinkCreator
  {
    IShortcutLink CreateShortcutLink(string shortcutPath);
    IShortcutLink GetExistingShortcutLink(string shortcutPath);
  }
}
