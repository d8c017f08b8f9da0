/*
 * Runs the brand business-analysis report page. On start it shows the date range from the page
 * parameters, masks the cost and profit columns for users without cost-price permission, and ties
 * export and print to brand permissions. The query-input dialog and the bill-type configuration
 * dialog each refresh the grid with their chosen conditions when the user confirms.
 * Double-clicking a cell in one of five subject columns asks for confirmation, then opens a detail
 * page. That page gets the current query, the dates, a subject code and the row's brand id.
 */
using System;

using CarpaClient.Utils;
using Galbenia.Windows.Controls;
using CarpaClient.Plug;
using CarpaClient;
using Galbenia.Windows.Common;
using Carpa.Collections;
using CarpaServer.Account.Proxy;
using CarpaClient.Common;

namespace CarpaClient.Account
{
    public class BrandAnalyseListBaseAction : ReportBasePager<BrandAnalyseListBaseForm,BrandAnalyseListBaseServiceProxy>
    {
        public BrandAnalyseListBaseAction(BrandAnalyseListBaseForm form)
            : base(form)
        {

        }
        public BrandAnalyseListBaseAction()
        {

        }

        public override void Initialize()
        {
            base.Initialize();
            // The header label joins the start and end dates from the page parameters with "至".
            Form.DateLable.Text = PageParams["startdate"].DateToStr() + "至" + PageParams["enddate"].DateToStr();
            AppUtils.PrintButtonVisible(Form.btnPrint);
            LimitSet();
        }

        public void LimitSet()
        {
            // An empty ReplaceText is set when the user may check cost price; otherwise the cell
            // shows "****". The same rule covers the cost column and both profit columns.
            Form.grid.Columns["salecost"].ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
            Form.grid.Columns["maoli"].ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
            Form.grid.Columns["bqmaoli"].ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
        }

        #region 导出权限
        public override bool ExportLimit()
        {
            return Limit.LIMIT_BRAND_YWFX_QUERY_EXPORT;
        }
        #endregion

        #region 打印权限

        public override bool PrintLimit()
        {
            return Limit.LIMIT_BRAND_YWFX_QUERY_PRINT;
        }
        #endregion

        /// <summary>
        /// 查询字段输入
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doInput(object sender,EventArgs e)
        {
            // The query-input dialog is opened with "notre" set to 1 as its only page parameter.
            PageAction action = ObjectFactory.Create<PageAction>(typeof(QueryTypeInputBrandAction));
            action.PageParams = new HashObject
            {
                { "notre", 1 }
            };
            action.ExecuteModal();


            action.Form.Ok += (sender1, e1) =>
            {
                // The dialog's field names are copied to the keys the query uses: "ptypelanvatoid"
                // becomes "BranderId" and "chvBilltype" becomes "BillType", with an empty string
                // when a field is absent.
                IHashObject hashCondition = action.Form.SaveData();
                hashCondition["BranderId"] = hashCondition.GetValue<string>("ptypelanvatoid", "");
                hashCondition["BillType"] = hashCondition.GetValue<string>("chvBilltype", "");
                // Only the first ten characters of each formatted date are shown in the header
                // label.
                Form.DateLable.Text = hashCondition["startdate"].DateToStr().Substring(0, 10) + "至" + hashCondition["enddate"].DateToStr().Substring(0, 10);
                GridPagerRefresh.doGridPagerRefresh(hashCondition, null, null, Form.grid);
            };
        }
        #region 配置单据
        /// <summary>
        /// 配置单据明细类型
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void doConfig(object sender, EventArgs e)
        {
            var hashData = Form.SaveData();
            string billType = string.Empty;
            string billName = string.Empty;
            var selectBillType = hashData.GetValue<string>("billType", "");

            // billType and billName are parallel comma lists in which the nth code belongs to the
            // nth name. There are 13 entries, or 15 when combination products are enabled, because
            // the two extra codes and names are appended at matching positions.
            billType = "11,45,305,215,405,141,160,4,189,36,158,93,159";
            billName = "销售出库单,销售退货单,零售单,零售退货单,销售发货开票,委托代销结算单,销售换货单,收款单,预收款单,费用单,现金费用单,其他收入单,业务凭证";
            if (SysData.CombinAtionProduct)
            {
                billType += ",12,46";
                billName += ",组合品销售出库单,组合品销售退货单";
            }

            var action = ObjectFactory.Create<PageAction>(typeof(BrandAnalyseBillConfigAction));
            //参数
            action.PageParams.Add("selectBillType", selectBillType);   //选中的项目
            action.PageParams.Add("billType", billType);   //所有列表项目
            action.PageParams.Add("billName", billName);   //所有列表名称
            action.ExecuteModal();
            var popupForm = action.Form;        
            popupForm.Ok += (sendForm, eForm) =>
            {
                var pageParam = popupForm.PageParams;
                // Only the chosen bill types are passed to the pager refresh, under "chvBilltype".
                // doDetail later reads that key from the pager's query parameters.
                var queryParams = new HashObject
                {
                    { "chvBilltype", pageParam["billType"] },
                };

                Form.grid.Pager.Refresh(queryParams);
            };
        }
        #endregion

        #region 双击显示详细单据信息

        internal void doDetail(object sender, EventArgs e)
        {
            Column column = Form.grid.FocusedColumn;
            PageAction detailAction = ObjectFactory.Create<PageAction>(typeof(GetDateRangeAction));
            Form detailForm = detailAction.Form;
            var hashData = Form.grid.SelectedRowData;

            if (hashData == null) return;

            string sMessage = "";
            string aType = "";
            // A double-click on the brand name or brand code column opens nothing and shows this
            // error instead.
            if (GetBasicInfoDataField() == "lanvatofullname" || GetBasicInfoDataField() == "lanvatousercode")
            {
                UIUtils.CheckError(true, "请点击具体的项目列查看明细数据！");
                return;
            }
            else
            {
                aType = column.Caption;
                // Only these five column captions lead to a detail view. A double-click on any
                // other column returns without a message.
                if (aType == "销售收入" || aType == "销售成本" || aType == "费用合计" || aType == "回款金额" || aType == "其他收入")
                {
                    sMessage = "将会显示品牌【" + hashData["lanvatofullname"] + "】在科目【" + aType + "】中的明细单据" + "\n\n是否确定继续 ？";
                }
                else
                {
                    return;
                }

                MessageBoxConfirm.ConfirmOk(sMessage, () =>
                {
                    // The detail parameters start from the pager's current query, so the detail
                    // page sees the same filters as the grid.
                    IHashObject queryParams = Form.grid.Pager.QueryParams; //条件
                    IHashObject winData = queryParams.Clone();

                    //需要判断双击的是哪一行，以传入不同的itemtypeid值
                    if (aType == "销售收入")
                    {
                        // Each subject caption maps to a fixed item type code. "回款金额" has no code
                        // and falls through to the empty value below.
                        winData["itemtypeid"] = "0000300001";
                    }
                    else if (aType == "销售成本")
                    {
                        winData["itemtypeid"] = "0000400001";
                    }
                    else if (aType == "费用合计")
                    {
                        winData["itemtypeid"] = "0000400003";
                    }
                    else if (aType == "其他收入")
                    {
                        winData["itemtypeid"] = "0000300003";
                    }
                    else
                    {
                        winData["itemtypeid"] = "";
                    }
                    // The dates come from the current query, falling back to the page parameters
                    // when the query holds none.
                    winData["startdate"] = queryParams.GetValue<string>("startdate", PageParams.GetValue<string>("startdate", ""));
                    winData["enddate"] = queryParams.GetValue<string>("enddate", PageParams.GetValue<string>("enddate", ""));
                    // The bill types chosen in doConfig travel to the detail page under the key
                    // "billtype".
                    winData["billtype"] = winData.GetValue<string>("chvBilltype", "");
                    // The brand passed to the detail page is the selected row's "bartypeid".
                    winData["lanvatotypeid"] = hashData.GetValue<string>("bartypeid", "");
                    ActionFormEvent detail = new ActionFormEvent();

                    PageAction actionDetail = ObjectFactory.Create<PageAction>(typeof(BrandAnalyseDetailBaseAction));
                    // The detail page opens as an MDI window with the list form as its parent.
                    detail.doExecuteMDI(actionDetail, winData, Form);
                });
            }
        }

        #endregion
        /// <summary>
        /// Returns the focused column's DataField. Fields without "payed" in them, compared
        /// case-insensitively, are first passed through Right with their full length. doDetail uses
        /// the result to reject the brand name and code columns.
        /// </summary>
        public string GetBasicInfoDataField()
        {
            Column column = Form.grid.FocusedColumn;
            string newDataField = column.DataField;
            if (column.DataField.ToLower().IndexOf("payed") < 0)
            {
                newDataField = newDataField.Right(newDataField.Length);
            }
            return newDataField;
        }

        protected override BrandAnalyseListBaseForm CreateForm()
        {
            // The form layout is loaded from the "Account/BrandAnalyseListBase.gaml" resource.
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<BrandAnalyseListBaseForm>("Account/BrandAnalyseListBase.gaml");
        }
    }
}
