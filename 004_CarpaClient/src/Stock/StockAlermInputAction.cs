/*
 * Starts stock alarm setup from a choice of three radio buttons, stored in ntype as "1", "2" or
 * "3". Type 1 collects a product range through BaseFilterRangePtypeAction and opens
 * StockAlermSetAction. Types 2 and 3 collect conditions through StockAlermConditionInputAction and
 * open StockAlermAutoCaoGaoAction. In both branches the follow-up page starts, and this form
 * closes, only inside the dialog's Ok handler.
 */
using System;
using System.Windows;
using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using CarpaClient.Common;
using CarpaClient.Plug;
using Galbenia.Windows.Controls;
using CarpaServer.Stock.Proxy;
using Carpa.Collections;

namespace CarpaClient.Stock
{

    public class StockAlermInputAction : PageAction<StockAlermInputForm, StockAlermInputServiceProxy>
    {

        public override void Initialize()
        {
            base.Initialize();
        }
        public void doConfirm(object sender, EventArgs e)
        {
            IHashObject data = new HashObject();
            // rad1 wins over rad2; any other state, including neither being checked, gives "3".
            data["ntype"] = (this.Form.rad1.IsChecked == true ? "1" : (this.Form.rad2.IsChecked == true ? "2" : "3"));
            if (Convert.ToInt32(data["ntype"]) == 1)
            {
                PageAction action = ObjectFactory.Create<PageAction>(typeof(CarpaClient.Common.BaseFilterRangePtypeAction));
                action.PageParams["dbname"] = "ptype";
                action.ExecuteModal();
                action.Form.Ok += (sender1, e1) =>
                {

                    // Only usercode and fullname are taken from the range dialog's saved data.
                    data["usercode"] = action.Form.SaveData()["usercode"];
                    data["fullname"] = action.Form.SaveData()["fullname"];
                    PageAction action2 = ObjectFactory.Create<PageAction>(typeof(StockAlermSetAction));
                    data.CopyTo(action2.PageParams);
                    action2.ExecuteMDI();
                    this.Form.Close();
                };
            }
            else
            {

                PageAction action = ObjectFactory.Create<PageAction>(typeof(StockAlermConditionInputAction));
                action.PageParams["ntype"] = data["ntype"];
                action.ExecuteModal();
                action.Form.Ok += (sender1, e1) =>
                {
                    IHashObject result = action.Form.SaveData();
                    data["etypeid"] = result["etypeid"];
                    data["ptypeid"] = result["ptypeid"];
                    // An empty warehouse id is replaced by "00000", and kname becomes the fixed
                    // all-warehouses text instead of the dialog's kname.
                    data["ktypeid"] = (result["ktypeid"].ToString() == "" ? "00000" : result["ktypeid"]);
                    data["kname"] = result["ktypeid"].ToString() == "" ? "全部仓库" : result["kname"];
                    if (data["ntype"].ToString() == "2")
                    {
                        // For type 2, rtype is "1" when rad1 is checked, otherwise "2". numvalue
                        // takes sx only when rad2 is checked, and a null sx becomes 0. For
                        // example, rad2 checked with sx 50 gives rtype "2" and numvalue 50.
                        data["rtype"] = (Convert.ToBoolean(result["rad1"]) == true ? "1" : "2");
                        data["numvalue"] = (Convert.ToBoolean(result["rad2"]) == true ? (result["sx"] == null ? 0 : result["sx"]) : 0);
                    }
                    else
                    {
                        // For type 3, rtype is "3", "4" or "5" from rad3, then rad4, then neither.
                        // numvalue takes xx only when rad5 is checked, with null counted as 0.
                        data["rtype"] = (Convert.ToBoolean(result["rad3"]) == true ? "3" : (Convert.ToBoolean(result["rad4"]) == true ? "4" : "5"));
                        data["numvalue"] = (Convert.ToBoolean(result["rad5"]) == true ? (result["xx"] == null ? 0 : result["xx"]) : 0);
                    }
                    PageAction actionadd = ObjectFactory.Create<PageAction>(typeof(StockAlermAutoCaoGaoAction));
                    data.CopyTo(actionadd.PageParams);
                    actionadd.ExecuteMDI();
                    // If the dialog never raises Ok, this form stays open.
                    this.Form.Close();
                    
                };

            }

        }


        public StockAlermInputAction(StockAlermInputForm form) : base(form) { }
        public StockAlermInputAction() { }

        protected override StockAlermInputForm CreateForm()
        {
            return GamlReader.LoadForm<StockAlermInputForm>("Stock/StockAlermInput.gaml");
        }


    }

    
}
