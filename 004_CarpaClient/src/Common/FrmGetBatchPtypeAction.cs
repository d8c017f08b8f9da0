/*
 * Lets the user pick a row from a grid on the form loaded from Common/FrmGetBatchPtype.gaml, and
 * returns that row's ptypeid to the caller through PageParams before the form closes.
 */
using System;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Common.Proxy;

namespace CarpaClient.Common
{
    public class FrmGetBatchPtypeAction : PageAction<FrmGetBatchPtypeForm, FrmGetBatchPtypeServiceProxy>
    {
        #region 窗口初始化

        public override void Initialize()
        {
            base.Initialize();
        }

        #endregion 窗口初始化


        #region 界面事件

        internal void DoFormLoad(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// If no row is selected, PageParams keeps whatever ptypeid it already held, and the form
        /// still closes through DoOk.
        /// </summary>
        internal void DoOK(object sender, EventArgs e)
        {
            var data = 　this.Form.Grid.SelectedRowData;
            if (data != null)
            {
                this.PageParams["ptypeid"] = data.GetValue<string>("ptypeid") ;
            }
            this.Form.DoOk();
        }

        internal void DoCancel(object sender, EventArgs e)
        {
            this.Form.DoOk();
        }

        #endregion 界面事件

        public FrmGetBatchPtypeAction(FrmGetBatchPtypeForm form) : base(form)
        { }


        public FrmGetBatchPtypeAction()
        { }


        #region 重写基类方法

        /// <summary>
        /// Called by the PageAction base to build the form from its layout file.
        /// </summary>
        protected override FrmGetBatchPtypeForm CreateForm()
        {
            return GamlReader.LoadForm<FrmGetBatchPtypeForm>("Common/FrmGetBatchPtype.gaml");
        }

        #endregion
    }
}
