/*
 * Menu handler that opens SaleOrderQueryTypeAction modally in detail mode. When that form raises
 * Ok, the handler reads which radio option was chosen and opens SaleOrderMxQueryInputAction with
 * that choice as querytype and bill type "301".
 */
namespace CarpaClient.CreateMenu
{
    using Carpa.Collections;
    using Galbenia.Windows.Controls;
    using CarpaClient.Plug;
    using CarpaClient.Sale;
    using System;
    using System.ComponentModel;

    public class LIMIT_BUYORDER_MXINFO : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            PageAction pt = ObjectFactory.Create<PageAction>(typeof(SaleOrderQueryTypeAction), new object[0]);
            pt.PageParams["mx"] = "1";
            pt.PageParams["jjfaflag"] = "BuyOrderSumFlagDetail";
            pt.ExecuteModal();
            // The handler reads pt.Form, so it has to be attached after ExecuteModal has run and
            // the form exists.
            pt.Form.Ok += delegate (object sender1, CancelEventArgs e1) {
                IHashObject obj2 = pt.Form.SaveData();
                // The query type defaults to "1". The rad2 to rad4 checks run in order, so the
                // last true one wins: if rad2 and rad4 are both true, the result is "4".
                string str = "1";
                if (Convert.ToBoolean(obj2["rad2"]))
                {
                    str = "2";
                }
                if (Convert.ToBoolean(obj2["rad3"]))
                {
                    str = "3";
                }
                if (Convert.ToBoolean(obj2["rad4"]))
                {
                    str = "4";
                }
                PageAction action = ObjectFactory.Create<PageAction>(typeof(SaleOrderMxQueryInputAction), new object[0]);
                action.PageParams["querytype"] = str;
                action.PageParams["billtype"] = "301";
                action.ExecuteModal();
            };
        }
    }
}
