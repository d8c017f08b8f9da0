/*
 * Report action for a paged query grid, with export and print rights taken from Limit flags.
 * DoCreateBill turns the selected rows into a data list for a new voucher page and refreshes the
 * grid once that page closes. doGridPagerRefresh opens an input dialog whose saved data reloads
 * the grid. dochangeqty recomputes a row's sale total after an edit.
 */
using System;
using Galbenia.Windows.Common;
using CarpaClient.Common;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Plug;
using CarpaServer.Sale.Proxy;
using SelneFen.Sale;

namespace CarpaClient.Sale
{
    public class OMBackBillQueryAction : ReportBasePager<OMBackBillQueryForm,OMBackBillQueryServiceProxy>
    {
        public OMBackBillQueryAction(OMBackBillQueryForm form) : base(form)
        {
        }

        public OMBackBillQueryAction()
        {
        }

        protected override OMBackBillQueryForm CreateForm()
        {
            return GamlReader.LoadForm<OMBackBillQueryForm>("Sale/OMBackBillQuery.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
        }

        public override bool ExportLimit()
        {
            return Limit.LIMIT_OMBACKBILL_QUERY_EXPORT;
        }

        public override bool PrintLimit()
        {
            return Limit.LIMIT_OMBACKBILL_QUERY_PRINT;
        }

        public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            new SetTipDetailTraveler().Set(sender, e);
        }

        public void DoCreateBill(object sender, EventArgs e)
        {

            var sItem = Form.grid.SelectedItems;

            //生成销售退货单限制
            UIUtils.CheckError(sItem.Count==0,"请选择需要生成销售退货单的OM单据明细！");
            // Both count checks come before sItem[0] is read below, and together they cap the
            // selection at 500 rows.
            UIUtils.CheckError(sItem.Count > 500, "选择的OM单据明细不能大于500行！");

            //往来单位
            string curDeal = ((IHashObject)sItem[0])["btypeid"].ToString();

              var list = new HashObjectList();
           
            // Every row must share the first row's btypeid, have a status other than "1" or "2",
            // and have a non-zero remaining quantity. Each row contributes its id and saleqty
            // minus reachqty, with missing values read as 0; for example, saleqty 10 and reachqty
            // 4 give 6.
            foreach (IHashObject d in sItem)
            {
                HashObject item = new HashObject();
                var info = d as IHashObject;
                UIUtils.CheckError(info["btypeid"].ToString() != curDeal,"只能选择同一往来单位的OM单据明细生成销售退货单！");
                UIUtils.CheckError(info["status"].ToString()=="2" || info["status"].ToString()=="1", "单据状态为【中止】或者【完成】的，不能生成销售退货单！");
                UIUtils.CheckError(info.GetValue<decimal>("saleqty",0) - info.GetValue<decimal>("reachqty",0)==0, "生成的销售退货单数量不能为0");
                item["id"] = info["id"];
                item["saleqty"] = info.GetValue<decimal>("saleqty", 0) - info.GetValue<decimal>("reachqty", 0);
                list.Add(item);
            }

            IHashObject result = CommonUtils.doReturnVchUrl(45);

            // The new page gets the shared btypeid, the first row's btypeid_fullname nested under
            // bfullname, the row list, and the type "OM".
            IHashObject args = new HashObject
            {
                {"dealbtypeid",curDeal},
                {
                    "dealbname", new HashObject
                    {
                        {"bfullname", ((IHashObject)sItem[0])["btypeid_fullname"].ToString()}
                    }
                },
                {"datalist",list},
                {"type","OM"}
            };

            var page = PageManager.ShowPage(result["url"].ToString(), args);

            page.FormParams["ifClose"] = true;

            // Reloads the current grid page whenever the opened page closes.
            page.Closed += (sender1, e1) =>
            {
                Form.grid.Pager.RefreshPage();
            };


        }

        public void doCheckSelect(object sender, ColumnChangeEventArgs e)
        {
        }

        public void doGridPagerRefresh(object sender, EventArgs e)
        {

            var notre = new HashObject();
            notre["notre"] = 1;
            // Created through ObjectFactory, so a builder registered under
            // OMBackBillQueryInputAction's full name can supply the instance once assemblies are
            // loaded. notre=1 is passed as its page parameters.
            var action = ObjectFactory.Create<PageAction>(typeof(OMBackBillQueryInputAction));
            action.PageParams = notre;
            action.ExecuteModal();
            // When the dialog raises Ok, its saved form data is handed to GridPagerRefresh
            // together with this form's grid.
            action.Form.Ok += (sender1, e1) =>
            {
                var retnote = action.Form.SaveData();
                GridPagerRefresh.doGridPagerRefresh(retnote, null, null, Form.grid);
            };
        }


        internal void dochangeqty(object sender, ColumnChangeEventArgs e)
        {
            IHashObject rowData = Form.grid.SelectedRowData;
            if (rowData == null) return;
            // saletotal is qty times discountprice, with missing values read as 0; for example, 3
            // × 12.5 gives 37.5. Nothing happens when no row is selected.
            rowData["saletotal"] = Convert.ToDecimal(rowData.GetValue<decimal>("qty",0))*Convert.ToDecimal(rowData.GetValue<decimal>("discountprice", 0));
            Form.grid.ModifyRowData(e.RowIndex, rowData, true);
        }
    }
}
