/*
 * Backs the credit-limit report page, loaded from "Base/V3BTypeCredit.gaml". Initialize sets the
 * unit selector's type and shows the Modify and Import buttons only for users with those
 * permissions. doRefre stores the chosen unit in PageParams and re-queries the grid. Editing works
 * in two ways. doModify opens a modal credit-setting page for the selected row. Inline cell edits,
 * once doCellBeginEdit allows them, are saved through the service by doCreditCellChange. Each path
 * ends by reloading the grid.
 */
using System;
using System.Windows;
using System.Windows.Browser;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Carpa.Net;
using CarpaServer.Base.Proxy;
using CarpaClient.Base;
using CarpaClient.ImportOCX;
using CarpaClient.Plug;

namespace CarpaClient.Base
{
    /// <summary>
    /// 信用额度管理 
    /// </summary>
    public class V3BTypeCreditAction : ReportBasePager<V3BTypeCreditForm, V3BTypeCreditServiceProxy>
    {
        /// <summary>
        /// 数据绑定，当生成出页面的时候，需要到服务器查一些数据填充页面，这个时候就用到这个方法。
        /// </summary>
        public override void Initialize() {
            base.Initialize();
            // The selector's type name switches between "rmbtype" and "rmjtype" depending on
            // UserConfig.BtypeAll.
            Form.Btype.TypeName = UserConfig.BtypeAll ? "rmbtype" : "rmjtype";
            Form.btnModify.IsVisible = Limit.LIMIT_CREDIT_MANAGE_EDIT;
            Form.btnImport.IsVisible = Limit.LIMIT_CONTANTSOT_CREDITBATCHINEXPORT;
        }

        /// <summary>
        /// 导出权限
        /// </summary>
        /// <returns></returns>
        public override bool ExportLimit()
        {
            return Limit.LIMIT_CREDIT_MANAGE_EXPORT;
        }

        /// <summary>
        /// 打印权限
        /// </summary>
        public override bool PrintLimit()
        {
            return Limit.LIMIT_CREDIT_MANAGE_PRINT;
        }

        /// <summary>
        /// “修改”按钮操作
        /// </summary>
        /// <param name="sender">事件触发者</param>
        /// <param name="e">事件参数</param>
        public void doModify(object sender, EventArgs e)
        {
            IHashObject data = Form.grid.SelectedRowData;
            IHashObject args = new HashObject();
            PageAction action = ObjectFactory.Create<PageAction>(typeof(BtypeCreditSetAction));
            // With no selected row, btypeid and bfullname are both sent as empty strings, so the
            // setting page opens with no unit filled in.
            args["btypeid"] = data == null ? "" : data.GetValue<string>("btypeid");
            args["bfullname"] = data == null ? "" : data.GetValue<string>("btypeid_fullname");
            action.Form.DataSource = args;
            action.ExecuteModal();
            // The Closed handler reloads the grid's current page after the dialog closes, so
            // changed limits show up.
            action.Form.Closed += new EventHandler((sender1, e1) =>
            {
                Form.grid.Pager.RefreshPage();
            });

        }

        public void doImport(object sender, EventArgs e)
        {
            // Sends the credit-limit import template config, then refreshes the grid.
            ImportUtils.SendConfigData("信用额度导入模板.xml", null);
            Form.grid.Pager.Refresh();
        }
        internal void doRefre(object sender, EventArgs e)
        {
            // Keeps the chosen unit in PageParams so that later refreshes still apply this filter.
            PageParams["btypeid"] = this.Form.Btype.Value;
            Form.grid.Pager.Refresh(PageParams);
        }


    
        internal void doCreditCellChange(object sender, ColumnChangeEventArgs e)
        {
            IHashObject data = Form.grid.SelectedRowData;
            if (data == null) return;
            // Before saving, fixed values are written onto the selected row: stypeid "00001",
            // iscredit 0 and OperateSign "+".
            data["stypeid"] = "00001";
            data["iscredit"] = 0;
            data["OperateSign"] = "+";
            // The grid reloads in the save callback, after the server answers.
            Service.Save(data, re =>
            {
                Form.grid.Pager.Refresh();
            });
        }

        internal void doCellBeginEdit(object sender, DataGridCellBeginEditEventArgs e)
        {
            // Both checks only ever set Cancel to true. The edit is blocked when the user lacks
            // edit permission or when the row data is not a HashObject.
            if (!Limit.LIMIT_CREDIT_MANAGE_EDIT) e.Cancel = true;
            if (e.RowData as HashObject == null) e.Cancel = true;
        }

        /// <summary>
        /// 创建新的实例.
        /// </summary>
        public V3BTypeCreditAction(V3BTypeCreditForm form) : base(form) { }

        /// <summary>
        /// 创建新的实例.
        /// </summary>
        public V3BTypeCreditAction()
            : base()
        {
        }

        /// <summary>
        /// 加载页面.
        /// </summary>
        /// <returns></returns>
        protected override V3BTypeCreditForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<V3BTypeCreditForm>("Base/V3BTypeCredit.gaml");
        }
    }
}
