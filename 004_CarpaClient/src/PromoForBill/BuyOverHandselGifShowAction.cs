/*
 * Runs the gift popup of a spend-more-get-gift promotion. The user ticks gift rows,
 * doCheckedChange vetoes ticks the purchase does not qualify for, and doConfirm (also run by
 * Enter) turns the ticked rows into gift goods lines. The result goes back through SelectedRowData
 * from IPromoReturn and holds a "ptypelist" list and a "promotionmsg" text. Tier checks rely on
 * the form's "details" rows being ordered by ascending buytotal. Form.TotalMoney holds the amount
 * to compare, and Form.GiftsType the maximum number of gift kinds.
 */
namespace CarpaClient.PromoForBill
{
    using System;
    using Galbenia.Windows.Controls;
    using CarpaClient;
    using CarpaClient.PromoForBill;
    using CarpaServer.PromoForBill.Proxy;
    using Carpa.Collections;
    using Galbenia.Windows.Gaml;
    using System.Collections;
    using System.Collections.Generic;
    using Galbenia.Windows.Common;
    using SelneFen.PromoForBill;

    public class BuyOverHandselGifShowAction : PageAction<BuyOverHandselGifShowForm, BuyOverHandselGifShowServiceProxy>, IPromoReturn<IHashObject>
    {
        /// <summary>
        /// Read by the caller after the dialog closes; doConfirm replaces it with a new object.
        /// </summary>
        private IHashObject selectedRowData = new HashObject();
        
        public BuyOverHandselGifShowAction(BuyOverHandselGifShowForm form)
            : base(form)
        {
        
        
        
        
        
        }
        
        public BuyOverHandselGifShowAction()
            : base()
        {
        
        
        
        
        
        }
        
        public override void Initialize()
        {
            base.Initialize();
            // The label shows how many gift kinds may be chosen, taken from GiftsType.
            Form.lblGiftsType.Text = (string.Format("最多可选{0}种赠品", Form.GiftsType.Text));
        }
        
        #region IPromoReturn<IHashObject> 成员
        public IHashObject SelectedRowData
        {
            get { return selectedRowData; }
            set { selectedRowData = value; }
        }
        #endregion
        
        /// <summary>
        /// 【赠品弹窗】确定按钮
        /// </summary>
        public void doConfirm(object sender, EventArgs e)
        {
            IList gridData = Form.grid.SaveData();
            string ptypeId = string.Empty;
            string total = string.Empty;
            decimal totalmoney = 0;
            string qty = string.Empty;
            IHashObjectList list = new HashObjectList();
            foreach (IHashObject data in gridData)
            {
                if (data.GetValue<bool>("checked"))
                {
                    ptypeId = data.GetValue<string>("ptypeid");
                    total = data.GetValue<string>("othertotal");
                    // Convert.ToDecimal returns 0 for a null string, so a row without othertotal
                    // adds nothing to the sum.
                    totalmoney += Convert.ToDecimal(total);
                    qty = data.GetValue<string>("qty");
                    // Each ticked row makes one service call to load the full goods data for its
                    // ptypeid, which is then marked as a gift line at discount 1.
                    IHashObject ptypeData = Service.GetSelGifInfo(ptypeId);
                    ptypeData["discount"] = 1;
                    ptypeData["ntotal"] = total;
                    ptypeData["qty"] = qty;
                    ptypeData["isgift"] = 1;
                    ptypeData["base"] = ((string)Form.FullName.Text) + "送赠品";
                    ptypeData["id"] = data.GetValue<int>("id");
                    #region 零售
                    // Retail bills get no tax rate; other bills take the row's saledefaultrate.
                    if (PageParams.GetValue<string>("isretail") != "1") ptypeData["saledefaultrate"] = data.GetValue<string>("saledefaultrate");//对应税率
                    else ptypeData["saledefaultrate"] = null;
                    #endregion

                    list.Add(ptypeData);
                }
            }
            // Raises an error and stops when no row is ticked, so the dialog stays open.
            Galbenia.Windows.Common.UIUtils.CheckError(list.Count == 0, "请选择赠送商品！");

            IHashObject ptypelist = new HashObject();
            ptypelist["ptypelist"] = list;
            this.selectedRowData = ptypelist;
            // The amount is the sum of othertotal over the ticked rows, in two decimals: rows of 5
            // and 3.5 give 8.50.
            this.selectedRowData["promotionmsg"] = string.Format("参与促销活动{0}，添{1}元,送赠品", Form.FullName.Text, totalmoney.ToString("0.00"));
            Form.DoOk();
        }
        
        /// <summary>
        /// 【赠品弹窗】滤框选择
        /// </summary>
        public void doCheckedChange(object sender, ColumnChangeEventArgs e)
        {
            IHashObject data = (IHashObject)e.RowData;
            IHashObject fromData = (IHashObject)Form.DataSource;
            int cnt = int.Parse(Form.GiftsType.Text);
            IList detail = (IList)fromData["details"];
            int currentIndex = e.Column.OwningGrid.SelectedRowIndex;
            // This is the tier of the row being ticked, found by using the grid's selected row
            // index in details.
            decimal totalmoney = ((IHashObject)detail[currentIndex]).GetValue<decimal>("buytotal");
            bool Checked = data.GetValue<bool>("checked");
            decimal sum = Convert.ToDecimal(Form.TotalMoney.Text);
            decimal money = -1;
            // Only ticking is checked; unticking is always allowed.
            if (Checked)
            {
                // Below the first, lowest tier nothing qualifies, so the tick is cancelled.
                if (sum < ((IHashObject)detail[0]).GetValue<decimal>("buytotal"))
                {
                    e.Cancel = true;
                }
                else
                {
                    money = GetSelTotal(detail);
                    // Only rows of the highest tier reached may be ticked: with tiers 100, 200 and
                    // 300 and a TotalMoney of 250, only rows with buytotal 200 pass.
                    if (totalmoney == money)
                    {
                        int selCnt = 0;
                        foreach (IHashObject rowData in detail)
                        {
                            if (rowData.GetValue<bool>("checked")) selCnt++;
                        }
                        // Even within the right tier, the number of ticked rows in details may not
                        // exceed GiftsType.
                        if (selCnt > cnt)
                        {
                            e.Cancel = true;
                        }
                    }
                    else
                    {
                        e.Cancel = true;
                    }
                }
            }
        }
        
        #region 金额判断选择赠品
        /// <summary>
        /// Returns the buytotal of the last row not above TotalMoney, walking the rows in order.
        /// With 100, 200 and 300: an amount of 250 reaches the last-row branch and yields 200; 150
        /// stops the loop at 200 and yields 100; 350 yields 300. An empty list gives -1, and a
        /// single row always gives its own value. The caller must ensure TotalMoney reaches the
        /// first row, or the first row would look up index -1.
        /// </summary>
        private decimal GetSelTotal(IList gridData)
        {
            decimal ret = -1;
            decimal curMoney = Convert.ToDecimal(Form.TotalMoney.Text);
            for (int i = 0; i < gridData.Count; i++)
            {
                IHashObject row = (IHashObject)gridData[i];
                if (i == gridData.Count - 1)//加最后一排数据
                {
                    if (gridData.Count > 1 && curMoney < ((IHashObject)gridData[i]).GetValue<decimal>("buytotal"))
                        ret = ((IHashObject)gridData[i - 1]).GetValue<decimal>("buytotal");
                    else ret = row.GetValue<decimal>("buytotal");
                }
                else if (curMoney < row.GetValue<decimal>("buytotal"))
                {
                    ret = ((IHashObject)gridData[i - 1]).GetValue<decimal>("buytotal");
                    break;
                }
            }
            return ret;
        }
        #endregion
        
        /// <summary>
        /// 【赠品弹窗】行回车键
        /// </summary>
        public void doRowEnterPress(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Enter on a row confirms the same way as the OK button.
            doConfirm(sender, e);
        }
        
        protected override BuyOverHandselGifShowForm CreateForm()
        {
            return GamlReader.LoadForm<BuyOverHandselGifShowForm>("PromoForBill/BuyOverHandselGifShow.gaml");
        }
    }
}
