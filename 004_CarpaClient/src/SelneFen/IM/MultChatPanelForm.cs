/*
 * Binds a grid and a MemoEdit named message to a MultChatPanelAction. The form's Closing event
 * goes to doClosing, Enter on a grid row goes to doRowEnterPress, and the unnamed button goes to
 * doSendChat.
 */
using CarpaClient.IM;
namespace SelneFen.IM
{
    using Galbenia;
    using Galbenia.Windows;
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Controls.Primitives;

    public class MultChatPanelForm : Galbenia.Windows.Controls.Form
    {
        internal Galbenia.Windows.Controls.XWGrid grid;
        internal Galbenia.Windows.Controls.MemoEdit message;

        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction()
        {
            this.grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            this.message = this.GetControl<Galbenia.Windows.Controls.MemoEdit>("message");
            Galbenia.Windows.Controls.Button __button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            MultChatPanelAction __action = (MultChatPanelAction)this.Action;
            // Closing is subscribed through base and carries CancelEventArgs, so doClosing can set
            // Cancel to request that the close be stopped.
            base.Closing += new System.EventHandler<System.ComponentModel.CancelEventArgs>(__action.doClosing);
            ((Galbenia.Windows.Controls.DataGrid)(this.grid)).RowEnterPress += new System.EventHandler<System.ComponentModel.CancelEventArgs>(__action.doRowEnterPress);
            ((Galbenia.Windows.Controls.Primitives.ButtonBase)(__button1)).Click += new System.EventHandler(__action.doSendChat);
        }
    }
}
