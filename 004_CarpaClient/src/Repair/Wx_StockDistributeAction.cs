/*
 * Page action for a paged report form. It loads its form layout from a GAML file and gates the
 * export and print functions on two permission flags read from Limit. Everything else comes from
 * the ReportBasePager base class, which is parameterised with this form type and a server-side
 * service proxy.
 */
using System.Windows.Controls;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;


namespace CarpaClient.Repair
{
    public class Wx_StockDistributeAction : ReportBasePager<Wx_StockDistributeForm, CarpaServer.Repair.Proxy.Wx_StockDistributeServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
        }
        #region 构造函数

        /// <summary>
        /// 指定窗体对象的构造函数
        /// </summary>
        /// <param name="form">窗体实例</param>
        public Wx_StockDistributeAction(Wx_StockDistributeForm form)
            : base(form)
        {
        }

        /// <summary>
        /// 无指定窗体对象的构造函数
        /// </summary>
        public Wx_StockDistributeAction()
        {
        }

        #endregion

        #region 窗体操作定义

        /// <summary>
        /// 创建窗体实例
        /// </summary>
        /// <returns>页面类</returns>
        protected override Wx_StockDistributeForm CreateForm()
        {
            return GamlReader.LoadForm<Wx_StockDistributeForm>("Repair/Wx_StockDistribute.gaml");
        }

        #endregion
        /// <summary>
        /// Overrides the base pager's export permission with this report's own flag from Limit.
        /// </summary>
        public override bool ExportLimit()
        {
            return Limit.LIMIT_WX_GOOSSTOCKS_QUERY_EXPORT;
        }

        /// <summary>
        /// The print permission works the same way, using the print flag.
        /// </summary>
        public override bool PrintLimit()
        {
            return Limit.LIMIT_WX_GOOSSTOCKS_QUERY_PRINT;
        }

    }
}
