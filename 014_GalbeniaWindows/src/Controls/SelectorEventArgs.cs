using System;

namespace Galbenia.Windows.Controls
{
    /// <summary>
    /// Enter in an editor: Cancel stops what the editor does next (a selector's page), FocusNext
    /// whether the focus moves on.
    /// </summary>
    public class EnterPressEventArgs : System.ComponentModel.CancelEventArgs
    {
        public EnterPressEventArgs()
        {
            FocusNext = true;
        }

        public bool FocusNext { get; set; }
    }

    /// <summary>
    /// An event of a selector page: Form is that page, Edit the selector editor that opened it.
    /// </summary>
    public class SelectorEventArgs : EventArgs
    {
        public SelectorEventArgs(Form form, SelectorEdit edit)
        {
            Form = form;
            Edit = edit;
        }

        public Form Form { get; private set; }

        public SelectorEdit Edit { get; private set; }
    }

    /// <summary>
    /// The user confirmed a selector page: Form is that page, Edit the selector editor; Cancel
    /// keeps the page open, FocusNext whether the focus moves on.
    /// </summary>
    public class SelectorSelectedEventArgs : SelectorEventArgs
    {
        public SelectorSelectedEventArgs(Form form, SelectorEdit edit)
            : base(form, edit)
        {
            FocusNext = true;
        }

        public bool Cancel { get; set; }

        public bool FocusNext { get; set; }
    }

    /// <summary>
    /// A selector page is about to open for Edit; Cancel keeps it closed.
    /// </summary>
    public class SelectorInitEventArgs : EventArgs
    {
        public SelectorInitEventArgs(SelectorEdit edit)
        {
            Edit = edit;
        }

        public SelectorEdit Edit { get; private set; }

        public bool Cancel { get; set; }
    }

    /// <summary>
    /// A selector page of Edit has loaded.
    /// </summary>
    public class SelectorLoadedEventArgs : SelectorEventArgs
    {
        public SelectorLoadedEventArgs(SelectorEdit edit, Form form)
            : base(form, edit)
        {
        }
    }
}

namespace Galbenia.Windows.Controls
{
    /// <summary>
    /// The button of a selector cell's Edit was clicked.
    /// </summary>
    public class SelectorButtonClickEventArgs : EventArgs
    {
        public SelectorButtonClickEventArgs(SelectorEdit edit)
        {
            Edit = edit;
        }

        public SelectorEdit Edit { get; private set; }

        /// <summary>
        /// Keeps the selector page closed.
        /// </summary>
        public bool Cancel { get; set; }
    }

    /// <summary>
    /// A key in a selector's Edit whose default action Cancel stops; Edit is that editor.
    /// </summary>
    public class SelectorCancelEventArgs : EnterPressEventArgs
    {
        public SelectorCancelEventArgs(SelectorEdit edit)
        {
            Edit = edit;
        }

        public SelectorEdit Edit { get; private set; }
    }

    /// <summary>
    /// Enter in a selector cell's Edit.
    /// </summary>
    public class SelectorEnterPressEventArgs : SelectorCancelEventArgs
    {
        public SelectorEnterPressEventArgs(SelectorEdit edit)
            : base(edit)
        {
        }
    }

    /// <summary>
    /// A shortcut key in a selector's Edit; Cancel stops its default action.
    /// </summary>
    public class SelectorShortcutPressEventArgs : EventArgs
    {
        public bool Cancel { get; set; }
    }

    /// <summary>
    /// A double click in a selector's Edit; Cancel stops its default action (opening the page).
    /// </summary>
    public class SelectorDoubleClickEventArgs : EventArgs
    {
        public bool Cancel { get; set; }
    }
}
