/*
 * Drives a selector page for apply bills, where the user filters the list, picks a row and either
 * hands it back or, in audit mode, opens that bill's own page. The page parameter "isauditbill"
 * decides the mode, and other page parameters prefill the stock fields. doQuery sends the filter
 * to the grid pager, and selecting a row fills the detail grid. doConfirm stores the chosen row in
 * retObj before closing with OK.
 */
using System;
using System.Collections.Generic;
using System.Windows;

using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using CarpaServer.Common.Proxy;
using System.Collections;

namespace CarpaClient.Common
{
    public class LoadAllotApplyBillAction : PageAction<LoadAllotApplyBillForm, LoadAllotApplyBillServiceProxy>
    {
        /// <summary>
        /// Holds the row picked in doConfirm, and callers read it after the form closes with OK. It
        /// starts as an empty map and is replaced on each confirm, becoming null when no row is
        /// selected.
        /// </summary>
        public IHashObject retObj = new HashObject();

        public LoadAllotApplyBillAction(LoadAllotApplyBillForm form)
            : base(form)
        {
        }

        public LoadAllotApplyBillAction()
        {
        }

        protected override LoadAllotApplyBillForm CreateForm()
        {
            return GamlReader.LoadForm<LoadAllotApplyBillForm>("Common/LoadAllotApplyBill.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
            // In audit mode the state filter is shown with five states preselected, and doQuery
            // then sends them as the state list.
            if (PageParams.GetValue<bool>("isauditbill"))
            {
                Form.billstate.IsVisible = true;
                IList list = new ArrayList();
                list.Add(2);
                list.Add(3);
                list.Add(5);
                list.Add(4);
                list.Add(0);
                Form.billstate.SelectedItems = list;
            }

            //如果从调入单进入，带入默认调入仓库
            if(PageParams.ContainsKey("ktypeid"))
            {
                // Value takes the id and Text the shown name, and the name is also written into
                // the data controller under the same key.
                Form.Stock.Value = PageParams.GetValue<string>("ktypeid");
                Form.Stock.Text = PageParams.GetValue<string>("kfullname");
                Form.DataController.SetValue("kfullname", PageParams.GetValue<string>("kfullname"));
            }

            if (PageParams.ContainsKey("ktypeidin"))
            {
                Form.StockIn.Value = PageParams.GetValue<string>("ktypeidin");
                Form.StockIn.Text = PageParams.GetValue<string>("kfullnamein");
                Form.DataController.SetValue("kfullnamein", PageParams.GetValue<string>("kfullnamein"));
            }

            if (!SysData.IfSType)
            {
                Form.Subsite.IsVisible = false;
            }

        }

        internal void doConfirm(object sender, EventArgs e)
        {
            retObj = Form.grid.SelectedRowData;
            if (UIUtils.CheckAlert(retObj == null || retObj.Count == 0, "请选择调货申请单！"))
                return;
            // In audit mode the chosen bill opens in a modal page whose address and size come from
            // doReturnVchUrl, and the page gets the bill's billnumberid and the audit flag while
            // the selector stays open. Otherwise DoOk closes the selector and the caller reads
            // retObj.
            if (PageParams.GetValue<bool>("isauditbill"))
            {
                IHashObject procData = new HashObject();
                procData["billnumberid"] = retObj.GetValue<int>("billnumberid");
                procData["isauditbill"] = true;
                var vchData = CommonUtils.doReturnVchUrl(22);
                PageManager.ShowModal(vchData.GetValue<string>("url"), procData, Convert.ToDouble(vchData["width"]), Convert.ToDouble(vchData["height"]));
            }
            else
            {
                Form.DoOk();
            }
        }

        internal void doQuery(object sender, EventArgs e)
        {
            var data = Form.SaveData(true);
            var retData = new HashObject();
            IList billstateList = Form.billstate.SelectedItems;
            string strbillstate = string.Empty;
            // Builds a comma list of the chosen states, skipping -1 and leaving a trailing comma.
            // For example, selecting 2, 3 and -1 gives "2,3,".
            if (billstateList != null&&billstateList.Count>0)
            {
                foreach (var v in billstateList)
                {
                    if (v.ToString() != "-1")
                    {
                        strbillstate += v + ",";
                    }
                }
            }
            retData["billstate"] = strbillstate;
            // Outside audit mode the built list is discarded and only state 2 is queried.
            if (!PageParams.GetValue<bool>("isauditbill"))
            {
                retData["billstate"] = "2";
            }
            // An empty date is widened to ten years before or after now, so a missing bound does
            // not narrow the query.
            retData["startdate"] = Form.startDate.Value == null ? DateTime.Now.AddYears(-10) : data.GetValue<DateTime>("startDate");
            retData["enddate"] = Form.endDate.Value == null ? DateTime.Now.AddYears(10) : data.GetValue<DateTime>("endDate");
            retData["applyetypeid"] = data.GetValue<string>("applyetypeid", string.Empty);
            retData["stypeid"] = data.GetValue<string>("stypeid", string.Empty);
            retData["dtypeid"] = data.GetValue<string>("dtypeid", string.Empty);
            retData["ktypeid"] = data.GetValue<string>("ktypeid", string.Empty);
            retData["ktypeidin"] = data.GetValue<string>("ktypeidin", string.Empty);
            retData["billcode"] = data.GetValue<string>("billcode", string.Empty);
            retData["comment"] = data.GetValue<string>("comment", string.Empty);
            retData["operator"] = UserInfo.UserID;
            Form.grid.Pager.Refresh(retData);
        }

        internal void doSelectionRowChange(object sender, System.EventArgs e)
        {
            // Audit mode has no detail view, so selection changes are ignored there. Otherwise
            // clearing the selection empties the detail grid.
            if (PageParams.GetValue<bool>("isauditbill"))
                return;
            var masterData = Form.grid.SelectedRowData;
            if (masterData == null)
                Form.detailGrid.DataSource = null;
            else
                // The rows are allot apply bills, type 22, whose page doConfirm opens too.
                Form.detailGrid.DataSource = Service.GetDetailSource(masterData.GetValue<string>("billnumberid"), 22);
        }
    }
}
