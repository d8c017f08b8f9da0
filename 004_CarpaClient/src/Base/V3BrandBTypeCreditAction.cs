/*
 * Runs a paged grid of credit rows with permission-gated modify, import, export and print.
 * doModify copies the selected row's identifiers into a new BrandBtypeCreditSetAction dialog and
 * refreshes the grid when that dialog closes. In-cell edits are saved directly through the service
 * with fixed stypeid, iscredit and OperateSign values, and gxz refreshes the pager afterwards.
 * doRefre stores the Btype and Lanvato filters in PageParams before refreshing, so later refreshes
 * reuse them.
 */
using System;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using CarpaServer.Base.Proxy;
using CarpaServer.Base.Proxy;
using CarpaClient.ImportOCX;
using CarpaClient.Plug;

namespace CarpaClient.Base
{
    public class V3BrandBTypeCreditAction : ReportBasePager<V3BrandBTypeCreditForm, V3BrandBTypeCreditServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            Form.Btype.TypeName = UserConfig.BtypeAll ? "rmbtype" : "rmjtype";
            // Both buttons are hidden rather than disabled when the user lacks the matching limit.
            Form.btnModify.IsVisible = Limit.LIMIT_CREDIT_MANAGE_SET;
            Form.btnImport.IsVisible = Limit.LIMIT_LANVATOCREDIT_MANAGE_IMPORT;
        }
       
        public override bool ExportLimit()
        {
            return Limit.LIMIT_LANVATOCREDIT_MANAGE_EXPORT;
        }

        public override bool PrintLimit()
        {
            return Limit.LIMIT_LANVATOCREDIT_MANAGE_PRINT;
        }
        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void doModify(object sender, EventArgs e)
        {
            IHashObject row = new HashObject();
            IHashObject SelectRow = Form.grid.SelectedRowData;
            PageAction Page = ObjectFactory.Create<PageAction>(typeof(CarpaClient.Base.BrandBtypeCreditSetAction));
            // With no selected row, all four fields are empty strings and the dialog opens blank.
            // The grid's btypeid_fullname is passed on under the key bfullname.
            row["btypeid"] = SelectRow == null ? "" : SelectRow.GetValue<string>("btypeid", "");
            row["bfullname"] = SelectRow == null ? "" : SelectRow.GetValue<string>("btypeid_fullname", "");
            row["brandtypeid"] = SelectRow == null ? "" : SelectRow.GetValue<string>("brandtypeid", "");
            row["brandfullname"] = SelectRow == null ? "" : SelectRow.GetValue<string>("brandfullname", "");
            Page.Form.DataSource = row;
            // The Closed handler is attached after ExecuteModal returns. Closing the dialog reruns
            // doRefre with this handler's original sender and arguments.
            Page.ExecuteModal();
            Page.Form.Closed += delegate(object sender1, EventArgs e1)
            {
                doRefre(sender, e);              
            };       
        }
        /// <summary>
        /// 导入
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void doImport(object sender, EventArgs e)
        {
            // The template name plus null is handed to ImportUtils, and the pager is then
            // refreshed with its existing query parameters.
            ImportUtils.SendConfigData("品牌信用额度导入模板.xml", null);
            Form.grid.Pager.Refresh();
        }
        /// <summary>
        /// 刷新
        /// </summary>
        internal void doRefre(object sender, EventArgs e)
        {
            // The filters are written into PageParams first, so the refresh and any later refresh
            // use the same Btype and Lanvato values.
            PageParams["btypeid"] = Form.Btype.Value;
            PageParams["brandtypeid"] = Form.Lanvato.Value;
            Form.grid.Pager.Refresh(PageParams);
        }
        /// <summary>
        /// 编辑状态
        /// </summary>
        internal void doCellBeginEdit(object sender, DataGridCellBeginEditEventArgs e)
        {
            // The two checks are independent. Editing is cancelled when the user lacks
            // LIMIT_CREDIT_MANAGE_SET or when the row is not a HashObject, such as an empty or
            // summary row.
            if (!Limit.LIMIT_CREDIT_MANAGE_SET)
                e.Cancel = true;
            if (e.RowData as HashObject == null)
                e.Cancel = true;
        }
        //改变值保存
        internal void doCellChange(object sender, ColumnChangeEventArgs e)
        {
            IHashObject Hash = e.RowData as HashObject;
            if (Hash == null)
                return;
            // The same fixed stypeid, iscredit and OperateSign values overwrite whatever the row
            // held before every in-grid save.
            Hash["stypeid"] = "00001";
            Hash["iscredit"] = 0;
            Hash["OperateSign"] = "+";
            Service.Save(Hash, gxz);           
        }
        public V3BrandBTypeCreditAction(V3BrandBTypeCreditForm form) : base(form) { }
        public V3BrandBTypeCreditAction() { }
        protected override V3BrandBTypeCreditForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<V3BrandBTypeCreditForm>("Base/V3BrandBTypeCredit.gaml");
        }
        /// <summary>
        /// The save result is ignored, and the pager is refreshed with its current parameters.
        /// </summary>
        private void gxz(int re)
        {
            Form.grid.Pager.Refresh();
        }
    }
}
