/*
 * Inbound-stock type editing page built on OperationEditAction. It overrides only the title, an
 * empty control-setup step, and an extra-parameter step that adds one validation rule.
 */
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using CarpaServer.Base.Proxy;
using CarpaClient.Selector;
using System.Windows.Browser;
using Galbenia.Windows.Gaml;
using Carpa.Net;

namespace CarpaClient.Base
{
	public class OperationInStockEdit: OperationEditAction
	{
        public override void Initialize()
        {
            base.Initialize();
        }
     
        /// <summary>
        /// 入库类型标题
        /// </summary>
        public override void InitialEditTitle()
        {
            PageParams["title"] = "入库类型管理";
        }

        /// <summary>
        /// 设置控件属性
        /// 控制相关的属性、填充默认值 都在这个方法中执行
        /// </summary>
        public override void InitialEditControlVisible()
        {
        }

        /// <summary>
        /// Stores fixed SELECTTYPE and PARID values in PageParams and registers a length rule of 1
        /// to 50 characters for the XWSelectorEdit named Atype.
        /// </summary>
        public override void InitialOhterParameters()
        {
            PageParams["SELECTTYPE"] = "10";
            PageParams["PARID"] = "0000300002";
            ValidationRegister(typeof(XWSelectorEdit), "Atype", 1, 50, "【科目】不符合要求，请选择一个科目。");
         }
	}
}
