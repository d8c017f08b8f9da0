using System;
using System.Collections.Generic;
using System.Windows.Browser;
using System.Windows.Input;
using Galbenia.Windows.Common.Internal;
using Galbenia.Windows.Controls;

namespace Galbenia.Windows.Common
{
    /// <summary>
    /// The dedicated browser that may host the client: the page reaches it as window.external,
    /// which tells its version and closes or reloads the window. Keys registered here run their
    /// method when pressed on the form, whether or not that browser hosts the client.
    /// </summary>
    public static class CarpaBrowser
    {
        static readonly Dictionary<Form, List<KeyValuePair<Shortcut, HotKeyMethod>>> hotKeys = new Dictionary<Form, List<KeyValuePair<Shortcut, HotKeyMethod>>>();

        /// <summary>The dedicated browser's version text; null when it does not host the client.</summary>
        public static string VersionInfo
        {
            get
            {
                object version = Call("window.external && window.external.VersionInfo");
                return version == null ? null : version.ToString();
            }
        }

        public static bool IsRunning
        {
            get { return !string.IsNullOrEmpty(VersionInfo); }
        }

        /// <summary>True when the browser's version (the part before the first comma) is version or later.</summary>
        public static bool IsLatestVersion(string version)
        {
            string running = VersionInfo;
            if (string.IsNullOrEmpty(running)) return false;
            Version have, want;
            if (!Version.TryParse(running.Split(',')[0], out have) || !Version.TryParse(version, out want)) return false;
            return have >= want;
        }

        public static void Close()
        {
            Call("window.external.Close()");
        }

        public static void Refresh()
        {
            Call("window.location.reload()");
        }

        /// <summary>Runs method when shortcut is pressed on form.</summary>
        public static void RegisterHotKeyMethod(Form form, Shortcut shortcut, HotKeyMethod method)
        {
            List<KeyValuePair<Shortcut, HotKeyMethod>> keys;
            if (!hotKeys.TryGetValue(form, out keys))
            {
                hotKeys[form] = keys = new List<KeyValuePair<Shortcut, HotKeyMethod>>();
                form.PreviewKeyDown += FormKeyDown;
            }
            keys.RemoveAll(k => k.Key == shortcut);
            keys.Add(new KeyValuePair<Shortcut, HotKeyMethod>(shortcut, method));
        }

        static void FormKeyDown(object sender, KeyEventArgs e)
        {
            Key key = e.Key == Key.System ? e.SystemKey : e.Key;
            foreach (var hotKey in hotKeys[(Form)sender].ToArray())
            {
                if (e.Handled || !ShortcutKeys.Matches(hotKey.Key, key, Keyboard.Modifiers)) continue;
                e.Handled = true;
                hotKey.Value();
            }
        }

        /// <summary>Runs script in the hosting page; null when no page hosts the client.</summary>
        static object Call(string script)
        {
            try
            {
                return HtmlPage.Window.Eval(script);
            }
            catch (InvalidOperationException)
            {
                return null;
            }
        }
    }
}
