/*
 * Prepares a buy-back input page. inputType "B" switches the B-type name to rsbtype, "P" switches
 * the P-type name to rsptype, and any other value keeps the rm defaults. The chosen names, the
 * fixed bill type codes with their display names and the inputType are then published to the page.
 */
namespace CarpaServer.Stat
{
    using Galbenia.Web.Ajax;
    using Galbenia.Web.Script;
    using CarpaServer;
    using System.Data;

    [NeedLogin]
    public class BuyBackInPutService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            IHashObject obj2 = new HashObject();
            string str = base.PageParams.GetValue<string>("inputType");
            string str2 = "rmptype";
            string str3 = "rmbtype";
            switch (str)
            {
                case "B":
                    str3 = "rsbtype";
                    break;
                case "P":
                    str2 = "rsptype";
                    break;
            }
            // The codes and names are parallel comma-separated lists: the nth name labels the nth
            // code.
            obj2["billType"] = "34,6,145,161";
            obj2["billTypeName"] = "采购入库单,采购退货单,受托代销结算单,采购换货单";
            base.Context["typeNameP"] = str2;
            base.Context["typeNameB"] = str3;
            obj2["inputType"] = str;
            base.Context["BuyBackObj"] = obj2;
        }
    }
}
