/*
 * Backs the StartOkGuide13 page, whose layout is loaded from "Service/StartOkGuide13.gaml".
 * Initialize ties the commission-stock start button to a permission flag. doIniCSWS opens a
 * CommissionInitBaseAction page in the MDI area, setting the type to CommissionObtainCysStockInit
 * and giving every other parameter a fixed default.
 */
namespace CarpaClient.Service
{
    using Carpa.Collections;
    using Galbenia.Common;
    using Galbenia.Windows.Common;
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Gaml;
    using CarpaClient.Plug;
    using CarpaClient.Stock;
    using CarpaClient.Commission;
    using System;
    using System.Windows;
    using System.Windows.Automation;
    using System.Windows.Controls;

    public class StartOkGuide13Action : PageAction<StartOkGuide13Form, CarpaServer.Service.Proxy.StartOkGuide13ServiceProxy>
    {
        public StartOkGuide13Action(StartOkGuide13Form form)
            : base(form)
        {
        }

        public StartOkGuide13Action()
        {
        }

        protected override StartOkGuide13Form CreateForm()
        {
            return GamlReader.LoadForm<StartOkGuide13Form>("Service/StartOkGuide13.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
            // The button is enabled only when Limit.LIMIT_COMMISSION_STOCK_WT_START is true, and
            // this is set again each time the page initializes.
            base.Form.btnCOMMISSIONSTOCKSTART.IsEnabled = Limit.LIMIT_COMMISSION_STOCK_WT_START;
        }
        #region 委托库存录入
        public void doIniCSWS(object sender, EventArgs e)
        {
            // The action is created through ObjectFactory as a plain PageAction, so its settings
            // are passed only through the PageParams map.
            PageAction act = ObjectFactory.Create<PageAction>(typeof(CommissionInitBaseAction), new object[0]);
            act.PageParams["type"] = (int)CarpaClient.Commission.CommissionInitType.CommissionObtainCysStockInit;
            // parid, btypeid and PtypeID all get the same literal "00000", while ktypeid and the
            // search text fields are cleared with empty strings.
            act.PageParams["parid"] = "00000";
            act.PageParams["btypeid"] = "00000";
            act.PageParams["bFullName"] = "全部往来单位";
            act.PageParams["ktypeid"] = "";
            act.PageParams["userCode"] = "";
            act.PageParams["fullName"] = "";
            act.PageParams["entryCode"] = "";
            act.PageParams["Zero"] = 0;
            act.PageParams["searchMode"] = "TreeSearch";
            // The default stype comes from MainAction, and the operator is taken from this form's
            // UserID.
            act.PageParams["stypeid"] = MainAction.DefaultStypeId;
            act.PageParams["sfullname"] = MainAction.DefaultStypeName;
            act.PageParams["OperatorID"] = this.Form.UserID.Value;
            act.PageParams["PtypeID"] = "00000";
            act.ExecuteMDI();
        }
        #endregion
    }
}
