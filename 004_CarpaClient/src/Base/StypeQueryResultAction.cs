/*
 * Drives the grid page that lists stype records, layering permission checks, row display and row
 * actions on the ReportBasePager base while implementing BaseIntf. Initialize runs the base setup,
 * then builds a BaseUtilsClient around this instance, then applies Limit flags to the form, so
 * every handler that calls baseClient depends on Initialize having run first. View, edit and
 * delete start from the grid and hand off to baseClient, and BaseDelete forwards deletion to the
 * server proxy through Service.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

using Carpa;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using CarpaServer.Base.Proxy;

namespace CarpaClient.Base {
	/// <summary>
	/// 股东查询结果集成方法及页面混合继承
	/// </summary>
    public class StypeQueryResultAction : ReportBasePager<StypeQueryResultForm, StypeQueryResultServiceProxy>, BaseIntf {

        /// <summary>
        /// Shared helper for view, edit and delete; it stays null until Initialize assigns it.
        /// </summary>
        BaseUtilsClient baseClient;
		
        /// <summary>
        /// 窗体初始化.
        /// </summary>
        public override void Initialize() { 
			// Base setup comes first, so Form exists before the limit flags are written to its
			// controls.
			base.Initialize();
            baseClient = new BaseUtilsClient(this);
            //权限
            InitKtypeLimits();
		}

        /// <summary>
        /// 初始化股东的便条权限
        /// </summary>
        public void InitKtypeLimits()
        {
            //权限控制
            Form.enableEdit.Value = Limit.LIMIT_STYPE_BASE_EDIT;
            // Each button's enabled state mirrors its own Limit flag, so view, edit and delete are
            // gated separately; enableEdit carries the edit flag as a value on the form.
            Form.btnView.IsEnabled = Limit.LIMIT_STYPE_BASE;
            Form.btnEdit.IsEnabled = Limit.LIMIT_STYPE_BASE_EDIT;
            Form.btnDelete.IsEnabled = Limit.LIMIT_STYPE_BASE_DELETE;
        }

        /// <summary>
        /// 获取导出权限
        /// </summary>
        public override bool ExportLimit()
        {
            return Limit.LIMIT_STYPE_BASE_EXPORT;
        }

        /// <summary>
        /// 获取打印权限
        /// </summary>
        public override bool PrintLimit()
        {
            return Limit.LIMIT_STYPE_BASE_PRINT;
        }

		/// <summary>
		/// 获取显示行号.
		/// </summary>
		public void doGetNoRows(object sender, DataGridGetRowNoEventArgs e) {
			// Row numbering is handed to GetRowNoTraveler with the grid's own event arguments.
			new GetRowNoTraveler().GetRowNo(sender, e);
		}
        
        /// <summary>
        /// 光标移入时执行状态栏信息提示
        /// </summary>
        public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            //是否启用
            bool enabled = false;
            // The traveler is built with enabled set to false and receives the event as it stands.
            new SetTipBaseTraveler(enabled).SetTipBase(sender, e);
           
        }

		/// <summary>
		/// 双击.
		/// </summary>
		public void doRowDbClick(object sender, EventArgs e) {
            doView(sender, e);
			
		}

		/// <summary>
		/// 设置停用股东显示的颜色与其他股东不同
		/// </summary>
		public void doRending(object sender, DataGridRowRenderingEventArgs e) {
			// Rows whose deleted field is 1 are drawn in the stop color, and every other row keeps
			// the default text color; the cast expects row data to implement IHashObject.
			if((e.RowData as IHashObject).GetValue<int>("deleted") == 1) {
				e.TextColor = BaseUtilsClient.stopColor();
			}
		}
        /// <summary>
        /// 查看
        /// </summary>
        public void doView(object sender, EventArgs e)
        {
            IHashObject row = Form.grid.SelectedRowData;
            // With no selected row, nothing opens.
            if (row == null) return;
            string oldid = row["typeid"].ToString();
            // Same call as doEdit except that the fourth argument is false instead of true, so
            // viewing and editing share one helper and differ only in that flag.
            baseClient.doEdit(Form, "S", oldid, false, "", "");
           
        }
        /// <summary>
        /// 修改
        /// </summary>
        public void doEdit(object sender, EventArgs e) {
			IHashObject row = Form.grid.SelectedRowData;
            if (row == null) {
            } else {
                // deleted defaults to 0 when absent, so only a row explicitly marked 1 trips this
                // CheckError guard, which comes before typeid is read and before the edit call.
                UIUtils.CheckError(row.GetValue<int>("deleted", 0) == 1, "停用的分支机构不能修改！");       
                string oldid = row["typeid"].ToString();            
                baseClient.doEdit(Form, "S", oldid, true, "", "");               
            }
		}
        /// <summary>
        /// 删除
        /// </summary>
        public void doDelete(object sender, EventArgs e)
        {
            // The grid itself is passed, not a row, so reading the selection is left to
            // baseClient.
            baseClient.doDelete(Form.grid);
        }
        /// <summary>
        /// 获取路径
        /// </summary>
        public void GetPath(string typeid, WebServiceSucceedEventHandler<string> onSuccess)
        {

        }

        /// <summary>
        /// 删除股东
        /// </summary>
        public void BaseDelete(IHashObject obj, string pagerId, WebServiceSucceedEventHandler<bool> onSuccess)
        {
            // Forwards to the server proxy unchanged; the outcome reaches the caller through
            // onSuccess.
            Service.Delete(obj, pagerId, onSuccess);
        }

        /// <summary>
        /// 停用股东
        /// </summary>
        public void BaseStop(IHashObject obj, string pagerId, bool showStopped, WebServiceSucceedEventHandler<bool> onSuccess)
        {
        }

        /// <summary>
        /// 启用股东
        /// </summary>
        public void BaseStart(IHashObject obj, string pagerId, WebServiceSucceedEventHandler<bool> onSuccess)
        {

        }

        /// <summary>
        /// 获取权限
        /// </summary>
        public void getAtypesLimits(string parid, string type, WebServiceSucceedEventHandler<IHashObject> result) { }

        /// <summary>
		/// 构造方法.
		/// </summary>
		public StypeQueryResultAction(StypeQueryResultForm form) : base(form) {}
		
		/// <summary>
		/// 构造方法.
		/// </summary>
		public StypeQueryResultAction() : base() {}
		
		/// <summary>
		/// 创建由此实例所管理的窗体.
		/// </summary>
		protected override StypeQueryResultForm CreateForm() {
			// The form layout is loaded from the gaml resource at this relative path.
			return GamlReader.LoadForm<StypeQueryResultForm>("Base/StypeQueryResult.gaml");
		}
	
	}
}
