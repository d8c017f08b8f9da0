/*
 * Backs an employee query result grid with view, edit, delete, row tooltip and row colouring
 * handlers. Initialize creates one BaseUtilsClient helper, passing this action to it, and every
 * view, edit and delete handler later depends on that helper. It also sets the report visibility
 * of the tichengrate column from a service call and enables buttons from permission flags. View
 * and edit read the selected row's typeid and call the helper's doEdit, differing only in the
 * boolean they pass. BaseDelete passes a delete request, its pager id and its callback straight to
 * the service proxy.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Carpa.Net;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using CarpaServer.Base.Proxy;
using CarpaClient.Plug;

namespace CarpaClient.Base
{
    /// <summary>
    /// 员工查询与结果
    /// </summary>
    public class EmployeeQueryResultAction : ReportBasePager<EmployeeQueryResultForm, EmployeeQueryResultServiceProxy>, BaseIntf
    {
        /// <summary>
        /// Null until Initialize runs, so doView, doEdit and doDelete rely on Initialize having
        /// been called first.
        /// </summary>
        private BaseUtilsClient baseClient;
        /// <summary>
        /// 初始化
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();

            // The helper receives this action, which implements BaseIntf, together with the form
            // this action owns.
            baseClient = new BaseUtilsClient(this);

            // The column's report visibility comes from the service's answer, so it can differ
            // from what the gaml layout declares.
            Form.grid.Columns["tichengrate"].ReportVisible = Service.GetSerVisible();
            CheckLimit();
        }
        /// <summary>
        /// 权限测试
        /// </summary>
        private void CheckLimit()
        {
            // The edit permission drives two things: the edit button and the form's enableEdit
            // value, so both stay in step.
            this.Form.btnEdit.IsEnabled = Limit.LIMIT_EMPLOYEE_BASE_EDIT;
            this.Form.enableEdit.Value = Limit.LIMIT_EMPLOYEE_BASE_EDIT;
            this.Form.btnView.IsEnabled = Limit.LIMIT_EMPLOYEE_BASE;
            this.Form.btnDelete.IsEnabled = Limit.LIMIT_EMPLOYEE_BASE_DELETE;
        }
        /// <summary>
        /// 导出权限
        /// </summary>
        /// <returns></returns>
        public override bool ExportLimit()
        {
            return Limit.LIMIT_EMPLOYEE_BASE_EXPORT;
        }
        /// <summary>
        /// 打印权限
        /// </summary>
        /// <returns></returns>
        public override bool PrintLimit()
        {
            return Limit.LIMIT_EMPLOYEE_BASE_PRINT;
        }

        #region ==== 增删改 ====
        /// <summary>
        /// 查看
        /// </summary>
        public void doView(object sender, EventArgs e)
        {
            // With no selected row the handler returns without doing anything.
            IHashObject row = Form.grid.SelectedRowData;
            if (row == null) { return; }
            string typeid = row["typeid"].ToString();
            PageAction employeeEditAction = ObjectFactory.Create<PageAction>(typeof(EmployeeEditAction));
            // Passes false as the fourth argument, while doEdit passes true; the remaining
            // arguments are identical in both calls.
            baseClient.doEdit(this.Form, "E", typeid, false, "", "");
        }
        /// <summary>
        /// 编辑
        /// </summary>
        public void doEdit(object sender, EventArgs e)
        {
            IHashObject row = Form.grid.SelectedRowData;
            if (row == null) { return; }
            // The typeid is read with ToString, so a null typeid value on a selected row would
            // throw here.
            string typeid = row["typeid"].ToString();
            PageAction employeeEditAction = ObjectFactory.Create<PageAction>(typeof(EmployeeEditAction));
            baseClient.doEdit(this.Form, "E", typeid, true, "", "");
        }
        /// <summary>
        /// 鼠标进入时显示Tip
        /// </summary>
        public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            bool processType = false;
            SetTipBaseTraveler setTipBase = new SetTipBaseTraveler(processType);
            setTipBase.SetTipBase(sender, e);
        }
        /// <summary>
        /// 行渲染时，已删除的行显示停用颜色
        /// </summary>
        public void doRending(object sender, DataGridRowRenderingEventArgs e)
        {
            // Only rows whose deleted value equals 1 get the stop colour; rows with any other
            // value keep the default text colour.
            if ((e.RowData as IHashObject).GetValue<int>("deleted") == 1)
            {
                e.TextColor = BaseUtilsClient.stopColor();
            }
        }
        /// <summary>
        /// 鼠标双击编辑行
        /// </summary>
        public void doRowDbClick(object sender, EventArgs e)
        {
            // A double click opens the row through doView, the path that passes false, not through
            // doEdit.
            doView(sender, e);
        }
        /// <summary>
        /// 删除
        /// </summary>
        public void doDelete(object sender, EventArgs e)
        {
            // The whole grid is passed, so the helper works from the grid itself and not from a
            // row chosen here.
            baseClient.doDelete(Form.grid);
        }
        #endregion

        #region === BaseIntf Members ===
        /// <summary>
        /// 路径
        /// </summary>
        /// <param name="typeid"></param>
        /// <param name="onSuccess"></param>
        public void GetPath(string typeid, WebServiceSucceedEventHandler<string> onSuccess)
        {
        }
        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="obj"></param>
        public void BaseDelete(IHashObject obj, string pagerId, WebServiceSucceedEventHandler<bool> onSuccess)
        {
            // The result arrives asynchronously through onSuccess; this method returns before the
            // service replies.
            Service.Delete(obj, pagerId, onSuccess);
        }
        /// <summary>
        /// 停用启用
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="onSuccess"></param>
        public void BaseStop(IHashObject obj, string pagerId, bool showStopped, WebServiceSucceedEventHandler<bool> onSuccess)
        {
        }
        /// <summary>
        /// 启用
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="onSuccess"></param>
        public void BaseStart(IHashObject obj, string pagerId, WebServiceSucceedEventHandler<bool> onSuccess)
        {
        }
        /// <summary>
        /// 未用
        /// </summary>
        /// <param name="parid"></param>
        /// <param name="type"></param>
        public void getAtypesLimits(string parid, string type, WebServiceSucceedEventHandler<IHashObject> result)
        {
        }
        #endregion

        #region === 构造函数 ===
        /// <summary>
        /// 构造函数
        /// </summary>
        public EmployeeQueryResultAction(EmployeeQueryResultForm form)
            : base(form)
        { }

        public EmployeeQueryResultAction() { }

        #region === 创建界面 ===
        /// <summary>
        /// 创建界面
        /// </summary>
        protected override EmployeeQueryResultForm CreateForm()
        {
            // The form layout is loaded from the gaml resource at this relative path.
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<EmployeeQueryResultForm>("Base/EmployeeQueryResult.gaml");
        }
        #endregion
        #endregion
    }
}
