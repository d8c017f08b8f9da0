/*
 * Drives a paged report of stock base records. Initialize copies the "parid" page parameter into
 * the form and switches the edit, view and delete controls on or off from permission flags. The
 * view, edit and row double-click handlers read the selected row's "typeid" and pass it to the
 * shared BaseUtilsClient, which decides between read-only and editable mode. Deleting also goes
 * through that helper. The helper is built with this action as its BaseIntf, and BaseDelete is the
 * only interface member here with a body.
 */
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using CarpaClient.Common;
using CarpaClient.Commission;
using CarpaServer.Base.Proxy;
using System;


namespace CarpaClient.Base
{
    public class StockQueryResultAction : ReportBasePager<StockQueryResultForm, StockQueryResultServiceProxy>, BaseIntf
    {
        /// <summary>
        /// Created in Initialize, so the row and button handlers below depend on Initialize having
        /// run first.
        /// </summary>
        private BaseUtilsClient baseClient;

        #region 事件
        public override void Initialize()
        {
            base.Initialize();

            // The helper receives this action itself, which is how it reaches the BaseIntf members
            // implemented further down.
            baseClient = new BaseUtilsClient(this);

            // The parent id from the page parameters is stored on the form so the report query can
            // use it.
            Form.parid.Value = PageParams.GetValue<string>("parid");      
            CheckLimit();
        }
        #region 权限控制
        //权限控制
        private void CheckLimit()
        {
            //编辑
            Form.btnEdit.IsEnabled = Limit.LIMIT_STOCK_BASE_EDIT;
            // The edit permission is also kept as a form value, separate from the button's enabled
            // state.
            Form.enableEdit.Value = Limit.LIMIT_STOCK_BASE_EDIT;
            //查看
            Form.btnView.IsEnabled = Limit.LIMIT_STOCK_BASE;
            //删除
            Form.btnDelete.IsEnabled = Limit.LIMIT_STOCK_BASE_DELETE;
        }
        #endregion
        /// <summary>
        /// Export is allowed only when the stock base export permission is granted.
        /// </summary>
        public override bool ExportLimit()
        {
            return Limit.LIMIT_STOCK_BASE_EXPORT;
        }


        /// <summary>
        /// Printing follows its own permission flag, independent of export.
        /// </summary>
        public override bool PrintLimit()
        {
            return Limit.LIMIT_STOCK_BASE_PRINT;
        }

        //查看

        public void doView(object sender, EventArgs e)
        {
            IHashObject param = Form.grid.SelectedRowData;
            // With no selected row, clicking View does nothing.
            if (param == null) return;
            string typeid = param["typeid"].ToString();

            // The false flag opens the record read-only. Edit passes true for the same call.
            baseClient.doEdit(Form,"K", typeid, false, "", "");//查看
          
          
        }

        //编辑

        public void doEdit(object sender, EventArgs e)
        {
            IHashObject param = Form.grid.SelectedRowData;   //注意：选中行数据
            if (param == null) return;
            string typeid = param["typeid"].ToString();

            baseClient.doEdit(Form, "K",typeid, true, "", "");//编辑 

        }    

        //行鼠标移入
        public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            bool bEdit = false;
            // False is handed to the tooltip traveler, unlike an edit-mode row.
            new SetTipBaseTraveler(bEdit).SetTipBase(sender, e);
        }

        public void doRending(object sender, DataGridRowRenderingEventArgs e)   
        {
            // Rows whose "deleted" field equals 1 are drawn in the stopped colour; all other rows
            // keep the default colour.
            if ((e.RowData as IHashObject).GetValue<int>("deleted") == 1)
            {
                e.TextColor = BaseUtilsClient.stopColor(); 
            }

        }

        //行双击
        public void doRowDbClick(object sender, EventArgs e)    
        {
           // A double-click opens the read-only view, not the editor.
           doView(sender,e);
        }
        #region 删除
        public void doDelete(object sender, EventArgs e)
        {
            // The helper is given the grid itself rather than a single selected row.
            baseClient.doDelete(Form.grid);
        }
        #endregion

        #region 实现BaseIntf接口

        /// <summary>
        /// Left empty, so onSuccess is never called.
        /// </summary>
        public void GetPath(string typeid, WebServiceSucceedEventHandler<string> onSuccess)
        {
        }

        public void BaseDelete(IHashObject obj, string pagerId, WebServiceSucceedEventHandler<bool> onSuccess)
        {
            // Forwards the record and pager id unchanged to the service's Delete. The callback
            // receives the service's result.
            Service.Delete(obj, pagerId, onSuccess);
        }

        /// <summary>
        /// 因为不需要停用启用，所以除了删除需要写之外其他不需要实现
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="pagerId"></param>
        /// <param name="showStopped"></param>
        /// <param name="onSuccess"></param>
        public void BaseStop(IHashObject obj, string pagerId,  bool showStopped, WebServiceSucceedEventHandler<bool> onSuccess)
        {
                      
        }

        /// <summary>
        /// Left empty, like BaseStop, so its callback never fires.
        /// </summary>
        public void BaseStart(IHashObject obj, string pagerId, WebServiceSucceedEventHandler<bool> onSuccess)
        {
                      
        }

        //检索类别
        public void getAtypesLimits(string parid, string type, WebServiceSucceedEventHandler<IHashObject> result)
        {
        }


        #endregion

        #endregion

        #region 构造函数

        /// <summary>
        /// The constructor that takes a form wraps an already loaded form. The parameterless one
        /// relies on CreateForm.
        /// </summary>
        public StockQueryResultAction(StockQueryResultForm form) : base(form) { }
        public StockQueryResultAction() { }

        #endregion
        #region 实现

        protected override StockQueryResultForm CreateForm()
        {
            // Loads the page layout from the Base/StockQueryResult.gaml definition.
            return GamlReader.LoadForm<StockQueryResultForm>("Base/StockQueryResult.gaml");
        }



        #endregion
        
    }
}
