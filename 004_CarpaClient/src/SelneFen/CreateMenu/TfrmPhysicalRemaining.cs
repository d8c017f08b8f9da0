/*
 * Menu entry for PhysicalRemaining that branches on SysCon.UseStockLocation. With stock locations
 * on, an InputKSlPageAction dialog collects the query, and its Ok handler adds fixed ptypeid,
 * period, ucode and operator entries before opening the report. With them off, no dialog is shown.
 * Instead, the default voucher ktype is fetched from PkuCunListPtypeServiceProxy for the current
 * user and the report opens at once.
 */
using CarpaClient;
using CarpaClient.Common;
using CarpaClient.Report;
using System;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using SelneFen.Report;
using CarpaServer.Report.Proxy;
using SelneFen.Common;
using Carpa.Collections;
using SelneFen.Common;
using CarpaClientScheme.Input;
using SelneFen;
using CarpaClient.CreateMenu;

namespace SelneFen.CreateMenu
{
    internal class TfrmPhysicalRemaining : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            if (SysCon.UseStockLocation)
            {
                InputKSlPageAction action = new InputKSlPageAction();
                action.Form.Ok += new EventHandler<System.ComponentModel.CancelEventArgs>((sender1, e1) =>
                {
                    IHashObject result = action.result;
                    HashObject fparams = new HashObject();
                    fparams["operatorid"] = UserInfo.UserID;
                    fparams["isstop"] = 0;
                    // These values overwrite whatever the dialog returned under the same keys.
                    result["ptypeid"] = "00000";
                    result["period"] = string.Empty;
                    result["ucode"] = 0;
                    result["operator"] = UserInfo.UserID;
                    new PhysicalRemaining() { PageParams = result }.ExecuteMDI();
                });
                action.ExecuteModal();
            }
            else
            {
                HashObject result = new HashObject();
                HashObject fparams = new HashObject();
                fparams["operatorid"] = UserInfo.UserID;
                fparams["isstop"] = 0;
                PkuCunListPtypeServiceProxy proxy = new PkuCunListPtypeServiceProxy();
                // The request carries the current user's id and isstop 0.
                string ktype = proxy.GetVchDefaultBillKtype(fparams);
                result["ptypeid"] = "00000";
                // An empty answer falls back to "00000", the same id used for ptypeid.
                result["ktypeid"] = ktype != string.Empty ? ktype : "00000";
                result["period"] = string.Empty;
                result["ucode"] = 0;
                result["operator"] = UserInfo.UserID;
                new PhysicalRemaining() { PageParams = result }.ExecuteMDI();
            }          
        }
    }
}
