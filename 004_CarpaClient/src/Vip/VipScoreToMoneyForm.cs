/*
 * Binds the controls of a VIP score-to-money form and wires three handlers on a
 * VipScoreToMoneyAction. InitializeAction fetches the vipno, Branch and Atype selectors and the
 * before, now and after score and money editors. Changes to nowScore go to doChangeScore. The
 * first button runs doConfirmPrint and the second runs doConfirm. No other editor has a handler,
 * so only nowScore reacts to input from this form.
 */
namespace CarpaClient.Vip {
    using System;
    using Carpa.Silverlight;
    using Galbenia.Windows.Controls;
    
    
    public class VipScoreToMoneyForm : Galbenia.Windows.Controls.Form {
        
        internal Galbenia.Windows.Controls.XWSelectorEdit vipno;
        
        internal Galbenia.Windows.Controls.XWSelectorEdit Branch;
        
        internal Galbenia.Windows.Controls.XWSelectorEdit Atype;
        
        internal Galbenia.Windows.Controls.NumberEdit beforeScore;
        
        internal Galbenia.Windows.Controls.NumberEdit beforeMoney;
        
        internal Galbenia.Windows.Controls.NumberEdit nowScore;
        
        internal Galbenia.Windows.Controls.NumberEdit nowMoney;
        
        internal Galbenia.Windows.Controls.TextEdit afterScore;
        
        internal Galbenia.Windows.Controls.NumberEdit afterMoney;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.vipno = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("vipno");
            this.Branch = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Branch");
            this.Atype = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Atype");
            this.beforeScore = base.GetControl<Galbenia.Windows.Controls.NumberEdit>("beforeScore");
            this.beforeMoney = base.GetControl<Galbenia.Windows.Controls.NumberEdit>("beforeMoney");
            this.nowScore = base.GetControl<Galbenia.Windows.Controls.NumberEdit>("nowScore");
            this.nowMoney = base.GetControl<Galbenia.Windows.Controls.NumberEdit>("nowMoney");
            // afterScore is typed TextEdit while the other score and money fields are NumberEdit.
            // Code that treats these fields alike must allow for that different control type.
            this.afterScore = base.GetControl<Galbenia.Windows.Controls.TextEdit>("afterScore");
            this.afterMoney = base.GetControl<Galbenia.Windows.Controls.NumberEdit>("afterMoney");
            Galbenia.Windows.Controls.Button __button1 = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            // The two buttons differ only by their lookup names. Swapping the strings would swap
            // which one confirms with printing and which confirms without it.
            Galbenia.Windows.Controls.Button __button2 = base.GetControl<Galbenia.Windows.Controls.Button>("__button2");
            // The cast throws InvalidCastException when Action is not a VipScoreToMoneyAction.
            VipScoreToMoneyAction act = ((VipScoreToMoneyAction)(this.Action));
            // Only nowScore has a Change handler. Editing beforeScore, beforeMoney, nowMoney or
            // the after fields triggers nothing from this form.
            this.nowScore.Change += new System.EventHandler(act.doChangeScore);
            __button1.Click += new System.EventHandler(act.doConfirmPrint);
            __button2.Click += new System.EventHandler(act.doConfirm);
        }
    }
}
