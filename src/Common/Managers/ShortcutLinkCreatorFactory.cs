using System.Collections.Generic;
using Common.Interfaces;

namespace Common.Managers
{
    /// <summary>
    /// Hands out the shortcut writers in the order ShortcutManager tries them.
    /// </summary>
    public class ShortcutLinkCreatorFactory : IShortcutLinkCreatorFactory
    {
        public List<IShortcutLinkCreator> GetShortcutLinkCreators()
        {
            return new List<IShortcutLinkCreator> { new WshShortcutLinkCreator() };
        }
    }
}
