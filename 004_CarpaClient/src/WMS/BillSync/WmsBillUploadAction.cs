/*
 * A page for sending bills to the WMS and checking their status there. doQuery refreshes the grid
 * from the header filters. doUploadBill sends the selected bills that are not yet uploaded and
 * shows the results. doSyncBillInfo fetches fresh status for the selected bills and patches
 * matching grid rows in place. It also stores a task list, which doCreateBill later sends with the
 * sales and purchase orders it turns into draft bills. Until a sync has run, that list is empty.
 * doSelectChange keeps the check mark the same across all rows of one bill.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using Carpa.Net;
using CarpaServer.WMS.BillSync.Proxy;
using Galbenia.Windows.Common;
using MessageBox = Galbenia.Windows.Common.MessageBox;

namespace CarpaClient.WMS.BillSync
{
    public class WmsBillUploadAction : PageAction<WmsBillUploadForm,WmsBillUploadServiceProxy>
    {
        /// <summary>
        /// Replaced by each successful sync with the returned "tasklist", or with an empty list
        /// when none comes back. It is read only by doCreateBill.
        /// </summary>
        private IList taskList = new HashObjectList();
        public WmsBillUploadAction(WmsBillUploadForm form) : base(form)
        {
        }

        public WmsBillUploadAction()
            : base()
        {
        }

        protected override WmsBillUploadForm CreateForm()
        {
            return GamlReader.LoadForm<WmsBillUploadForm>("WMS/BillSync/WmsBillUpload.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
            // Both dates default to the current date, so a first query covers only today.
            Form.startdate.Value = AppUtilsClient.GetCruDate();
            Form.enddate.Value = AppUtilsClient.GetCruDate();
        }

        internal void doQuery(object sender, EventArgs e)
        {
            var headParam = Form.SaveData(false, true);
            // The header values are copied onto a clone of the pager's current parameters, so
            // earlier keys stay unless overwritten. The bill type and warehouse selections are
            // also sent under the plural keys the query expects.
            var pageParam = Form.grid.Pager.QueryParams.Clone();
            headParam.CopyTo(pageParam);
            pageParam["billtypes"] = headParam["billType"];
            pageParam["ktypeids"] = headParam["ktypeid"];
            Form.grid.Pager.Refresh(pageParam);
        }
        internal void doBillSelect(object sender, EventArgs e)
        {
            var billType=string.Empty;
            var billName=string.Empty;
            var editContol= (SelectorEdit)sender;
            // A fixed set of six type codes, matched by position to the six names in billName. The
            // current sbillType value is passed as "selectBillType".
            billType="301,34,6,300,11,45";
            billName="采购订单,采购入库单,采购退货单,销售订单,销售出库单,销售退货单";

            editContol.SelectorPageParams["billType"]=billType;
            editContol.SelectorPageParams["billName"]=billName;
            editContol.SelectorPageParams["selectBillType"]=Convert.ToString(Form.sbillType.Value);
            editContol.SelectorPage="~/Common/BillConfig.gaml";

        }
        internal void doBillSelectSelected(object sender,SelectorSelectedEventArgs e)
        {
            new BillTypeSelectorSelectedTraveler().doBillDataSelectorSelected(sender, e);

        }
        internal void doUploadBill(object sender, EventArgs e)
        {
            IList rowlist = Form.grid.SelectedItems;
            // Each bill is added as "id,typeR" after a leading "R", and duplicates are found by
            // searching for "R" plus that entry. Example: rows (12,34) and (2,34) build
            // "R12,34R2,34R". The leading R keeps "R2,34R" from matching inside "12,34". Trim('R')
            // then sends "12,34R2,34".
            string billnumberids="R";
            int SelectBillNumber=0;
            for (int i = 0; i < rowlist.Count; i++)
            {
                var rowdata = (HashObject)(rowlist[i]);
                if (rowdata.GetValue<int>("isuploadwms", 0) == 1) //上传过单据不能再次上传
                {
                    continue;
                }
                var billnumberid = rowdata.GetValue<string>("billnumberid") + "," + rowdata.GetValue<string>("billtype")+"R";
                if (!billnumberids.Contains("R"+billnumberid))
                {
                    billnumberids += billnumberid;
                    SelectBillNumber ++;
                }

                // The limit is checked on every pass, so it trips as soon as the 101st distinct
                // bill is counted.
                UIUtils.CheckError(SelectBillNumber > 100, "选择单据数量大于100张，请减少选择！");
            }

            // When every selected row was already uploaded, the string stays "R" and trims to
            // empty.
            UIUtils.CheckError(
                String.IsNullOrEmpty(billnumberids.Trim('R')), "请选择需要上传的单据！\n注：如果选择了已上传单据，单据会被自动筛选出去。");
            Service.doUploadBill(billnumberids.Trim('R'),
                (returnData) =>
                {
                    var resultform = ObjFty.New<WmsResultShowGridModleAction>();
                    resultform.PageParams["title"] = "单据上传结果";
                    resultform.PageParams["resultlist"] = returnData;
                    resultform.ExecuteModal();
                    // Refreshes the grid after the result window closes, so the upload flags shown
                    // are current.
                    resultform.Form.Closed += (sender1, e1) =>
                                                  {
                                                      Form.grid.Pager.Refresh();
                                                  };
                });
        }

        internal void doSyncBillInfo(object sender, EventArgs e)
        {
            IList rowlist = Form.grid.SelectedItems;
            if (rowlist.Count <= 0)
            {
                MessageBox.Show("请选择需要同步信息的单据！");
                return;
            }
            IList gridData = Form.grid.DataSource;
            IHashObjectList params_ = new HashObjectList();
            // Duplicates are removed by bill number alone, wrapped in commas. All the selected
            // rows are still sent along with the ID list.
            string billnumberids=",";
            int SelectBillNumber=0;
            foreach (IHashObject rowdata in rowlist)
            {
                var billnumberid = rowdata.GetValue<string>("billnumberid");
                if (!billnumberids.Contains("," + billnumberid+","))
                {
                    billnumberids += billnumberid + ",";
                    SelectBillNumber ++;
                }
                
                UIUtils.CheckError(SelectBillNumber > 100, "选择单据数量大于100张，请减少选择！");
            }
            Service.ShowWaiting(Form, "正在同步中");
            Service.doSyncBillInfo(billnumberids.Trim(','),rowlist,
                                   (returnData) =>
                                   {
                                       var returnGridData = returnData.GetValue<IList>("griddata");
                                       taskList = returnData.GetValue<IList>("tasklist") ??
                                                  new HashObjectList();  
                                       // Each returned row replaces the first grid row with the
                                       // same billnumberid, billtype and detailid. Returned rows
                                       // with no match are ignored.
                                       foreach (IHashObject rowdata in returnGridData)
                                       {
                                           for (int i = 0; i < Form.grid.DataSource.Count; i++)
                                           {
                                               var bodyRow = Form.grid.GetRowData(i);
                                               if (bodyRow.GetValue<int>("billnumberid") == rowdata.GetValue<int>("billnumberid")
                                                   &&
                                                   bodyRow.GetValue<int>("billtype") == rowdata.GetValue<int>("billtype")
                                                   &&
                                                   bodyRow.GetValue<int>("detailid") == rowdata.GetValue<int>("detailid")
                                                   )
                                               {
                                                   Form.grid.ModifyRowData(i, rowdata);
                                                   break;
                                               }
                                           }
                                       }
                                       MessageBox.Show("单据信息同步完成");
                                   });
        }

        internal void doCreateBill(object sender, EventArgs e)
        {
            IList rowlist = Form.grid.SelectedItems;
            IList rowlistUpdate = new HashObjectList();
            string billNumSD=",";
            string billNumPD=",";
            // Only sales orders (300) and purchase orders (301) are kept, each with its own ID
            // string. Only the first selected row of each bill is sent. Example: two detail rows
            // of sales order 7 produce one entry.
            foreach (IHashObject rowdata in rowlist)
            {
                var billType = rowdata.GetValue<int>("billtype");
                if(billType!=301&&billType!=300)
                {
                    continue;
                }
                var billnumberid = rowdata.GetValue<string>("billnumberid");
                if(billType==300&&!billNumSD.Contains("," + billnumberid+","))
                {
                    billNumSD += billnumberid+",";
                    rowlistUpdate.Add(rowdata);
                }
                else if(billType==301&&!billNumPD.Contains("," + billnumberid+","))
                {
                    billNumPD += billnumberid+",";
                    rowlistUpdate.Add(rowdata);
                }
            }
            if (rowlistUpdate.Count == 0)
            {
                MessageBox.Show("请选择需要生成草稿单据的订单！\n"+"注意：只有销售订单、采购订单才需要生成草稿。");
                return;
            }
            UIUtils.CheckError(rowlistUpdate.Count > 100,
                               "选择单据数量大于100张，请减少选择！");
            Service.ShowWaiting(Form, "生成草稿单据中");
            // The task list sent here comes from the most recent sync.
            Service.doCreateBill(rowlistUpdate,taskList,
                                   (result) =>
                                   {
                                       var resultform = ObjFty.New<WmsResultShowGridModleAction>();
                                       resultform.PageParams["title"] = "生成草稿结果";
                                       resultform.PageParams["resultlist"] = result;
                                       resultform.ExecuteModal();
                                   });
        }

        internal void doSelectChange(object sender,ColumnChangeEventArgs e)
        {
            var srow = Form.grid.SelectedRowData;
            // Rows without a bill number do nothing. For the others, the selected row's chk value
            // is copied to every other row with the same bill number and type, so all the detail
            // rows of a bill are checked or unchecked together.
            var billnumberid = srow.GetValue<string>("billnumberid","");
            var billtype = srow.GetValue<int>("billtype",0);
            if (billnumberid == string.Empty)
            {
                return;
            }
            var billNum = Form.grid.DataSource.Count;
            for (int i = 0; i < billNum;i++ )
            {
                var row = Form.grid.GetRowData(i);
                if (billnumberid == row.GetValue<string>("billnumberid") && billtype == row.GetValue<int>("billtype", 0)
                    && Form.grid.SelectedRowIndex != i)
                {
                    row["chk"] = srow.GetValue<bool>("chk");
                    Form.grid.ModifyRowData(i,row);
                }
            }
        }
    }
}
