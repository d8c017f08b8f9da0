/*
 * Shows a paged grid of one branch of type records. The first five characters of the "parid" page
 * parameter choose the branch: "00001" is the customer branch and any other prefix is the supplier
 * branch. That choice sets the titles, the grid column's type name and config id, which permission
 * flags enable the buttons, the export and print limits, and the import template. Row actions such
 * as view, edit, stop, start and delete go through a BaseUtilsClient that Initialize creates and
 * hands this instance. The BaseIntf methods near the end pass delete, stop, start and path
 * requests to the service proxy. Date filtering and batch revise open other page actions.
 */
using System;
using System.Collections;
using System.Windows;
using Galbenia.Windows.Controls;
using CarpaClient.ImportOCX;
using CarpaClient.Plug;
using CarpaServer.Base.Proxy;
using Carpa.Collections;
using Carpa.Net;
using CarpaClient.Finance;
using CarpaClient.Common;
using Galbenia.Windows.Common;
using CarpaClient.Base;
using MessageBox = Galbenia.Windows.Common.MessageBox;
using Galbenia.Windows.Gaml;

namespace CarpaClient.Base
{
    public class BtypeLineAction : ReportBasePager<BtypeLineForm, BtypeLineServiceProxy>, BaseIntf
    {
        /// <summary>
        /// Created in Initialize; the row handlers below call it, so they depend on Initialize
        /// having run first.
        /// </summary>
        private BaseUtilsClient baseClient;

        public override void Initialize()
        {
            base.Initialize();
            baseClient = new BaseUtilsClient(this);
            // The prefix is computed once and shared by the title setup and the permission setup.
            string typeidLeft = GetLeft5();
            doTitle(typeidLeft);
            doCheckLimit(typeidLeft);
        }

        private string GetLeft5()
        {
            // parid is preferred; typeid is read only when parid gives an empty string.
            string typeidLeft = PageParams.GetValue<string>("parid", "");
            if (typeidLeft == "")
            {
                typeidLeft = PageParams.GetValue<string>("typeid", "");
            }
            // Gives the same five-character prefix that the handlers below take from parid with
            // Substring(0, 5).
            return AppUtils.Left(typeidLeft, 5);
        }

        public void doFormLoading(object sender, EventArgs e)
        {
            // Unlike GetLeft5, this reads parid directly, so parid must be present and at least
            // five characters long.
            if (PageParams["parid"].ToString().Substring(0,5)=="00001")
            {
                ((XWBaseInfoColumn)Form.grid.Columns["typeid"]).TypeName = "jtype";
                Form.grid.ConfigID = 1;
            }
            else
            {
                ((XWBaseInfoColumn)Form.grid.Columns["typeid"]).TypeName = "gtype";
                Form.grid.ConfigID = 2;
            }

            // The QP product with version "4" gets the consignee fields added to the column's
            // display list.
            bool isQP = (AppUtilsClient.produceName == "QP") && (AppUtilsClient.QPVer == "4");
            if (isQP)
            {
                ((XWBaseInfoColumn)Form.grid.Columns["typeid"]).DisplayFields = "usercode,fullname,telandaddress,postcode,taxnumber,bankname,bankandacount,comment,consignee,consigneetel,consigneeaddress";
            }
            else
            {
                ((XWBaseInfoColumn)Form.grid.Columns["typeid"]).DisplayFields = "usercode,fullname,telandaddress,postcode,taxnumber,bankname,bankandacount,comment";
            }
        }

        private void doTitle(string typeidLeft)
        {
            // "00001" gives the customer label and any other prefix gives the supplier label. The
            // label is reused in the title, the report name and the path column caption.
            string name = typeidLeft == "00001" ? "客户" : "供货商";
            Form.Title = name + "档案线性表";
            Form.titleLable.Text = name + "档案线性表";
            Form.typeNow.Text = "当前类别:" + name;

            Form.report.ReportName = name;
            Form.grid.Columns["vpath"].Caption = name + "路径";
            Form.parid.Value = PageParams.GetValue<string>("parid");
            // The arLimit column is hidden when SysData.IfSType is true.
            Form.grid.Columns["arLimit"].IsVisible = !SysData.IfSType;

            // Visibility of the batch revise button follows the branch's own batch-modify
            // permission.
            Form.btnBatchRevise.IsVisible = typeidLeft == "00001" ? Limit.LIMIT_BATCH_MODIFY_BTYPE_KH_INFO : Limit.LIMIT_BATCH_MODIFY_BTYPE_GHS_INFO;
        }

        /// <summary>
        /// Receives the five-character prefix from GetLeft5, not the full parid.
        /// </summary>
        private void doCheckLimit(string parid)
        {
            if (parid == "00001")
            {
                Form.btnEdit.IsEnabled = Limit.LIMIT_CLIENT_BASE_EDIT;
                // The hidden enableEdit field keeps the edit permission; doEdit and doCustom read
                // it back as a bool.
                Form.enableEdit.Value = Limit.LIMIT_CLIENT_BASE_EDIT;
                Form.btnView.IsEnabled = Limit.LIMIT_CLIENT_BASE;
                Form.btnDelete.IsEnabled = Limit.LIMIT_CLIENT_BASE_DELETE;
                Form.btnStop.IsEnabled = Limit.LIMIT_CLIENT_BASE_STOP;
                Form.btnImport.IsVisible = Limit.LIMIT_CLIENT_BASE_EXPORTIN;
            }
            else
            {
                Form.btnEdit.IsEnabled = Limit.LIMIT_SUPPLY_BASE_EDIT;
                Form.enableEdit.Value = Limit.LIMIT_SUPPLY_BASE_EDIT;
                Form.btnView.IsEnabled = Limit.LIMIT_SUPPLY_BASE;
                Form.btnDelete.IsEnabled = Limit.LIMIT_SUPPLY_BASE_DELETE;
                Form.btnStop.IsEnabled = Limit.LIMIT_SUPPLY_BASE_STOP;
                Form.btnImport.IsVisible = Limit.LIMIT_CLIENT_BASE_EXPORTIN;

            }
        }

        /// <summary>
        /// Export and print permissions use the same prefix rule, read straight from parid.
        /// </summary>
        public override bool ExportLimit()
        {
            if (PageParams["parid"].ToString().Substring(0, 5) == "00001")
            {
                return Limit.LIMIT_CLIENT_BASE_EXPORT;
            }
            else
            {
                return Limit.LIMIT_SUPPLY_BASE_EXPORT;
            }
        }

        public override bool PrintLimit()
        {
            if (PageParams["parid"].ToString().Substring(0, 5) == "00001")
            {
                return Limit.LIMIT_CLIENT_BASE_PRINT;
            }
            else
            {
                return Limit.LIMIT_SUPPLY_BASE_PRINT;
            }
        }

        public void doView(object sender, EventArgs e)
        {
            IHashObject rowdata = Form.grid.SelectedRowData;
            // Nothing happens when no row is selected.
            if (rowdata == null)
            {
                return;
            }
            string id = rowdata["typeid"].ToString();

            // Passes false where doEdit and doCustom pass the enableEdit flag. A double click goes
            // through here as well, via doRowDbClick.
            baseClient.doEdit(Form, "B", id, false, "","");
        }

        public void doQueryCond(object sender, EventArgs e)
        {
            FilterTraveler filter = new FilterTraveler("btype");
            PageAction action = ObjectFactory.Create<PageAction>(
                typeof(BtypeQueryResultAction));

            filter.FilterAddParenName(Form.grid);


        }


        public void doEdit(object sender, EventArgs e)
        {
            IHashObject rowdata = Form.grid.SelectedRowData;

            if (rowdata == null)
            {
                return;
            }
            string id = rowdata["typeid"].ToString();

            PageAction action = ObjectFactory.Create<PageAction>(
                typeof(BtypeEditAction));
            // The cast relies on enableEdit holding the bool that doCheckLimit stored.
            bool showEdit = (bool)Form.enableEdit.Value;


            baseClient.doEdit(Form, "B", id, showEdit, "","");
        }

        public void doGetNoRows(object sender,
                    DataGridGetRowNoEventArgs e)
        {
            new GetRowNoTraveler().GetRowNo(sender, e);
        }

        public void doRowMouseEnter(object sender,
                    DataGridRowMouseEnterEventArgs e)
        {
            bool haveSetStopColor = false;
            // Rows without "ifhavestop" get it as "false" before the row is handed to
            // SetTipBaseTraveler.
            if (!(e.RowData as IHashObject).ContainsKey("ifhavestop"))
                (e.RowData as IHashObject).Add("ifhavestop", "false");
            new SetTipBaseTraveler(haveSetStopColor).SetTipBase(sender, e);
        }

        public void doRending(object sender, DataGridRowRenderingEventArgs e)
        {
            // Rows whose "deleted" value is 1 are drawn in the stop color.
            if ((e.RowData as IHashObject).GetValue<int>("deleted") == 1)
            {
                e.TextColor = BaseUtilsClient.stopColor();
            }
        }

        public void doRowDbClick(object sender, EventArgs e)
        {
            doView(sender, e);
        }

        public void doFormLoad(object sender, EventArgs e)
        {
            // Same prefix rule as doFormLoading, but with config id 1018 for customers and 10112
            // otherwise.
            if (PageParams["parid"].ToString().Substring(0, 5) == "00001")
            {
                ((XWBaseInfoColumn)Form.grid.Columns["typeid"]).TypeName = "jtype";
                Form.grid.ConfigID = 1018;
            }
            else
            {
                ((XWBaseInfoColumn)Form.grid.Columns["typeid"]).TypeName = "gtype";
                Form.grid.ConfigID = 10112;
            }
        }

        public void doShowStopped(object sender, EventArgs e)
        {
            baseClient.doShowStopped(Form);
        }

        public void doStart(object sender, EventArgs e)
        {
            baseClient.doStart(Form);
            // parid is refreshed only while a row is still selected. It takes the first row's
            // parid, or "00000" when the grid has no rows.
            if (Form.grid.SelectedRowData != null)
            {
                Form.parid.Value = Form.grid.RowCount != 0 ? Form.grid.FindRowData(0)["parid"].ToString() : "00000";
            }
        }

        public void doStop(object sender, EventArgs e)
        {
            baseClient.doStop(Form);
            if (Form.grid.SelectedRowData != null)
            {
                Form.parid.Value = Form.grid.RowCount != 0 ? Form.grid.FindRowData(0)["parid"].ToString() : "00000";
            }
        }

        public void doDelete(object sender, EventArgs e)
        {
            baseClient.doDelete(Form.grid);
            if (Form.grid.SelectedRowData != null)
            {
                Form.parid.Value = Form.grid.RowCount != 0 ? Form.grid.FindRowData(0)["parid"].ToString() : "00000";
            }
        }

        public void doFilterDate(object sender, EventArgs e)
        {
            DataGrid grid = Form.grid;
            // Builds the query from the pager's current parameters plus parid and the chosen
            // dates, copies them into a new BtypeQueryResultAction and opens it as an MDI page.
            CommonHelper.GetDateRange((startdate, enddate) => {
                 PageAction action = ObjectFactory.Create<PageAction>(
                    typeof(BtypeQueryResultAction));
                // Cloning keeps the grid's own query parameters unchanged.
                IHashObject obj = grid.Pager.QueryParams.Clone() as IHashObject;
                obj["parid"] = Form.parid.Value;
                obj["startdate"] = DateToStr.doDateToStr(startdate,"");
                obj["enddate"] = DateToStr.doDateToStr(enddate,"");
                obj.CopyTo(action.PageParams);
                action.ExecuteMDI();
            });
        }

        public void doImport(object sender, EventArgs e)
        {
            // The import template file is chosen by the same prefix rule.
            if (PageParams["parid"].ToString().Substring(0, 5) == "00001")
            {
                ImportUtils.SendConfigData("客户模板.xml", null);
            }
            else
            {
                ImportUtils.SendConfigData("供货商档案导入模板.xml", null);
            }
            // After the import, the service cache is updated and the pager is refreshed.
            Service.UpdateCache();
            Form.grid.Pager.Refresh();
        }

        public void doCustom(object sender, EventArgs e)
        {
            IHashObject rowdata = Form.grid.SelectedRowData;

            if (rowdata == null)
                return;
            string id = rowdata["typeid"].ToString();
            bool showEdit = (bool)Form.enableEdit.Value;

            // Custom is "1" only for the duration of the doEdit call and is cleared as soon as
            // that call returns.
            Form.Custom.Value = "1";
            baseClient.doEdit(Form, "B", id, showEdit, "","");
            Form.Custom.Value = string.Empty;
        }

        /// <summary>
        /// This and the next three methods are the BaseIntf members; each passes its arguments
        /// straight to the matching service call.
        /// </summary>
        public void GetPath(string typeid, WebServiceSucceedEventHandler<string> onSuccess)
        {
            Service.GetPath(typeid, onSuccess);
        }

        public void BaseDelete(IHashObject obj, string pagerId, WebServiceSucceedEventHandler<bool> onSuccess)
        {
            Service.Delete(obj, pagerId, onSuccess);
        }

        public void BaseStop(IHashObject obj, string pagerId, bool showStopped, WebServiceSucceedEventHandler<bool> onSuccess)
        {
            Service.Stop(obj, pagerId, showStopped, onSuccess);
        }

        public void BaseStart(IHashObject obj, string pagerId, WebServiceSucceedEventHandler<bool> onSuccess)
        {
            Service.Start(obj, pagerId, onSuccess);
        }

        public void getAtypesLimits(string parid, string type, WebServiceSucceedEventHandler<IHashObject> result)
        {
        }


        internal void doBtypeBatchRevise(object sender, EventArgs e)
        {
            IList data1 = Form.grid.SaveData(false);
            // Batch revise needs at least one row saved from the grid; otherwise it shows a
            // message and returns.
            if (data1 == null || data1.Count <= 0)
            {
                MessageBox.Show("无数据需要修改！");
                return;
            }

             // The prefix picks the customer or supplier wording used in the dialog title and the
             // success message.
             string type =PageParams["parid"].ToString().Substring(0, 5) == "00001" ? "客户档案" : "供货商档案";

            PageAction action = ObjectFactory.Create<PageAction>(typeof(BatchReviseBtypeLineAction));
            action.Form.Title = "批量修改" + type;

            action.ExecuteModal();
            // On Ok, the handler updates the cache, sends the dialog's returnData to
            // BtypeBatchRevise, shows the success message and refreshes the pager.
            action.Form.Ok += (sender1, e1) =>
            {
                Service.UpdateCache();
                IHashObject obj = (action as BatchReviseBtypeLineAction).returnData;
                Service.BtypeBatchRevise(obj);
                MessageBox.Show(type + "批量修改成功！");
                this.Form.grid.Pager.Refresh();
            };
        }
     

        public BtypeLineAction(BtypeLineForm form)
            : base(form)
        {
        }

        public BtypeLineAction()
        {
        }

        protected override BtypeLineForm CreateForm()
        {
            return GamlReader.LoadForm<BtypeLineForm>("Base/BtypeLine.gaml");
        }
    }
}
