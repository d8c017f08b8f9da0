/*
 * Builds the form for a detail sales-analysis page. Both constructors hand off to PageAction, and
 * CreateForm loads SaleSystem/USaleAnalyseForDetail.gaml through GamlReader. Initialization,
 * selector hooks and button handlers are in the _Modify partial file.
 */
using System.Windows.Controls;

using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using Carpa.Net;
using CarpaClient.Selector;
using CarpaClient.Controls;
using CarpaServer.SaleSystem.Proxy;

namespace CarpaClient.SaleSystem
{
    /// <summary>
    /// 类[USaleAnalyseForDetailAction] 。
    /// </summary>
    public partial class USaleAnalyseForDetailAction : PageAction<USaleAnalyseForDetailForm, USaleAnalyseForDetailServiceProxy>
    {
        /// <summary>
        /// 类[USaleAnalyseForDetailAction]的构造函数
        /// </summary>
        public USaleAnalyseForDetailAction(USaleAnalyseForDetailForm form) : base(form) 
        {
        }

        /// <summary>
        /// 类[USaleAnalyseForDetailAction]的构造函数
        /// </summary>
        public USaleAnalyseForDetailAction() 
        {
        }

        /// <summary>
        /// 方法[CreateForm]，创建USaleAnalyseForDetailForm窗体
        /// </summary>
        protected override USaleAnalyseForDetailForm CreateForm()
        {
            // The path must name the gaml file. GamlReader returns the loaded layout typed as
            // USaleAnalyseForDetailForm.
            return GamlReader.LoadForm<USaleAnalyseForDetailForm>("SaleSystem/USaleAnalyseForDetail.gaml");
        }
    }
}
