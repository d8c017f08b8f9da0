/*
 * Decides which base-type selector names the commission condition page uses for its client and
 * product fields. The choice is made from the type code, the GetBtypeAll setting values "1" and
 * "cg", and the bflag parameter. The results go to the context, and no query is run here except
 * through those setting lookups.
 */
using System;
using System.Data;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using CarpaServer.Base;

namespace CarpaServer.Commission
{
    [NeedLogin]
    public class Js_CommissionConditionInputService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            String type = PageParams.GetValue<String>("type", String.Empty);
            String ifLine = PageParams.GetValue<String>("ifLine", String.Empty); 
            IHashObject obj = new HashObject();

            string rate = "";
            // WB and WK read setting "1", and every other type reads setting "cg".
            obj["bTypeLx"] = AppUtils.ListContains("WB,WK",type)? AppUtils.GetBtypeAll("1"):AppUtils.GetBtypeAll("cg");

            string btypeName = string.Empty;
            if (AppUtils.ListContains("WB,WK", type))
            {
                // Both branches use the same label; only the selector differs: rsjtype when the
                // setting is "1", rsbtype otherwise.
                if (AppUtils.GetBtypeAll("1") == "1")
                {
                    btypeName = "结算单位：";
                    rate = "rsjtype";
                }
                else
                {
                    btypeName = "结算单位：";
                    rate = "rsbtype";
                }
            }
            else
            {
                // A "cg" value of "2" gives rsgtype and a label without the trailing colon.
                if (AppUtils.GetBtypeAll("cg") == "2")
                {
                    btypeName = "结算单位";
                    rate = "rsgtype";
                }
                else
                {
                    btypeName = "结算单位：";
                    rate = "rsbtype";
                }
            }
            string TypeNameProduce = "rmptype";
            // When bflag is "1", types WB, WK, SB and SK override both selectors; other types keep
            // the values chosen above.
            if (PageParams.GetValue<string>("bflag", "0") == "1")
            {
                if (AppUtils.ListContains("WB,WK,SB,SK", type))
                {
                    // With setting "1" equal to "3", the B types get rsbtype/rmptype and the K
                    // types get rmbtype/rsptype.
                    if (AppUtils.GetBtypeAll("1") == "3")
                    {
                        if (AppUtils.ListContains("WB,SB", type))
                        {
                            rate = "rsbtype";
                            TypeNameProduce = "rmptype";
                        }
                        else
                        {
                            rate = "rmbtype";
                            TypeNameProduce = "rsptype";
                        }
                    }
                    else
                    {
                        // Otherwise the selector depends on the exact type; for example, SK with
                        // setting "2" gives rmgtype and rsptype.
                        if (AppUtils.ListContains("WB,SB", type))
                        {
                            rate = type == "WB" ? "rsjtype" : "rsgtype";
                            TypeNameProduce = "rmptype";
                        }
                        else
                        {
                            rate = type == "WK" ? "rmjtype" : "rmgtype";
                            TypeNameProduce = "rsptype";
                        }
                    }
                }
            }
            obj["type"] = type;
            obj["ifLine"] = ifLine;
            Context["obj"] = obj;
            Context["BtypeName"] = btypeName;
            Context["TypeNameProduce"] = TypeNameProduce;
            // TypeNameClient carries the selector chosen in rate.
            Context["TypeNameClient"] = rate;
        }
    }
}
