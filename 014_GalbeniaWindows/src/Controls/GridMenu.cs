using Carpa.Collections;

namespace Galbenia.Windows.Controls
{
    /// <summary>
    /// The items of a grid's pop-up menu as the bill pages collect them before they add them to
    /// the menu: a hash per item under the keys the pages read back ("text", "shortcut",
    /// "begingroup", "IsEnabled").
    /// </summary>
    public static class GridMenu
    {
        public static IHashObject CreateMenu(string text, Shortcut shortcut, bool beginGroup, bool isEnabled)
        {
            return new HashObject(new[] { "text", "shortcut", "begingroup", "IsEnabled" },
                                  new object[] { text, shortcut, beginGroup, isEnabled });
        }
    }
}
