/*
 * Holds the guide page action for initial stock. Initialize enables the commission stock-start
 * button only when the matching permission flag is set. doIniCSSS opens the commission
 * initial-balance page as an MDI window, preset to all trading units and the default store.
 * CreateForm loads the page layout from its gaml file.
 */
using Galbenia.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows.Gaml;
using System;
using CarpaClient.Plug;
using CarpaServer.Service.Proxy;
using Galbenia.Windows;
using System.Windows.Controls;
using Carpa.Net;
using Galbenia.Windows.Common;
using CarpaServer;
using System.Windows.Browser;
using System.Windows;
using CarpaClient.Common;
using CarpaClient.Other;

namespace CarpaClient.Service
{
    /// <summary>
    /// 期初库存单
    /// </summary>
    public class StartOkGuide12Action : PageAction<StartOkGuide12Form, StartOkGuide12ServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            // The button follows a permission flag, so a user without that right sees it disabled.
            // The flag is read once, when the page initializes.
            this.Form.btnCOMMISSIONSTOCKSTART.IsEnabled = Limit.LIMIT_COMMISSION_STOCK_ST_START;
        }
        /// <summary>
        /// 往来单位-期初金额
        /// </summary>
        public void doIniCSSS(object sender, System.EventArgs e)
        {
            #region 创建零售销售单新增界面
            // A fresh action is built for each click, so each call opens its own MDI page with its
            // own copy of these parameters.
            PageAction action = ObjectFactory.Create<PageAction>(typeof(CarpaClient.Commission.CommissionInitBaseAction), new object[0]);
            action.PageParams["type"] = 144; //零售订货
            // The "00000" ids go with the "全部往来单位" name: the page starts from the top of the unit
            // tree instead of one chosen unit.
            action.PageParams["parid"] = "00000";
            action.PageParams["btypeid"] = "00000";
            action.PageParams["bFullName"] = "全部往来单位";
            action.PageParams["ktypeid"] = "";  //仓库，往往没有用到，加在此处就是为了以后的扩展
            action.PageParams["userCode"] = ""; //传过来的往来单位助记符查询字符串：助记符、名称-查找往来单位编号用
            action.PageParams["fullName"] = ""; //传过来的往来单位助记符查询字符串：助记符、名称-查找往来单位编号用
            action.PageParams["entryCode"] = ""; //传过来的往来单位助记符查询字符串：助记符、名称-查找往来单位编号用
            action.PageParams["zero"] = 0;       //传过来的往来单位助记符查询字符串：助记符、名称-查找往来单位编号用
            action.PageParams["searchMode"] = "TreeSearch"; //传过来的查询模式
            action.PageParams["stypeid"] = MainAction.DefaultStypeId;        //传过来的需要查找的门店(默认值需要修改)
            action.PageParams["sfullname"] = MainAction.DefaultStypeName;        //传过来的需要查找的门店(绑定一个名称，默认值需要修改)
            // The current user on this form is passed as the operator, so entries made on the new
            // page are tied to that user.
            action.PageParams["OperatorID"] = this.Form.UserID.Value;         //操作员ID（制单人）
            action.PageParams["PtypeID"] = "00000";                    //商品typeid 从哪个界面过来就是 哪个门市的了
            action.ExecuteMDI();

            #endregion
        }
        public StartOkGuide12Action(StartOkGuide12Form form)
            : base(form)
        {
        }
        public StartOkGuide12Action()
        {
        }
        protected override StartOkGuide12Form CreateForm()
        {
            return GamlReader.LoadForm<StartOkGuide12Form>("Service/StartOkGuide12.gaml");
        }
    }
}
