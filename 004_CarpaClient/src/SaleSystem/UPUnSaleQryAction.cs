/*
 * Builds the form for another SaleSystem query page. Both constructors defer to PageAction.
 * CreateForm loads the SaleSystem/UPUnSaleQry.gaml layout through GamlReader; the handlers live in
 * the _Modify partial file.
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
    /// 类[UPUnSaleQryAction] 。
    /// </summary>
    public partial class UPUnSaleQryAction : PageAction<UPUnSaleQryForm, UPUnSaleQryServiceProxy>
    {
        /// <summary>
        /// 类[UPUnSaleQryAction]的构造函数
        /// </summary>
        public UPUnSaleQryAction(UPUnSaleQryForm form) : base(form)
        {
        }

        /// <summary>
        /// 类[UPUnSaleQryAction]的构造函数
        /// </summary>
        public UPUnSaleQryAction()
        {
        }

        /// <summary>
        /// 方法[CreateForm]，创建UPUnSaleQryForm窗体
        /// </summary>
        protected override UPUnSaleQryForm CreateForm()
        {
            // The string must match the gaml file's path. A mismatch fails when the form is first
            // created.
            return GamlReader.LoadForm<UPUnSaleQryForm>("SaleSystem/UPUnSaleQry.gaml");
        }
    }
}
