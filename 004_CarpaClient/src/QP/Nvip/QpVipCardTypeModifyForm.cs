/*
 * Connects QpVipCardTypeModifyForm to its action. InitializeAction stores the card id, card code,
 * selector, type id and old type edits plus two buttons in fields, then subscribes ReadCard to
 * doReadVipCard and btnOk to doConfirm on the cast QpVipCardTypeModifyAction.
 */
using System;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;

namespace CarpaClient.QP.Nvip
{
    public partial class QpVipCardTypeModifyForm : Form
    {
        protected override void InitializeAction()
        {

            this.VipCardId = base.GetControl<TextEdit>("VipCardId");
            this.vipcardcode = base.GetControl<TextEdit>("vipcardcode");
            this.ReadCard = base.GetControl<Button>("ReadCard");
            this.btypeFullName = base.GetControl<XWSelectorEdit>("btypeFullName");
            this.vipcardtypeid = base.GetControl<TextEdit>("vipcardtypeid");
            this.OldCardType = base.GetControl<TextEdit>("OldCardType");
            this.btnOk = base.GetControl<Button>("btnOk");


            QpVipCardTypeModifyAction _action = (QpVipCardTypeModifyAction)this.Action;
            // Reading the card and confirming are separate clicks with separate handlers.
            this.ReadCard.Click += new EventHandler(_action.doReadVipCard);
            this.btnOk.Click += new EventHandler(_action.doConfirm);
        }
    }
}
