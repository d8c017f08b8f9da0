/*
 * Copies the cancel and focus-next flags from an enter-press event into a standalone object with
 * settable properties. When the source is a selector enter-press, it also copies the selector
 * edit.
 */
using Galbenia.Windows.Controls;

namespace CarpaClient.Vch
{
    public class MockSelectorEnterPressEventArgs
    {
        bool cancel;
        bool focusNext;
        SelectorEdit edit;

        /// <summary>
        /// Edit stays null here, because this argument type carries no edit.
        /// </summary>
        public MockSelectorEnterPressEventArgs(EnterPressEventArgs e)
        {
            this.Cancel = e.Cancel;
            this.FocusNext = e.FocusNext;
        }

        public MockSelectorEnterPressEventArgs(SelectorEnterPressEventArgs e)
        {
            this.Cancel = e.Cancel;
            this.FocusNext = e.FocusNext;
            this.Edit = e.Edit;
        }

        public bool Cancel
        { 
            get { return cancel; }
            set { cancel = value; }
        }

        public bool FocusNext
        {
            get { return focusNext; }
            set { focusNext = value; }
        }

        public SelectorEdit Edit
        {
            get { return edit; }
            set { edit = value; }
        }
    }
}
