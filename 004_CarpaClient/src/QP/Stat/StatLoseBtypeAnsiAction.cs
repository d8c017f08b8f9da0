/*
 * Hosts the customer account reconciliation detail report page, loaded from a GAML form, with
 * permission flags for export and print. From this page the user can reopen the input dialog
 * modally, or open a chart view as a separate MDI window that starts from the same page
 * parameters. Initialize adds nothing beyond the base setup.
 */
using System;
using Galbenia.Windows.Controls;
using CarpaClient.Plug;
using CarpaServer.QP.Stat.Proxy;
using Galbenia.Windows.Gaml;
using Carpa.Collections;
using CarpaClient.Stat;

namespace CarpaClient.QP.Stat
{
    /*
     * 类名: StatLoseBtypeAnsiAction
     * 描述: 客户往来对账明细报表
     */
    public class StatLoseBtypeAnsiAction : ReportBasePager<StatLoseBtypeAnsiForm, StatLoseBtypeAnsiServiceProxy>
    {
        
        public override void Initialize()
        {
            base.Initialize();
        }

        #region 权限控制
        public override bool ExportLimit()
        {
            return Limit.LIMIT_QP_LOSEBTYPEANSI_EXPORT;
        }
        public override bool PrintLimit()
        {
            return Limit.LIMIT_QP_LOSEBTYPEANSI_PRINT;
        }
        #endregion


        public void doInput(object sender, EventArgs e)
        {
            // The input action is built by type through ObjectFactory and shown as a modal dialog.
            ObjectFactory.Create<PageAction>(typeof(StatLoseBtypeAnsiInputAction)).ExecuteModal();
        }

        internal void doshowarea(object sender, EventArgs e)
        {
            PageAction actLoseBtypeArea = ObjectFactory.Create<PageAction>(typeof(CarpaClient.Stat.StatLoseBtypeAnsiChartAction));
            // Handing over this page's PageParams lets the chart start from the same parameters
            // this report was opened with.
            actLoseBtypeArea.PageParams = this.PageParams;
            actLoseBtypeArea.ExecuteMDI();
        }
         
        #region 构造
        ///<summary>
        ///构造函数
        ///</summary>
        ///<param name="form">窗口</param>
        public StatLoseBtypeAnsiAction(StatLoseBtypeAnsiForm form)
            : base(form)
        {
        }
        ///<summary>
        ///构造函数
        ///</summary>
        public StatLoseBtypeAnsiAction()
            : base()
        {
        }
        #endregion

        protected override StatLoseBtypeAnsiForm CreateForm()
        {
            return GamlReader.LoadForm<StatLoseBtypeAnsiForm>("QP/Stat/StatLoseBtypeAnsi.gaml");
        }
    }
}
