/*
 * Prepares an editing form for BillIndexAuditXgAction in which every control except __button1 is
 * only looked up. Three hidden fields, a date edit, a text edit, three selector edits, a panel and
 * a number edit are stored in fields, and the single subscription links __button1 to doConfirm.
 */
namespace CarpaClient.Vch
{
    using System;
    using System.Windows.Ink;
    using System.Windows.Media.Animation;
    using Galbenia.Windows.Controls;

    public class BillIndexAuditXgForm : Form
    {
        internal HiddenField billnumberid;
        internal HiddenField hidDepartment;
        internal HiddenField hidETypeId;
        internal DateEdit billdate;
        internal TextEdit billcode;
        internal XWSelectorEdit etypeFullName;
        internal XWSelectorEdit dtypeFullName;
        internal XWSelectorEdit wtypeFullName;
        internal HPanel showDay;
        internal NumberEdit Moneydata;

        protected override void InitializeAction()
        {
            billnumberid = base.GetControl<HiddenField>("billnumberid");
            hidDepartment = base.GetControl<HiddenField>("hidDepartment");
            hidETypeId = base.GetControl<HiddenField>("hidETypeId");
            billdate = base.GetControl<DateEdit>("billdate");
            billcode = base.GetControl<TextEdit>("billcode");
            etypeFullName = base.GetControl<XWSelectorEdit>("etypeFullName");
            dtypeFullName = base.GetControl<XWSelectorEdit>("dtypeFullName");
            wtypeFullName = base.GetControl<XWSelectorEdit>("wtypeFullName");
            showDay = base.GetControl<HPanel>("showDay");
            Moneydata = base.GetControl<NumberEdit>("Moneydata");
            // __button1 is held only in a local, so after this method the form keeps no reference
            // to it; its only link is the click handler below.
            Button __button1 = base.GetControl<Button>("__button1");
            BillIndexAuditXgAction _this = (BillIndexAuditXgAction)base.Action;
            __button1.Click += _this.doConfirm;
        }
    }
}
