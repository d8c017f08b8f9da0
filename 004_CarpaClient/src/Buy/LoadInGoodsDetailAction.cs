/*
 * Runs an incoming-goods detail query. Initialize limits the voucher selector, fills the Opid2 and
 * Opid3 drop-downs from the server context, and selects the first filter option. ShowData checks
 * the date range, adds fixed paging and mode fields to the saved data, and refreshes the
 * InGoodsDetailGrid pager. LoadBills opens the bill behind the selected row. btnlist and btnDetail
 * open list and bill-detail pages with the plain saved form data.
 */
using System;
using System.Collections.Generic;
using Carpa.Collections;
using Galbenia.Windows;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaClient.Selector;
using CarpaClient.vch;
using CarpaServer.Buy.Proxy;

namespace CarpaClient.Buy
{
    public class LoadInGoodsDetailAction : PageAction<LoadInGoodsDetailForm, LoadInGoodsDetailServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            // Only voucher types 6 and 34 are offered.
            SelectorUtils.SetSelectorSqlForWhere(this.Form.sVtype, " and  vchtype in (6,34) ");
            System.Collections.IList ddd2 = (System.Collections.IList)((GamlContext)ServerContext)["Opid2"];
            string val1="";
            string val2="";
            VchUtils.GetOpTypeDataSource(ddd2,out val1,out val2);
            Form.Opid2.ListItems = "0=," + val1;

            // Fills Opid3 the same way as Opid2: the first output of GetOpTypeDataSource, after a
            // leading "0=" entry.
            System.Collections.IList ddd3 = (System.Collections.IList)((GamlContext)ServerContext)["Opid3"];
            string val3="";
            string val4="";
            VchUtils.GetOpTypeDataSource(ddd3,out val3,out val4);
            Form.Opid3.ListItems = "0=," + val3;
            
            // Starts with the first filter option selected, so the filter is never left unset.
            Form.Filter.SelectedIndex = 0;
        }
        
        /// <summary>
        /// After the date check, the query data gets BeginDate and EndDate as strings, and
        /// IsBillMode 0. CurPage and RecCurPage are set to 0, and direction and DlyOrder to -1, on
        /// every call. Each query therefore starts from the same page and order settings, whatever
        /// was used before.
        /// </summary>
        internal void ShowData(object sender, EventArgs e)
        {
            if (Form.startdate.Value == null)
            {
                MessageBox.Show("请正确设置开始日期！");
                return;
            }
            if (Form.enddate.Value == null)
            {
                MessageBox.Show("请正确设置结束日期！");
                return;
            }
            if (Convert.ToDateTime(Form.startdate.Value) > Convert.ToDateTime(Form.enddate.Value))
            {
                MessageBox.Show("开始日期不能大于结束日期！");
                return;
            }
            IHashObject cdata = this.Form.SaveData();
            cdata["BeginDate"] = Form.startdate.Value.ToString();
            cdata["EndDate"] = Form.enddate.Value.ToString();
            cdata["IsBillMode"] = 0;
            
            cdata["CurPage"] = 0;
            cdata["RecCurPage"] = 0;
            cdata["direction"] = -1;
            cdata["DlyOrder"] = -1;
            
            Form.GetControl<DataGrid>("InGoodsDetailGrid").Pager.Refresh(cdata);
        }
        
        /// <summary>
        /// The (int) cast requires vchcode to hold an int. With no selected row, nothing is opened.
        /// </summary>
        internal void LoadBills(object sender, EventArgs e)
        {
            IHashObject cdata = this.Form.InGoodsDetailGrid.SelectedRowData;
            if (cdata == null) return;
            string VchType = cdata["vchtype"].ToString();
            int VchCode = (int)cdata["vchcode"];
            VchUtils_OperateBill.ShowBill(VchType, VchCode);
        }
        /// <summary>
        /// Passes SaveData without the BeginDate, EndDate and paging fields that ShowData adds.
        /// </summary>
        internal void btnlist(object sender, EventArgs e)
        {
            PageAction act = new Buy.LoadInGoodsDetailForListAction();
            IHashObject cdata = this.Form.SaveData();
            act.PageParams = cdata;
            act.ExecuteMDI();
        }
        internal void btnDetail(object sender, EventArgs e)
        {
            PageAction act = new Buy.LoadInGoodsDetailForBillDetailAction();
            IHashObject cdata = this.Form.SaveData();
            act.PageParams = cdata;
            act.ExecuteMDI();
        }
        #region  构造函数和CreateForm

        public LoadInGoodsDetailAction(LoadInGoodsDetailForm form) : base(form)
        {
        }

        public LoadInGoodsDetailAction()
        {
        }

        protected override LoadInGoodsDetailForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<LoadInGoodsDetailForm>("Buy/LoadInGoodsDetail.gaml");
        }

        #endregion
    }
    
}
