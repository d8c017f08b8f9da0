/*
 * Computes the money reduction for a promotion shown on this form and hands the confirmed form
 * data back through SelectedRowData. Initialize runs the calculation once. It reads
 * calculatestyle, reachcondition and the details list from the form, writes othertotalall into
 * each detail row it handles, pushes those rows back into the grid and puts the rounded sum into
 * the ReduceMoney text box. doConfirm snapshots the form, adds the ptypeinfo page parameter and a
 * message, then closes the form with OK; doRowEnterPress also calls it while OK is enabled.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Common;
using CarpaServer.PromoForBill.Proxy;
using Carpa.Collections;
namespace CarpaClient.PromoForBill
{
    public class EnoughMinusTotalShowAction : PageAction<EnoughMinusTotalShowForm,EnoughMinusTotalShowServiceProxy>,IPromoReturn<IHashObject>
    {
        /// <summary>
        /// Holds the result the caller reads; it starts as an empty HashObject, and doConfirm
        /// replaces the whole object rather than merging into it.
        /// </summary>
        IHashObject _selectedRowData = new HashObject();

        public EnoughMinusTotalShowAction(EnoughMinusTotalShowForm form) : base(form) { }

        public EnoughMinusTotalShowAction() { }

        protected override EnoughMinusTotalShowForm CreateForm() {
            return GamlReader.LoadForm<EnoughMinusTotalShowForm>("PromoForBill/EnoughMinusTotalShow.gaml");
        }



        public override void Initialize() {
            base.Initialize();
            // CalReduceMoney reads Form.SaveData, so it is called after base.Initialize rather
            // than before it.
            CalReduceMoney();
        }

        private void CalReduceMoney()
        {
            IHashObject FormData = Form.SaveData();
            string calculateStyle = FormData.GetValue<string>("calculatestyle");
            string reachCondition = FormData.GetValue<string>("reachcondition");
            IList details = FormData.GetValue<IList>("details");
            // With no detail rows, OK is disabled, which also makes Enter on a row do nothing, and
            // the ReduceMoney text is left as it was.
            if (details == null || details.Count == 0)
            {
                Form.btnOK.IsEnabled = false;
                return;
            }

            decimal ReduceMoney = new decimal(0);
            // For this calculatestyle value only the first detail row counts and reachcondition is
            // ignored, e.g. othertotal 1.5 × totalqty 4 gives othertotalall 6.00, which becomes
            // the whole reduction.
            if (calculateStyle == "按总计")
            {
                decimal discountAll = ((IHashObject)details[0]).GetValue<decimal>("othertotal");
                decimal totalqty = ((IHashObject)details[0]).GetValue<decimal>("totalqty");                
                ((IHashObject)details[0])["othertotalall"] = Math.roundTo(discountAll * totalqty, 2);
                ReduceMoney = ((IHashObject)details[0]).GetValue<decimal>("othertotalall");
                Form.grid.ModifyRowData(0, (IHashObject)details[0], true);
            }
            else
            {
                for (int i = 0; i < (details.Count); i++)
                {
                    IHashObject item = (IHashObject)details[i];
                    decimal discountAll = item.GetValue<decimal>("othertotal");
                    decimal totalqty = item.GetValue<decimal>("totalqty");
                    decimal buyqty = item.GetValue<decimal>("buyqty");
                    // Each row's formula depends on reachcondition: this branch uses othertotal ×
                    // buyqty, the next othertotal × (totalqty − buyqty), the last othertotal ×
                    // totalqty; e.g. othertotal 2, totalqty 10, buyqty 6 gives 12, 8 or 20. A
                    // value matching none of them leaves the row unchanged and adds nothing.
                    if (reachCondition == "达标让利")
                    {
                        item["othertotalall"] = Math.roundTo(discountAll * buyqty, 2);
                        ReduceMoney += item.GetValue<decimal>("othertotalall");
                        Form.grid.ModifyRowData(i, (IHashObject)item, true);
                    }
                    else if (reachCondition == "超标让利")
                    {
                        item["othertotalall"] = Math.roundTo(discountAll * (totalqty - buyqty), 2);                        
                        ReduceMoney += item.GetValue<decimal>("othertotalall");
                        Form.grid.ModifyRowData(i, (IHashObject)item, true);
                    }
                    else if (reachCondition == "整体让利")
                    {
                        item["othertotalall"] = Math.roundTo(discountAll * totalqty, 2);                        
                        ReduceMoney += item.GetValue<decimal>("othertotalall");
                        Form.grid.ModifyRowData(i, (IHashObject)item, true);
                    }
                }
            }
            // The sum of the already rounded row amounts is rounded again to 2 digits; doConfirm
            // later copies this text into promotionmsg.
            Form.ReduceMoney.Text = Math.roundTo(ReduceMoney,2).ToString();
        }


        public void doConfirm(object sender, EventArgs e)
        {
            _selectedRowData = Form.SaveData();
            _selectedRowData["ptypeinfo"] = PageParams.GetValue<IHashObject>("ptypeinfo");
            // The message joins the promotion's FullName text with the ReduceMoney text.
            _selectedRowData["promotionmsg"] = string.Format("参与促销活动{0}，减免金额{1}", Form.FullName.Text, Form.ReduceMoney.Text);
            Form.DoOk();
        }

        #region IPromoReturn<IHashObject> 成员

        public IHashObject SelectedRowData
        {
            get
            {
                return _selectedRowData;
            }
            set
            {
                _selectedRowData = value;
            }
        }

        #endregion

        public void doRowEnterPress(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Enter confirms only while OK is enabled, that is only when the details list was not
            // empty at initialization.
            if (Form.btnOK.IsEnabled) this.doConfirm(sender, e);
        }
    }
}
