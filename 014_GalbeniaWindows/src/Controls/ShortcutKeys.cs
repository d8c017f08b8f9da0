using System;
using System.Windows.Input;

namespace Galbenia.Windows.Controls
{
    /// <summary>
    /// The keys of a Shortcut, read from its name (CtrlShiftA, AltF4, Ctrl0, Del, ...).
    /// </summary>
    internal static class ShortcutKeys
    {
        public static bool Matches(Shortcut shortcut, Key key, ModifierKeys modifiers)
        {
            if (shortcut == Shortcut.None) return false;
            string name = shortcut.ToString();
            ModifierKeys wanted = ModifierKeys.None;
            foreach (var prefix in new[] { Tuple.Create("Ctrl", ModifierKeys.Control), Tuple.Create("Shift", ModifierKeys.Shift), Tuple.Create("Alt", ModifierKeys.Alt) })
            {
                if (name.Length > prefix.Item1.Length && name.StartsWith(prefix.Item1, StringComparison.Ordinal))
                {
                    wanted |= prefix.Item2;
                    name = name.Substring(prefix.Item1.Length);
                }
            }
            return modifiers == wanted && key == KeyOf(name);
        }

        static Key KeyOf(string name)
        {
            switch (name)
            {
                case "Ins": return Key.Insert;
                case "Del": return Key.Delete;
                case "Bksp": return Key.Back;
            }
            if (name.Length == 1 && char.IsDigit(name[0])) name = "D" + name;
            Key key;
            return Enum.TryParse(name, out key) ? key : Key.None;
        }
    }
}
