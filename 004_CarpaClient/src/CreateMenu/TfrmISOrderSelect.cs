/*
 * Opens the item sale order selection page directly, with no dialog. The begin and end dates start
 * as empty strings, and the btype, etype and ktype ids start at the preset "00000" value. The
 * operator key is set to the current UserInfo.UserID.
 */
namespace CarpaClient.CreateMenu
{
    using Galbenia.Windows.Controls;
    using CarpaClient.Report;
    using CarpaClient;
    using CarpaClient.Common;

    internal class TfrmISOrderSelect : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            Carpa.Collections.IHashObject pageParams = new Carpa.Collections.HashObject();
            pageParams["begindate"] = "";
            pageParams["enddate"] = "";
            pageParams["btypeid"] = "00000";
            pageParams["etypeid"] = "00000";
            pageParams["ktypeid"] = "00000";
            pageParams["operator"] = UserInfo.UserID;
            new ItemSaleOrderSelect { 
                PageParams = pageParams
            }.ExecuteMDI();
        }
    }
}
