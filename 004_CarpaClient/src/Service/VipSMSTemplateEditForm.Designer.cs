using System;
using Galbenia.Windows.Controls;

namespace CarpaClient.Service
{
    public class VipSMSTemplateEditForm : Form
    {
        #region Variables

        internal TextEdit txttempCode;
        internal TextEdit txttempName;
        internal DropDownEdit ddlTempType;
        internal XWSelectorEdit txtVipCard;
        internal MemoEdit txtTempContent;
        internal MemoEdit comment;
        internal Button btnOk;

        #endregion

        #region IForm Members

        protected override void InitializeAction()
        {
            this.txttempCode = GetControl<TextEdit>("txttempCode");
            this.txttempName = GetControl<TextEdit>("txttempName");
            this.ddlTempType = GetControl<DropDownEdit>("ddlTempType");
            this.txtVipCard = GetControl<XWSelectorEdit>("txtVipCard");
            this.txtTempContent = GetControl<MemoEdit>("txtTempContent");
            this.comment = GetControl<MemoEdit>("comment");
            this.btnOk = GetControl<Button>("btnOk");

            VipSMSTemplateEditAction action = (VipSMSTemplateEditAction)Action;
            this.ddlTempType.Change += new EventHandler(action.doTempTypeChange);
            this.txtVipCard.Change += new EventHandler(action.doVipCardTypeChange);
            GetControl<Button>("__button1").Click += new EventHandler(action.doQueryParameter);
            this.btnOk.Click += new EventHandler(action.doOk);
        }
        #endregion
    }
}
