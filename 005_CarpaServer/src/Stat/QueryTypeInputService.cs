/*
 * Prepares the filter page for a query by type. For each of seven base-type kinds it picks a name
 * for the page. It also picks a default set of bill types with their display names. The inputType
 * parameter switches one kind from its rm name to its rs name, and the product edition and its
 * options choose the bill types.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace CarpaServer.Stat
{
    [NeedLogin]
    public class QueryTypeInputService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            Galbenia.Web.Script.IHashObject obj = new Galbenia.Web.Script.HashObject();
            string inputType = PageParams.GetValue<string>("inputType");
            // Each kind starts with its rm name, and only the kind matching inputType is switched
            // below. S has no case, so typeNameS stays rmstype.
            string typeNameP = "rmptype";
            string typeNameB = "rmbtype";
            string typeNameE = "rmetype";
            string typeNameK = "rmktype";
            string typeNameD = "rmdtype";
            string typeNameA = "rmareatype";
            string typeNameS = "rmstype";
            // Example: inputType P yields rsptype for typeNameP while the other six keep their rm
            // names; an unknown or null value changes none of them.
            switch (inputType)
            {
                case "B":
                    typeNameB = "rsbtype";
                    break;
                case "P":
                    typeNameP = "rsptype";
                    break;
                case "K":
                    typeNameK = "rsktype";
                    break;
                case "E":
                    typeNameE = "rsetype";
                    break;
                case "D":
                    typeNameD = "rsdtype";
                    break;
                case "A":
                    typeNameA = "rsareatype";
                    break;
            }

            // Editions other than V3, QP and A8 leave billType and billTypeName unset on obj.
            switch (AppUtils.productName)
            {
                case "V3":
                    if (!SysData.FxOrNet)
                    {
                        obj["billType"] = "11,45,305,141";
                        obj["billTypeName"] = "销售出库单,销售退货单,零售单,委托代销结算单";
                    }
                    else
                    {
                        obj["billType"] = "11,45,305,141,160";
                        obj["billTypeName"] = "销售出库单,销售退货单,零售单,委托代销结算单,销售换货单";
                    }
                    break;
                case "QP":
                    // QP versions 2 and 4 get the same five bill types as A8; other QP versions
                    // get only the first two.
                    if (AppUtils.QPVer == "2" || AppUtils.QPVer == "4")
                    {
                        obj["billType"] = "11,45,305,141,160";
                        obj["billTypeName"] = "销售出库单,销售退货单,零售单,委托代销结算单,销售换货单";
                    }
                    else
                    {
                        obj["billType"] = "11,45";
                        obj["billTypeName"] = "销售出库单,销售退货单";
                    }
                    break;
                case "A8":
                    obj["billType"] = "11,45,305,141,160";
                    obj["billTypeName"] = "销售出库单,销售退货单,零售单,委托代销结算单,销售换货单";
                    break;
            }

            Context["typeNameP"] = typeNameP;
            Context["typeNameB"] = typeNameB;
            Context["typeNameE"] = typeNameE;
            Context["typeNameK"] = typeNameK;
            Context["typeNameD"] = typeNameD;
            Context["typeNameA"] = typeNameA;
            Context["typeNameS"] = typeNameS;
            // The raw inputType is echoed back so the page knows which kind was switched.
            obj["inputType"] = inputType;
            Context["obj"] = obj;
        }
    }
}
