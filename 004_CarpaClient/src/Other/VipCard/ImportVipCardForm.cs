/*
 * Binds a VIP-card import form: a memo, two radio buttons Creat and Import, a File text edit, a
 * FileEdit named CE and two buttons. Both radio buttons report Change to the same
 * ImportVipCardAction.DoRadioChange, and the Chenge button's click goes to DoChenge.
 */
namespace CarpaClient.Other.VipCard
{
	using System.Windows.Controls;
	using System.Windows;
	using System.Windows.Ink;
	using System.Windows.Media.Animation;
	using System;
	using Galbenia.Windows.Controls;

    public class ImportVipCardForm : Form
    {
        internal MemoEdit Memo;
        internal Galbenia.Windows.Controls.RadioButton Creat;
        internal Galbenia.Windows.Controls.RadioButton Import;
        internal Galbenia.Windows.Controls.TextEdit File;
        internal GraspControls.GraspButton Chenge;
        internal FileEdit CE;
        internal GraspControls.GraspButton DoCreat;

        protected override void InitializeAction()
        {
            this.Memo = this.GetControl<MemoEdit>("Memo");
            this.Creat = this.GetControl<Galbenia.Windows.Controls.RadioButton>("Creat");
            this.Import = this.GetControl<Galbenia.Windows.Controls.RadioButton>("Import");
            this.File = this.GetControl<TextEdit>("File");
            this.Chenge = this.GetControl<GraspControls.GraspButton>("Chenge");
            this.CE = this.GetControl<FileEdit>("CE");
            // DoCreat here is a button field, not an action method, and no handler is attached to
            // it in this method.
            this.DoCreat = this.GetControl<GraspControls.GraspButton>("DoCreat");



            var action = (ImportVipCardAction)this.Action;
            // Because the two radio buttons share DoRadioChange, one handler sees a change from
            // either of them; its sender argument tells which one fired.
            this.Creat.Change += new EventHandler(action.DoRadioChange);
            this.Import.Change += new EventHandler(action.DoRadioChange);
            this.Chenge.Click += new EventHandler(action.DoChenge);
        }
    }
}
