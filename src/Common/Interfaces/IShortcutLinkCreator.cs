/*
 * Creates a new shortcut link or opens an existing one at a given path; the factory returns a list
 * of creators.
 */
using System.Collections.Generic;

namespace Common.Interfaces
{
    public interface IShortcutLinkCreator
    {
        IShortcutLink CreateShortcutLink(string shortcutPath);
        IShortcutLink GetExistingShortcutLink(string shortcutPath);
    }

    public interface IShortcutLinkCreatorFactory
    {
        List<IShortcutLinkCreator> GetShortcutLinkCreators();
    }
}
