/*
 * Builds the query page for a retail report and, on confirmation, opens GetRetail with the chosen
 * conditions. An InputSpecialPageAction is given two relabelled employee selectors, an InputMode
 * listing its input units and page type 1, then run with ExecuteModal. When the form raises Ok,
 * action.result is copied into the report's PageParams along with the current user as operator. A
 * server call then counts bank accounts to choose topmode before the report is opened with
 * ExecuteMDI.
 */
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaClient.Common;
using System.ComponentModel;
using CarpaClient.Report;
using CarpaClientScheme.Input;
using CarpaClient;
using Carpa.Collections;
using CarpaServer.Report;
using CarpaServer.Report.Proxy;

namespace CarpaClient.CreateMenu
{
    class TRetailQueryDly : BaseMenu
    {

        #region ICreateMenu 成员

        public override void ExecuteCreatPage()
        {
            var action = new InputSpecialPageAction();
            // The two employee selectors are relabelled as handler and cashier; the second one's
            // id later becomes inputid.
            action.Form.Etype.Label = "经手人";
            action.Form.Etype2.Label = "收银员";
            var mode = new InputMode() { DataMode = InputDataMode.InputHelperByControl };
            //查询门店
            mode.Units.Add(InputUnit.yjdp);
            mode.Units.Add(InputUnit.OfficeShop);
            mode.Units.Add(InputUnit.inputms);
            mode.Units.Add(InputUnit.XbFriend);
            //lable
            mode.Lable.Add(InputUnit.yj);
            action.PageParams["mode"] = mode;
            action.PageParams["type"] = 1;
            action.Form.Ok += delegate(object sender1, CancelEventArgs e1)
            {
                var retailAction = new GetRetail();
                IHashObject result = action.result;
                // etypeid2 comes from the selector relabelled as cashier, and it is copied to
                // inputid before CopyTo so GetRetail receives it under that key.
                result["inputid"] = result.GetValue<string>("etypeid2");
                result.CopyTo(retailAction.PageParams);
                retailAction.PageParams["operator"] = UserInfo.UserID;
                GetRetailServiceProxy serviceProxy = new GetRetailServiceProxy();
                 if (serviceProxy.GetAtypeCount() > 150 )
                {
                    // More than 150 accounts gives topmode 0, and the report opens only from the
                    // warning box's closed handler. 150 or fewer gives topmode 1 and opens the
                    // report at once.
                    retailAction.PageParams["topmode"] =0;
                    string Message = "银行科目超过最大限制150个，报表只显示前150个银行科目！";
                    MessageBoxShowClosedHandler handler = null;
                    if (handler == null)
                    {
                        handler = () => retailAction.ExecuteMDI();
                    }
                    GraspMessageBox.Show(Message, handler);

                }
                else
                {
                    retailAction.PageParams["topmode"] = 1;
                    retailAction.ExecuteMDI();
                }
            };
            action.ExecuteModal();
        }
        #endregion
    }
}
