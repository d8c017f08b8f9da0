/*
 * Lets the user pick a bill type to copy with radio buttons. Each button's change handler stores
 * its Tag in selectedTag, and confirm returns that tag as billType in the form's DataSource before
 * closing with OK.
 */
using System;
using System.Windows;
using CarpaServer.LendBorrow;
using CarpaServer.LendBorrow.Proxy;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Plug;
namespace CarpaClient.LendBorrow
{
    public class CopyBillAction : PageAction<CopyBillForm, CopyBillServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
        }
        /// <summary>
        /// Empty until a radio button raises doChange; afterwards it holds the Tag text of the last
        /// button changed.
        /// </summary>
        string selectedTag = "";
        public void doConfirm(object sender, EventArgs e)
        { 
            // CheckError is called with true whenever no button has been picked, raising the
            // prompt to choose a bill.
            if (selectedTag == "") Galbenia.Windows.Common.UIUtils.CheckError(true, "请选择需要复制的单据！");
            IHashObject data = new HashObject();
            data["billType"] = selectedTag;

            Form.DataSource = data;
            Form.DoOk();
        }

        public void doChange(object sender, EventArgs e)
        {
            // The sender must be a RadioButton with a non-null Tag, or the cast or the ToString
            // call fails.
            RadioButton b = (RadioButton)sender;
            selectedTag = b.Tag.ToString(); 
        }

        public CopyBillAction(CopyBillForm form) : base(form) { }
        public CopyBillAction() { }

        protected override CopyBillForm CreateForm()
        {
            return (CopyBillForm)GamlReader.LoadForm<CopyBillForm>("LendBorrow/CopyBill.gaml");
        }

    }
}
