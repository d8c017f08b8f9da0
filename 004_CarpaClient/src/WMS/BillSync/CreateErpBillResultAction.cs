/*
 * Shows the outcome of generating ERP bills as a grid, with doRending colouring error rows red as
 * they are drawn.
 */
using System;
using System.Linq;
using System.Windows.Controls;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Common;
using CarpaServer.WMS.BillSync.Proxy;

namespace CarpaClient.WMS.BillSync
{
    /// <summary>
    /// 单据生成结果
    /// </summary>
    public class CreateErpBillResultAction : PageAction<CreateErpBillResultForm, CreateErpBillResultServiceProxy>
    {

        #region 公共方法
        public override void Initialize()
        {
            base.Initialize();
        }
        #endregion


        #region 页面事件
        internal void doRending(object sender, DataGridRowRenderingEventArgs e)
        {
            IHashObject dataHashObject = e.RowData as IHashObject;
            // Null or empty row data is left with the default rendering.
            if (dataHashObject == null || dataHashObject.Count <= 0)
                return;

            // Only a type of exactly "error" turns the text red; any other type, or none, keeps
            // the default colour.
            if (dataHashObject.GetValue<string>("type") == "error")
                e.TextColor = "Red";
        }
        #endregion

        #region 构造函数
        public CreateErpBillResultAction(CreateErpBillResultForm form)
            : base(form)
        {
        }

        public CreateErpBillResultAction()
            : base()
        {
        }
        #endregion
        
        protected override CreateErpBillResultForm CreateForm()
        {
            return GamlReader.LoadForm<CreateErpBillResultForm>("WMS/BillSync/CreateErpBillResult.gaml");
        }
    }
}
