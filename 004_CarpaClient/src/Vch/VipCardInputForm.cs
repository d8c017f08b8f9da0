/*
 * Binds a card input form made of hidden BillDate and VipObject fields, a selector, a card number
 * box, a password box and three buttons. It routes Enter presses, the selector's button and
 * selection, and two button clicks to VipCardInputAction. Every control is stored in an internal
 * field, and btnClose, a CloseButton, gets no handler here.
 */
#pragma warning disable 1591

using SelneFen.Vch;

namespace CarpaClient.Vch {
    
    public class VipCardInputForm : Galbenia.Windows.Controls.Form {
        
        /// <summary>
        /// BillDate and VipObject are HiddenField controls that are stored but have no events
        /// wired.
        /// </summary>
        internal Galbenia.Windows.Controls.HiddenField BillDate;
        
        internal Galbenia.Windows.Controls.HiddenField VipObject;
        
        internal Galbenia.Windows.Controls.SelectorEdit VipCardSeletor;
        
        internal Galbenia.Windows.Controls.TextEdit VipCardNo;
        
        internal Galbenia.Windows.Controls.PasswordEdit VipCardPassWord;
        
        internal Galbenia.Windows.Controls.Button ReadVipCard;
        
        internal Galbenia.Windows.Controls.Button btnOk;
        
        internal Galbenia.Windows.Controls.CloseButton btnClose;

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.BillDate = this.GetControl<Galbenia.Windows.Controls.HiddenField>("BillDate");
            this.VipObject = this.GetControl<Galbenia.Windows.Controls.HiddenField>("VipObject");
            this.VipCardSeletor = this.GetControl<Galbenia.Windows.Controls.SelectorEdit>("VipCardSeletor");
            this.VipCardNo = this.GetControl<Galbenia.Windows.Controls.TextEdit>("VipCardNo");
            this.VipCardPassWord = this.GetControl<Galbenia.Windows.Controls.PasswordEdit>("VipCardPassWord");
            this.ReadVipCard = this.GetControl<Galbenia.Windows.Controls.Button>("ReadVipCard");
            this.btnOk = this.GetControl<Galbenia.Windows.Controls.Button>("btnOk");
            this.btnClose = this.GetControl<Galbenia.Windows.Controls.CloseButton>("btnClose");
            VipCardInputAction __action = ((VipCardInputAction)(this.Action));
            // The selector, the number box and the password box each route Enter to a different
            // handler, so the same key reaches a different method depending on which control
            // raises it.
            this.VipCardSeletor.EnterPress += new System.EventHandler<Galbenia.Windows.Controls.EnterPressEventArgs>(__action.doSeletorQueryVipcard);
            // This selector's ButtonClick is a plain EventHandler, unlike the SelectorColumn
            // ButtonClick in AcMulColQueryEdtForm, which carries SelectorButtonClickEventArgs.
            this.VipCardSeletor.ButtonClick += new System.EventHandler(__action.doOpenVipCardSelector);
            // SelectorSelected passes SelectorSelectedEventArgs, so doVipCardSelected takes that
            // type.
            this.VipCardSeletor.SelectorSelected += new System.EventHandler<Galbenia.Windows.Controls.SelectorSelectedEventArgs>(__action.doVipCardSelected);
            this.VipCardNo.EnterPress += new System.EventHandler<Galbenia.Windows.Controls.EnterPressEventArgs>(__action.doQueryVipcard);
            this.VipCardPassWord.EnterPress += new System.EventHandler<Galbenia.Windows.Controls.EnterPressEventArgs>(__action.doCheckPassWord);
            // ReadVipCard and btnOk each have one Click handler, while btnClose is left with none.
            this.ReadVipCard.Click += new System.EventHandler(__action.doReadVipCard);
            this.btnOk.Click += new System.EventHandler(__action.doConfirm);
        }
    }
}

#pragma warning restore 1591
