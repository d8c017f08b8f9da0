using System;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa;
using Carpa.Silverlight;
using Galbenia.Windows.Controls;
namespace CarpaClient.NewOA
{
    public class BBS_ColModifyForm : Form
    {
        protected override void InitializeAction()
        {
            this.catalogName = base.GetControl<TextEdit>("catalogName");
            this.menuDescrtion = base.GetControl<MemoEdit>("menuDescrtion");
            this.edBackColor = base.GetControl<DropDownEdit>("edBackColor");
            this.rdioImg = base.GetControl<RadioButtonList>("rdioImg");
            this.splitimg = base.GetControl<RadioButtonList>("splitimg");
            // The check box is held only in a local; its state reaches the action solely through
            // DoFlowCheckChange.
            CheckBox checkBox = base.GetControl<CheckBox>("__checkBox1");
            this.CascadeCheck = base.GetControl<RadioButtonList>("CascadeCheck");
            this.btnOk = base.GetControl<Button>("btnOk");
            this.btnClose = base.GetControl<CloseButton>("btnClose");
            //
            // BBS_ColModifyForm
            //
            BBS_ColModifyAction action = (BBS_ColModifyAction)this.Action;

            // ListItemRendering lets the action draw each colour entry, and Change then applies
            // the chosen one; both must stay wired for the colour list to render and take effect.
            this.edBackColor.ListItemRendering += new EventHandler<ListItemRenderingEventArgs>(action.DoBackColorListItemRendering);
            this.edBackColor.Change += new EventHandler(action.DoBackColorChange);
            // rdioImg and splitimg share one rendering handler, so DoListItemRendering has to cope
            // with items from either list.
            this.rdioImg.ListItemRendering += new EventHandler<ListItemRenderingEventArgs>(action.DoListItemRendering);
            this.splitimg.ListItemRendering += new EventHandler<ListItemRenderingEventArgs>(action.DoListItemRendering);
            checkBox.Change += new EventHandler(action.DoFlowCheckChange);
            // btnClose gets no handler here; CloseButton is left to close the form without going
            // through the action.
            btnOk.Click += new EventHandler(action.DoBtnOkClick);
        }
        internal TextEdit catalogName;
        internal MemoEdit menuDescrtion;
        internal DropDownEdit edBackColor;
        internal RadioButtonList rdioImg;
        internal RadioButtonList splitimg;
        internal RadioButtonList CascadeCheck;
        internal Button btnOk;
        internal CloseButton btnClose;
    }
}
