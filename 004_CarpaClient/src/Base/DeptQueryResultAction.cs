/*
 * Drives a paged department query result page that also implements BaseIntf. Initialize creates a
 * BaseUtilsClient bound to this action, copies parid from the page parameters into the form and
 * applies the department permission flags. Export and print permissions reach the base pager
 * through overrides. View and edit both take the selected row's typeid and pass it to
 * baseClient.doEdit with type "D", differing only in the editable flag. Delete is handed to
 * baseClient with the grid, and BaseDelete forwards to the service proxy. Row numbering and hints
 * go to traveler helpers, and rows marked deleted get the stop color.
 */
using System;
using System.Windows;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Carpa.Collections;
using CarpaClient.Plug;
using CarpaServer.Base;
using CarpaServer.Base.Proxy;
using Galbenia.Windows.Common;
using CarpaClient.Base;
using SelneFen.Base;

namespace CarpaClient.Base
{
    /// <summary>
    /// 部门信息查询模块
    /// </summary>
    public class DeptQueryResultAction : ReportBasePager<DeptQueryResultForm, DeptQueryResultServiceProxy>, BaseIntf
    {
        /// <summary>
        /// Bound to this action and created only in Initialize, so doView, doEdit and doDelete
        /// depend on Initialize having run.
        /// </summary>
        private BaseUtilsClient baseClient;
        public override void Initialize()
        {
            base.Initialize();
            baseClient = new BaseUtilsClient(this);
            // Reads parid as a string from the page parameters and stores it in the form's parid
            // value.
            this.Form.parid.Value = this.PageParams.GetValue<string>("parid");           
            // 设置权限
            CheckLimit();
        }

        /// <summary>
        /// 检查权限
        /// </summary>
        private void CheckLimit() {
            // 编辑信息
            this.Form.btnEdit.IsEnabled = Limit.LIMIT_DEPARTMENT_BASE_EDIT;
            // enableEdit is a form value that mirrors the edit permission, separate from the edit
            // button's IsEnabled.
            this.Form.enableEdit.Value = Limit.LIMIT_DEPARTMENT_BASE_EDIT;
            this.Form.btnView.IsEnabled = Limit.LIMIT_DEPARTMENT_BASE;
            this.Form.btnDelete.IsEnabled = Limit.LIMIT_DEPARTMENT_BASE_DELETE;
        }

        /// <summary>
        /// The base pager takes its export permission from this override and its print permission
        /// from PrintLimit.
        /// </summary>
        public override bool ExportLimit()
        {
            return Limit.LIMIT_DEPARTMENT_BASE_EXPORT;
        }

        public override bool PrintLimit()
        {
            return Limit.LIMIT_DEPARTMENT_BASE_PRINT;
        }

        /// <summary>
        /// 查看
        /// </summary>
        /// <param name="sender">事件拥有者 组件或控件</param>
        /// <param name="e">鼠标事件类 可以获取鼠标的左中右键等信息</param>
        public void doView(object sender, EventArgs e)
        {
            // 获得当前行信息
            IHashObject data = this.Form.grid.SelectedRowData;
            // With no selected row the view request is ignored.
            if (data == null)
                return;
            // 得到选中的typeid
            string typeid = data["typeid"].ToString();

            // 实例化编辑模块
            PageAction action = ObjectFactory.Create<PageAction>(typeof(DeptEditAction));
            // 查看
            baseClient.doEdit(this.Form, "D", typeid,false, "", "");
        }

        /// <summary>
        /// 编辑
        /// </summary>
        /// <param name="sender">事件拥有者 组件或控件</param>
        /// <param name="e">事件参数</param>
        public void doEdit(object sender, EventArgs e)
        {
            // 获得当前行信息
            IHashObject data = this.Form.grid.SelectedRowData;
            // With no selected row the edit request is ignored.
            if (data == null)
                return;
            // 得到选中的typeid
            string typeid = data["typeid"].ToString();

            // 实例化编辑模块
            PageAction action = ObjectFactory.Create<PageAction>(typeof(DeptEditAction));
            // 编辑
            baseClient.doEdit(this.Form, "D", typeid, true, "", "");
        }

        /// <summary>
        /// 获取行号
        /// </summary>
        /// <param name="sender">事件拥有者 组件或控件</param>
        /// <param name="e">获取行号事件类</param>
        public void doGetNoRows(object sender, DataGridGetRowNoEventArgs e)
        {
            // Each event creates a new GetRowNoTraveler that fills in the row number.
            new GetRowNoTraveler().GetRowNo(sender, e);
                        
        }

        /// <summary>
        /// 设置列值的显示提示
        /// </summary>
        /// <param name="sender">事件拥有者 组件或控件</param>
        /// <param name="e">鼠标进入行事件类</param>
        public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            // Passing false to SetTipBaseTraveler selects its non-view hint behaviour for this
            // page.
            bool isView = false;
            new SetTipBaseTraveler(isView).SetTipBase(sender, e);
        }
        /// <summary>
        /// 行渲染
        /// </summary>
        /// <param name="sender">事件拥有者 组件或控件</param>
        /// <param name="e">行渲染事件类</param>
        public void doRending(object sender, DataGridRowRenderingEventArgs e)
        {
            // 用表格的行记录对象的 类型进行强类型转换
            if ((e.RowData as IHashObject).GetValue<int>("deleted")==1)
            {
                // Only rows whose deleted field reads 1 are recoloured; other rows keep the grid's
                // default text colour.
                e.TextColor = BaseUtilsClient.stopColor();
            }
           
        }
        /// <summary>
        /// 双击事件
        /// </summary>
        /// <param name="sender">事件拥有者 组件或控件</param>
        /// <param name="e">事件参数</param>
        public void doRowDbClick(object sender, EventArgs e)
        {
            // Double-click always opens view mode, whatever the edit permission.
            doView(sender, e);
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="sender">事件拥有者 组件或控件</param>
        /// <param name="e">鼠标事件类 可以获取鼠标的左中右键等信息</param>
        public void doDelete(object sender, EventArgs e)
        {
            // Hands the whole grid to the shared delete logic in BaseUtilsClient, which reads the
            // selection itself.
            baseClient.doDelete(Form.grid);
        }

        /// <summary>
        /// 获取路径
        /// </summary>
        /// <param name="typeid"></param>
        /// <param name="onSuccess"></param>
        public void GetPath(string typeid, Carpa.Net.WebServiceSucceedEventHandler<string> onSuccess)
        {
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="pagerId"></param>
        /// <param name="onSuccess"></param>
        public void BaseDelete(IHashObject obj, string pagerId, Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess)
        {
            
            // Passes the object, pager id and callback unchanged to the service proxy's Delete.
            Service.Delete(obj, pagerId, onSuccess);
        }

        /// <summary>
        /// 停用
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="pagerId"></param>
        /// <param name="showStopped"></param>
        /// <param name="onSuccess"></param>
        public void BaseStop(IHashObject obj, string pagerId, bool showStopped, Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess)
        {
        }

        /// <summary>
        /// 启用
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="pagerId"></param>
        /// <param name="onSuccess"></param>
        public void BaseStart(IHashObject obj, string pagerId, Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess)
        {
        }

        public void getAtypesLimits(string parid, string type, Carpa.Net.WebServiceSucceedEventHandler<IHashObject> result) {
        }

        public DeptQueryResultAction(DeptQueryResultForm form)
            : base(form)
        {
        }
        public DeptQueryResultAction()
        {
        }
        protected override DeptQueryResultForm CreateForm()
        {
            // The form layout is loaded from the Base/DeptQueryResult.gaml resource.
            return GamlReader.LoadForm<DeptQueryResultForm>("Base/DeptQueryResult.gaml");
        }
    }
}
