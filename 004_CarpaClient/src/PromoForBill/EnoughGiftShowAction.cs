/*
 * Popup for an enough-amount gift promotion: the user ticks gift rows in the grid, and doConfirm
 * turns them into a result object exposed through SelectedRowData for the caller via IPromoReturn.
 * doCheckedChange limits how many rows may be ticked, using the GiftsType count and the
 * calculation style shown on the form. For each ticked row, gift details are fetched from the
 * service and tagged as gifts, and a promotion message with the summed extra amount is added.
 * Enter on a row confirms in the same way as the button.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Browser;
using CarpaServer.PromoForBill.Proxy;
using Galbenia.Windows.Common;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;

namespace CarpaClient.PromoForBill
{
    public class EnoughGiftShowAction : PageAction<EnoughGiftShowForm, EnoughGiftShowServiceProxy>, IPromoReturn<IHashObject>
    {
        public EnoughGiftShowAction(EnoughGiftShowForm form)
            : base(form)
        {

        }

        public EnoughGiftShowAction()
            : base()
        {

        }

        protected override EnoughGiftShowForm CreateForm()
        {
            return GamlReader.LoadForm<EnoughGiftShowForm>("PromoForBill/EnoughGiftShow.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
        }


        #region IPromoReturn<IHashObject> 成员

        /// <summary>
        /// Starts as an empty object; doConfirm replaces it with one holding ptypelist and
        /// promotionmsg before closing.
        /// </summary>
        IHashObject selectedRowData = new HashObject();
        public IHashObject SelectedRowData
        {
            get
            {
                return selectedRowData;
            }
            set
            {
                selectedRowData = value;
            }
        }

        #endregion


        /// <summary>
        ///送赠品
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doConfirm(object sender, System.EventArgs e)
        {
            // Reads the grid's current rows; only rows whose checked flag is true become gifts.
            System.Collections.IList row = this.Form.grid.SaveData();
            string typeid = string.Empty;
            string discount = string.Empty;
            decimal ntotal = 0;
            string qty = string.Empty;
            IHashObjectList resultlist = new HashObjectList();
            IHashObject ptypeinfo;
            foreach (IHashObject rowdata in row)
            {
                if (rowdata.GetValue<bool>("checked"))
                {
                    typeid = rowdata.GetValue<string>("ptypeid");

                    discount = rowdata.GetValue<string>("othertotal");

                    // Convert.ToDecimal turns a null othertotal into 0 and throws on non-numeric
                    // text. For example, rows with 10 and 5.5 give a total of 15.50 in the
                    // message.
                    ntotal += Convert.ToDecimal(discount);

                    qty = rowdata.GetValue<string>("qty");

                    // One service lookup per ticked row. Each fetched record is then marked as a
                    // gift with discount 1 and the row's amount, id and quantity.
                    ptypeinfo = Service.GetSelGifInfo(typeid);

                    ptypeinfo["discount"] = 1;

                    ptypeinfo["ntotal"] = discount;

                    ptypeinfo["id"] = rowdata.GetValue<int>("id");

                    ptypeinfo["qty"] = qty;

                    ptypeinfo["isgift"] = 1;
                    // The base note is the promotion name followed by the gift suffix, the same
                    // text stem used in promotionmsg.
                    ptypeinfo["base"] = this.Form.FullName.Text + "送赠品";

                    // For retail pages (isretail "1") saledefaultrate is cleared; otherwise it is
                    // taken from the row.
                    if (PageParams.GetValue<string>("isretail") != "1")
                        ptypeinfo["saledefaultrate"] = rowdata.GetValue<string>("saledefaultrate");
                    else
                        ptypeinfo["saledefaultrate"] = null;
                    resultlist.Add(ptypeinfo);

                }
            }
            // Confirming with nothing ticked reports an error instead of returning an empty list.
            UIUtils.CheckError(resultlist.Count == 0,"请选择赠送商品！");
            IHashObject ho = new HashObject();
            ho["ptypelist"] = resultlist;
            // The whole result object is replaced, so data from an earlier confirm does not carry
            // over.
            selectedRowData = ho;
            selectedRowData["promotionmsg"] = string.Format("参与促销活动{0}，添{1}元,送赠品"
                                , this.Form.FullName.Text, ntotal.ToString("0.00"));
            Form.DoOk();
        }
        /// <summary>
        /// 选中行改变进行限定
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doCheckedChange(object sender, ColumnChangeEventArgs e)
        {
            // Only ticking is limited; unticking is never cancelled.
            IHashObject rowdata = (IHashObject)e.RowData;
            IHashObject dataSubmit = (IHashObject)this.Form.DataSource;
            System.Collections.IList dd = (System.Collections.IList)dataSubmit["details"];
            // int.Parse throws if GiftsType text is not an integer.
            int GiftsType = int.Parse(this.Form.GiftsType.Text);
            bool IsChecked = rowdata.GetValue<bool>("checked");
            // In per-commodity mode the limit applies per typeid; otherwise it applies to all
            // checked rows in the details list together.
            bool IsCalculateStyle = this.Form.CalculateStyle.Text == "按商品分别计算";

            string userInputRuleID = rowdata.GetValue<string>("typeid");
            if (IsChecked)
            {
                int count = 0;
                foreach (IHashObject hoj in dd)
                {
                    if (IsCalculateStyle) //按商品分别计算
                    {
                        if (hoj.GetValue<bool>("checked") && hoj.GetValue<string>("typeid") == userInputRuleID) count++;
                    }
                    else
                    {
                        if (hoj.GetValue<bool>("checked")) count++;
                    }
                }

                // Count is taken over the data source's details list. For example, with GiftsType
                // 2 a count of 3 cancels the change, while a count of 2 is allowed.
                if (count > GiftsType)
                {
                    e.Cancel = true;
                }
                else
                {
                }
            }

        }

        public void doRowEnterPress(object sender, System.ComponentModel.CancelEventArgs e)
        {
            doConfirm(sender, e);
        }
    }
}
