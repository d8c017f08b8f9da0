/*
 * Runs the search dialog for buy requests. Confirming reads the form data and checks that the
 * arrival date is not earlier than the system's current date before closing with OK. Opening the
 * selector fills the selector's parameters with the entered filter text, the page's "stypeid" and
 * fixed lookup flags, then points it at the single-tree search page.
 */
using System;

using Carpa.Net;
using Carpa.Collections;

using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;

using CarpaClient.Buy;
using CarpaClient.Common;

using Galbenia.Windows.Common;

using CarpaServer.Buy.Proxy;

namespace CarpaClient.Buy
{
    public class BuyRequestSeachAction : PageAction<BuyRequestSeachForm, BuyRequestSeachServiceProxy>
    {
        #region 事件

        public override void Initialize()
        {
            base.Initialize();
        }

        public void doConfirm(object sender, EventArgs e)
        {
            var dsource = Form.SaveData();
            // Both values are parsed as dates, so an unparsable arrival date fails in the
            // conversion.
            UIUtils.CheckError(Convert.ToDateTime(dsource["reachdate"].ToString()) < Convert.ToDateTime(SysData.CruDate),"到货日期不能小于当前日期！");
            Form.DoOk();
        }

        public void doOpenCardnoSeletor(object sender, EventArgs e)
        {
            var selector = sender as SelectorEdit;

            IHashObject tp = new HashObject();

            string filterstr = "";
            // Typed text is used as a filter only when Enter is pressed on changed text. Otherwise
            // the full list is requested.
            if (selector.IsEnterPressed && selector.IsTextChanged)
                filterstr = selector.Text;
            else
                filterstr = "";

            tp["filterstr"] = filterstr;
            // The "stypeid" value comes straight from this page's own parameters.
            tp["stypeid"] = PageParams["stypeid"];

            tp["strflag"] = "KS";
            tp["typeid"] = "ktype";
            tp["durl"] = "";
            tp["dbilltypeflag"] = "";

            tp["btypelx"] = "3";
            tp["tag"] = "del";
            selector.SelectorPageParams = tp;
            // The selector page is set after its parameters, so the lookup opens with them.
            selector.SelectorPage = "~/Common/SearchOneTreeSingle.gaml";
        }        
      
        #endregion

        #region 构造函数

        public BuyRequestSeachAction(BuyRequestSeachForm form) : base(form) { }
        public BuyRequestSeachAction() { }

        #endregion

        #region 实现

        protected override BuyRequestSeachForm CreateForm()
        {
            return GamlReader.LoadForm<BuyRequestSeachForm>("Buy/BuyRequestSeach.gaml");
        }

        #endregion
    }
}
