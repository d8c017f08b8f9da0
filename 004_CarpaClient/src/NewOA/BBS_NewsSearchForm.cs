using System;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa;
using Carpa.Silverlight;
using Galbenia.Windows.Controls;
namespace CarpaClient.NewOA
{
    public class BBS_NewsSearchForm : Form
    {
        protected override void InitializeAction()
        {
            this.searchtitle = base.GetControl<CheckBox>("searchtitle");
            this.searchcontent = base.GetControl<CheckBox>("searchcontent");
            this.searchauthor = base.GetControl<CheckBox>("searchauthor");
            this.datarange = base.GetControl<DropDownEdit>("datarange");
            //
            // BBS_NewsSearchForm
            //
            Button button1 = base.GetControl<Button>("__button1");
            BBS_NewsSearchAction action = (BBS_NewsSearchAction)this.Action;
            button1.Click += new EventHandler(action.doConfirm);
        }
        internal CheckBox searchtitle;
        internal CheckBox searchcontent;
        internal CheckBox searchauthor;
        internal DropDownEdit datarange;
    }
}
