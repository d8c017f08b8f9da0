/*
 * Builds the form for an operator report page in SaleSystem. Both constructors hand off to
 * PageAction, and CreateForm loads the UQryOperaterReport.gaml layout via GamlReader.
 * Initialization and button handlers are defined in the _Modify partial file.
 */
using System.Windows;
using System.Windows.Controls;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using Carpa.Net;
using CarpaClient;
using CarpaClient.Selector;
using CarpaClient.Controls;

using CarpaClient.SaleSystem;
using CarpaServer.SaleSystem.Proxy;

namespace CarpaClient.SaleSystem
{
    /// <summary>
    /// 类[UQryOperaterReportAction] 。
    /// </summary>
    public partial class UQryOperaterReportAction : PageAction<UQryOperaterReportForm, UQryOperaterReportServiceProxy>
    {
        /// <summary>
        /// 类[UQryOperaterReportAction]的构造函数
        /// </summary>
        public UQryOperaterReportAction(UQryOperaterReportForm form) : base(form) 
        {
        }

        /// <summary>
        /// 类[UQryOperaterReportAction]的构造函数
        /// </summary>
        public UQryOperaterReportAction() 
        {
        }

        /// <summary>
        /// 方法[CreateForm]，创建UQryOperaterReportForm窗体
        /// </summary>
        protected override UQryOperaterReportForm CreateForm()
        {
            // The gaml path is fixed here. Renaming or moving the layout file requires changing
            // this string.
            return GamlReader.LoadForm<UQryOperaterReportForm>("SaleSystem/UQryOperaterReport.gaml");
        }
    }
}
