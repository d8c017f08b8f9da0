/*
 * This code runs a layered account-tree page, and the parid page parameter picks the branch: all
 * accounts, other income, expenses, bank accounts or fixed assets. Initialize and doLayerChanged
 * recompute button permissions and visibility from that parid and the type parameter. Editing,
 * copying, stopping, starting and deleting are delegated to BaseUtilsClient, which calls back into
 * this class through the BaseIntf methods that forward to the service. The hidden parid, type and
 * enableEdit form values are shared state: the permission and title steps write them, and the
 * edit, tooltip and navigation handlers read them.
 */
using System;
using Carpa.Net;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Common;
using CarpaServer.Base;
using CarpaServer.Base.Proxy;
using CarpaClient.Utils;
using CarpaClient.Plug;

namespace CarpaClient.Base
{
    ///<summary>
    /// 科目树 或 基本信息管理
    ///</summary>
    public class AtypeListAction : ReportBasePager<AtypeListForm, AtypeListServiceProxy>, BaseIntf
    {
        /// <summary>
        /// Created in Initialize, so every handler that delegates to it needs Initialize to have
        /// run.
        /// </summary>
        private BaseUtilsClient baseClient;

        public AtypeListAction(AtypeListForm form)
            : base(form)
        {
        }

        public AtypeListAction()
        {
        }

        protected override AtypeListForm CreateForm()
        {
            return GamlReader.LoadForm<AtypeListForm>("Base/AtypeList.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
            baseClient = new BaseUtilsClient(this);

            string parid = PageParams.GetValue<string>("parid");          
            // Permissions are set before the title is shown and the controls are hidden or shown.
            doCheckLimit(parid, PageParams.GetValue<string>("type", ""));
            
            doTitleShow(parid);
            
            doAtypeControlVisible(parid, PageParams.GetValue<string>("type", ""));
            //绑定下级按钮
            Form.layername.Click += new EventHandler(doNext);
        }

        /// <summary>
        /// 增加
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doAdd(object sender, EventArgs e)
        {
            baseClient.doAdd(Form, "A", 0, "");
        }

        /// <summary>
        /// 复制
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doReplicate(object sender, EventArgs e)
        {
            baseClient.doReplicate(Form, "A");
        }

        /// <summary>
        /// 修改/查看
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doEdit(object sender, EventArgs e)
        {          
            //修改弹出选择行
            IHashObject data = Form.grid.SelectedRowData;
            if (data == null) return;

            // A system account is refused only when sysrow is 1 and ifcanedit is 0; a system row
            // with ifcanedit set can still be edited.
            UIUtils.CheckError(data.GetValue<int>("sysrow") == 1 && data.GetValue<int>("ifcanedit") == 0, "系统科目，不能修改");

            //修改
            string keyvalue = data["typeid"].ToString();
            

            // enableEdit is the btnEdit state copied in doCheckLimit, and type comes from
            // doTitleShow, so both reflect the current permission pass.
            bool catetory = (bool)Form.enableEdit.Value;//是否可编辑
            string type = Form.type.Value.ToString();
            string pid = "";
            baseClient.doEdit(Form, "A", keyvalue, catetory, type, pid);
        }

        /// <summary>
        /// 子分类
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doCategory(object sender, EventArgs e)
        {            
            IHashObject data = Form.grid.SelectedRowData;
            if (data == null) return;

            // Codes here grow five characters per level (00000, then 0000100004), so a
            // 50-character typeid is already ten levels deep and gets no further child.
            UIUtils.CheckError((Convert.ToInt32(data["typeid"].ToString().Length) >= 50), "会计科目分类不能超过10层！");

            // A child category is added through the same doAdd as a new account, but with the
            // selected typeid as its parent.
            baseClient.doAdd(Form, "A", 0, data.GetValue<string>("typeid"));
        }

        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doQueryCond(object sender, EventArgs e)
        {
            // The filter result opens in AtypeQueryResultAction, with the grid supplying the
            // conditions.
            new FilterTravelerToAnother("atype")
               .Filter(Form.grid, ObjectFactory.Create<PageAction>(typeof(AtypeQueryResultAction)));//用新方法调用条件结果列表
        }

        /// <summary>
        /// 显示所有科目
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doShowStopped(object sender, EventArgs e)
        {
            baseClient.doShowStopped(Form);
        }

        /// <summary>
        /// 启用
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doStart(object sender, EventArgs e)
        {
            baseClient.doStart(Form);
            if (Form.grid.SelectedRowData != null)
            {
                // After the action, Form.parid is reset to the parid of the grid's first row, or
                // to "00000" when the grid has no rows. The same rule follows stop and delete.
                Form.parid.Value = Form.grid.RowCount != 0 ? Form.grid.FindRowData(0)["parid"].ToString() : "00000";
            }
        }

        /// <summary>
        /// 作废
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doStop(object sender, EventArgs e)
        {
            baseClient.doStop(Form);
            if (Form.grid.SelectedRowData != null)
            {
                Form.parid.Value = Form.grid.RowCount != 0 ? Form.grid.FindRowData(0)["parid"].ToString() : "00000";
            }
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doDelete(object sender, EventArgs e)
        {
            baseClient.doDelete(Form.grid);
            if (Form.grid.SelectedRowData != null)
            {
                Form.parid.Value = Form.grid.RowCount != 0 ? Form.grid.FindRowData(0)["parid"].ToString() : "00000";
            }
        }

        public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            bool catetory = (bool)Form.enableEdit.Value;
            // The tooltip depends on whether editing is allowed.
            new SetTipAtypeTraveler(catetory).SetTipAtype(sender, e);
        }

        public void doRending(object sender, DataGridRowRenderingEventArgs e)
        {
            if (e.RowData == null) return;
            // Rows with deleted equal to 1 are drawn in the stop colour, so stopped accounts stay
            // visible but marked.
            if ((e.RowData as IHashObject).GetValue<int>("deleted") == 1)//已作废
            {
                e.TextColor = BaseUtilsClient.stopColor();
            }
        }

        #region implements BaseIntf

        /// <summary>
        /// This and the following members are the BaseIntf callbacks BaseUtilsClient uses, each
        /// forwarding straight to the matching service call.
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

        public void CheckView(string parid, WebServiceSucceedEventHandler<IHashObject> result)
        {
        }

        public void getAtypesLimits(string parid, string type, WebServiceSucceedEventHandler<IHashObject> result)
        {
        }

        public void doLayerChanged(object sender, XWGridLayerChangeEventArgs e)
        {
            // This GetPath overload returns the path string directly, unlike the callback form in
            // GetPath above.
            Form.typePath.Text = Service.GetPath(e.ParentId);           

            // On an empty layer only the path is updated, and the earlier permissions stay in
            // place.
            if (Form.grid.RecordCount < 1)
                return;

            IHashObject firstrow = Form.grid.GetRowData(0) as HashObject;
            // The new layer's parent is read from its first row, so permissions follow the branch
            // being shown, not the original page parameter.
            string parid = firstrow["parid"].ToString();
            string type = PageParams.GetValue<string>("type");
            doCheckLimit(parid, type);
            doAtypeControlVisible(parid, type);
        }


        #endregion

        #region 新权限设置

        public void doFormLoading(object sender, EventArgs e)
        {
            string parid = PageParams.GetValue<string>("parid"); //上级科目代码       
            // An exact parid match sets the typeid column's lookup type and the grid ConfigID (1
            // to 5). Any other parid leaves both as the gaml defines them.
            switch (parid)
            {
                case "00000":
                    (Form.grid.Columns["typeid"] as XWBaseInfoColumn).TypeName = "atypeall";
                    Form.grid.ConfigID = 1;
                    break;
                case "0000300003":
                    (Form.grid.Columns["typeid"] as XWBaseInfoColumn).TypeName = "sr";
                    Form.grid.ConfigID = 2;
                    break;
                case "0000400003":
                    (Form.grid.Columns["typeid"] as XWBaseInfoColumn).TypeName = "fy";
                    Form.grid.ConfigID = 3;
                    break;
                case "0000100004":
                    (Form.grid.Columns["typeid"] as XWBaseInfoColumn).TypeName = "yh";
                    Form.grid.ConfigID = 4;
                    break;
                case "0000100002":
                    (Form.grid.Columns["typeid"] as XWBaseInfoColumn).TypeName = "gdzc";
                    Form.grid.ConfigID = 5;
                    break;
            }
        }

        private void doCheckLimit(string parid, string type)
        {
            // Only the first ten characters are compared, so a deeper code such as 000010000400001
            // still gets the bank rules. "00000" and unknown prefixes fall to the general account
            // limits.
            string leftparid = AppUtils.Left(parid, 10);
            switch (leftparid)
            {
                case "0000100004": //银行账户
                    doBankLimit(type);
                    break;
                case "0000300003": //其他收入类
                    doIncomeLimt(type);
                    break;
                case "0000400003": //费用类
                    doExpenseLimit(type);
                    break;
                case "0000100002": //固定资产
                    doFixedLimit(type);
                    break;
                default: //会计科目
                    doAllAtypeLimit();
                    break;
            }

            // This runs after the branch rules: copy follows the add right, and enableEdit records
            // the edit right for doEdit and the tooltip.
            Form.btnCopy.IsEnabled = Form.btnAddNew.IsEnabled;
            Form.enableEdit.Value = Form.btnEdit.IsEnabled;
        }

        private void doBankLimit(string type)
        {
            // With type "16" each bank right also needs the matching general account right; for
            // example ADDNEW true and ATYPE ADDNEW false gives a disabled add button. The income,
            // expense and fixed-asset methods follow the same rule.
            if (type == "16")
            {
                Form.btnAddNew.IsEnabled = Limit.LIMIT_BANK_BASE_ADDNEW && Limit.LIMIT_ATYPE_BASE_ADDNEW;
                Form.btnCatetory.IsEnabled = Limit.LIMIT_BANK_BASE_ADDSORT && Limit.LIMIT_ATYPE_BASE_ADDSORT;
                Form.btnStop.IsEnabled = Limit.LIMIT_BANK_BASE_STOP && Limit.LIMIT_ATYPE_BASE_STOP;
                Form.btnDelete.IsEnabled = Limit.LIMIT_BANK_BASE_DELETE && Limit.LIMIT_ATYPE_BASE_DELETE;
                Form.btnEdit.IsEnabled = Limit.LIMIT_BANK_BASE_EDIT && Limit.LIMIT_ATYPE_BASE_EDIT;
            }
            else
            {
                Form.btnAddNew.IsEnabled = Limit.LIMIT_BANK_BASE_ADDNEW;
                Form.btnCatetory.IsEnabled = Limit.LIMIT_BANK_BASE_ADDSORT;
                Form.btnStop.IsEnabled = Limit.LIMIT_BANK_BASE_STOP;
                Form.btnDelete.IsEnabled = Limit.LIMIT_BANK_BASE_DELETE;
                Form.btnEdit.IsEnabled = Limit.LIMIT_BANK_BASE_EDIT;
            }
        }

        private void doIncomeLimt(string type)
        {
            if (type == "16")
            {
                Form.btnAddNew.IsEnabled = Limit.LIMIT_INCOME_BASE_ADDNEW && Limit.LIMIT_ATYPE_BASE_ADDNEW;
                Form.btnCatetory.IsEnabled = Limit.LIMIT_INCOME_BASE_ADDSORT && Limit.LIMIT_ATYPE_BASE_ADDSORT;
                Form.btnStop.IsEnabled = Limit.LIMIT_INCOME_BASE_STOP && Limit.LIMIT_ATYPE_BASE_STOP;
                Form.btnDelete.IsEnabled = Limit.LIMIT_INCOME_BASE_DELETE && Limit.LIMIT_ATYPE_BASE_DELETE;
                Form.btnEdit.IsEnabled = Limit.LIMIT_INCOME_BASE_EDIT && Limit.LIMIT_ATYPE_BASE_EDIT;
            }
            else
            {
                Form.btnAddNew.IsEnabled = Limit.LIMIT_INCOME_BASE_ADDNEW;
                Form.btnCatetory.IsEnabled = Limit.LIMIT_INCOME_BASE_ADDSORT;
                Form.btnStop.IsEnabled = Limit.LIMIT_INCOME_BASE_STOP;
                Form.btnDelete.IsEnabled = Limit.LIMIT_INCOME_BASE_DELETE;
                Form.btnEdit.IsEnabled = Limit.LIMIT_INCOME_BASE_EDIT;
            }
        }

        private void doExpenseLimit(string type)
        {
            if (type == "16")
            {
                Form.btnAddNew.IsEnabled = Limit.LIMIT_EXPENSE_BASE_ADDNEW && Limit.LIMIT_ATYPE_BASE_ADDNEW;
                Form.btnCatetory.IsEnabled = Limit.LIMIT_EXPENSE_BASE_ADDSORT && Limit.LIMIT_ATYPE_BASE_ADDSORT;
                Form.btnStop.IsEnabled = Limit.LIMIT_EXPENSE_BASE_STOP && Limit.LIMIT_ATYPE_BASE_STOP;
                Form.btnDelete.IsEnabled = Limit.LIMIT_EXPENSE_BASE_DELETE && Limit.LIMIT_ATYPE_BASE_DELETE;
                Form.btnEdit.IsEnabled = Limit.LIMIT_EXPENSE_BASE_EDIT && Limit.LIMIT_ATYPE_BASE_EDIT;
            }
            else
            {
                Form.btnAddNew.IsEnabled = Limit.LIMIT_EXPENSE_BASE_ADDNEW;
                Form.btnCatetory.IsEnabled = Limit.LIMIT_EXPENSE_BASE_ADDSORT;
                Form.btnStop.IsEnabled = Limit.LIMIT_EXPENSE_BASE_STOP;
                Form.btnDelete.IsEnabled = Limit.LIMIT_EXPENSE_BASE_DELETE;
                Form.btnEdit.IsEnabled = Limit.LIMIT_EXPENSE_BASE_EDIT;
            }
        }

        private void doFixedLimit(string type)
        {
            if (type == "16")
            {
                Form.btnAddNew.IsEnabled = Limit.LIMIT_FIXED_BASE_ADDNEW && Limit.LIMIT_ATYPE_BASE_ADDNEW;
                Form.btnCatetory.IsEnabled = Limit.LIMIT_FIXED_BASE_ADDSORT && Limit.LIMIT_ATYPE_BASE_ADDSORT;
                Form.btnStop.IsEnabled = Limit.LIMIT_FIXED_BASE_STOP && Limit.LIMIT_ATYPE_BASE_STOP;
                Form.btnDelete.IsEnabled = Limit.LIMIT_FIXED_BASE_DELETE && Limit.LIMIT_ATYPE_BASE_DELETE;
                Form.btnEdit.IsEnabled = Limit.LIMIT_FIXED_BASE_EDIT && Limit.LIMIT_ATYPE_BASE_EDIT;
            }
            else
            {
                Form.btnAddNew.IsEnabled = Limit.LIMIT_FIXED_BASE_ADDNEW;
                Form.btnCatetory.IsEnabled = Limit.LIMIT_FIXED_BASE_ADDSORT;
                Form.btnStop.IsEnabled = Limit.LIMIT_FIXED_BASE_STOP;
                Form.btnDelete.IsEnabled = Limit.LIMIT_FIXED_BASE_DELETE;
                Form.btnEdit.IsEnabled = Limit.LIMIT_FIXED_BASE_EDIT;
            }
        }

        private void doAllAtypeLimit()
        {
            Form.btnAddNew.IsEnabled = Limit.LIMIT_ATYPE_BASE_ADDNEW;
            Form.btnCatetory.IsEnabled = Limit.LIMIT_ATYPE_BASE_ADDSORT;
            Form.btnStop.IsEnabled = Limit.LIMIT_ATYPE_BASE_STOP;
            Form.btnDelete.IsEnabled = Limit.LIMIT_ATYPE_BASE_DELETE;
            Form.btnEdit.IsEnabled = Limit.LIMIT_ATYPE_BASE_EDIT;
        }

        private void doAtypeControlVisible(string parid, string type)
        {
            // The seven maintenance buttons are hidden only when type is "16" and the page is the
            // account root "00000". In every other case they are shown, and enabled or not as
            // doCheckLimit set them.
            bool controlVisible = (type == "16" && parid == "00000") ? false : true;
            Form.GetControl<Button>("btnAddNew").IsVisible = controlVisible;
            Form.GetControl<Button>("btnCopy").IsVisible = controlVisible;
            Form.GetControl<Button>("btnEdit").IsVisible = controlVisible;
            Form.GetControl<Button>("btnCatetory").IsVisible = controlVisible;
            Form.GetControl<Button>("btnShowStopped").IsVisible = controlVisible;
            Form.GetControl<Button>("btnStop").IsVisible = controlVisible;
            Form.GetControl<Button>("btnDelete").IsVisible = controlVisible;
        }

        private void doTitleShow(string parid)
        {
            // This writes the shared hidden values that doEdit reads from Form.parid and
            // Form.type.
            Form.typePath.Text = Service.GetPath(parid); 
            Form.parid.Value = parid;
            Form.type.Value = PageParams.GetValue<string>("type", "");
            string titleName = "";
            // The title matches on the full parid, so a parid that matches no case leaves the
            // title, label, hidden title and report name empty.
            switch (parid)
            {
                case "00000":
                    titleName = "会计科目";
                    break;
                case "0000300003":
                    titleName = "其他收入";
                    break;
                case "0000400003":
                    titleName = "费用类型";
                    break;
                case "0000100004":
                    titleName = "银行账户";
                    break;
                case "0000100002":
                    titleName = "固定资产";
                    break;
            }
            Form.Title = titleName;
            Form.lblTitle.Text = titleName;
            Form.hiddenTitle.Value = titleName;
            Form.report.ReportName = titleName;
            // The start button is always hidden here, whatever the permissions.
            Form.btnStart.IsVisible = false;
        }

        /// <summary>
        /// 导出权限
        /// </summary>
        /// <returns></returns>
        public override bool ExportLimit()
        {
            bool exportLimit = true;
            string topParid = PageParams.GetValue<string>("parid"); //上级科目代码       
            // Export uses the original page parid, not the current layer, and any parid not listed
            // defaults to allowed. PrintLimit below follows the same rule.
            switch (topParid)
            {
                case "00000":
                    exportLimit = Limit.LIMIT_ATYPE_BASE_EXPORT;
                    break;
                case "0000300003":
                    exportLimit = Limit.LIMIT_INCOME_BASE_EXPORT;
                    break;
                case "0000400003":
                    exportLimit = Limit.LIMIT_EXPENSE_BASE_EXPORT;
                    break;
                case "0000100004":
                    exportLimit = Limit.LIMIT_BANK_BASE_EXPORT;
                    break;
                case "0000100002":
                    exportLimit = Limit.LIMIT_FIXED_BASE_EXPORT;
                    break;
            }
            return exportLimit;
        }

        /// <summary>
        /// 打印权限
        /// </summary>
        /// <returns></returns>
        public override bool PrintLimit()
        {
            bool printLimit = true;
            string topParid = PageParams.GetValue<string>("parid"); //上级科目代码       
            switch (topParid)
            {
                case "00000":
                    printLimit = Limit.LIMIT_ATYPE_BASE_PRINT;
                    break;
                case "0000300003":
                    printLimit = Limit.LIMIT_INCOME_BASE_PRINT;
                    break;
                case "0000400003":
                    printLimit = Limit.LIMIT_EXPENSE_BASE_PRINT;
                    break;
                case "0000100004":
                    printLimit = Limit.LIMIT_BANK_BASE_PRINT;
                    break;
                case "0000100002":
                    printLimit = Limit.LIMIT_FIXED_BASE_PRINT;
                    break;
            }
            return printLimit;
        }
        #endregion

        #region 联查科目余额表
        /// <summary>
        /// 联查
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doLine(object sender, EventArgs e)
        {
            // The line view opens AtypeLineAction, keyed by parid and typeid under the page's top
            // parid.
            new LineTwoTraveler("atype", "parid", "typeid", PageParams.GetValue<string>("parid"))
                .ShowLine(Form.grid, ObjectFactory.Create<PageAction>(typeof(AtypeLineAction)));
        }

        #endregion
        /// <summary>
        /// 鼠标双击
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void RowDoubleClick(object sender, EventArgs e)
        {
            IHashObject data = Form.grid.SelectedRowData;
            if (data == null) return;
            // A row with children opens the next layer, and a leaf row opens the editor instead.
            if (Convert.ToInt32(data["sonnum"]) > 0)//有下级
            {
                // The new parent goes into Form.parid before NextLayer, so it already holds the
                // parent when the layer changes.
                Form.parid.Value = data["typeid"].ToString();
                Form.grid.NextLayer();
            }
            else
                doEdit(sender, e);
        }

        ///<summary>
        ///新方法增加logo中的下级按钮
        ///</summary>
        public void doNext(object sender, EventArgs e)
        {
            IHashObject data = Form.grid.SelectedRowData;
            if (data == null) return;

            if (Convert.ToInt32(data["sonnum"]) > 0)//有下级
            {
                // Only the parent value changes here; no layer switch is made, unlike
                // RowDoubleClick.
                Form.parid.Value = data["typeid"];//上级科目改变
            }
        }
    }
}
