/*
 * Sets up the form for one SaleSystem query page. Both constructors hand off to PageAction, and
 * CreateForm builds the form from a gaml layout. The page's behaviour is in the class's _Modify
 * partial file.
 */
using System.Windows.Controls;

using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using Carpa.Net;
using CarpaClient.Selector;
using CarpaClient.Controls;

using CarpaClient.SaleSystem;
using CarpaServer.SaleSystem.Proxy;

namespace CarpaClient.SaleSystem
{
    /// <summary>
    /// 类[QrySearchArListAction] 。
    /// </summary>
    public partial class QrySearchArListAction : PageAction<QrySearchArListForm, QrySearchArListServiceProxy>
    {
        /// <summary>
        /// 类[QrySearchArListAction]的构造函数
        /// </summary>
        public QrySearchArListAction(QrySearchArListForm form) : base(form) 
        {
        }

        /// <summary>
        /// 类[QrySearchArListAction]的构造函数
        /// </summary>
        public QrySearchArListAction() 
        {
        }

        /// <summary>
        /// 方法[CreateForm]，创建QrySearchArListForm窗体
        /// </summary>
        protected override QrySearchArListForm CreateForm()
        {
            // The path must match the gaml file's location. The generic argument sets the type the
            // loaded form is returned as.
            return GamlReader.LoadForm<QrySearchArListForm>("SaleSystem/QrySearchArList.gaml");
        }
    }
}
