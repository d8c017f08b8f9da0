/*
 * Serves the VIP card entry page. Initialize puts two permission flags and the POS time into the
 * page Context. GetVipInfo passes its parameters unchanged to
 * StoreMoneyCard_InputMoneyService.GetVipCardInfo, and GetVipListInfo looks up matching cards
 * directly in the database.
 */
using System;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using CarpaServer.vch.Retail;

namespace CarpaServer.vch
{
    public class InputVipService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            Context["QJQX_DJZCKVIPXX"] = UserLimit.QJQX_DJZCKVIPXX;
            // This flag is always true for user ID 00000, whatever UserLimit.QJQX_KEYIN holds.
            Context["QJQX_HYKZCJPLR"] = (AppUtils.UserInfo.UserID == "00000" || UserLimit.QJQX_KEYIN);
            Context["PosTime"] = AppUtils.PosTime;
        }

        /// <summary>
        /// 取Vip卡信息
        /// </summary>
        /// <param name="Params"></param>
        /// <returns></returns>
        [NeedSyncProxy, WebMethod]
        public IHashObject GetVipInfo(HashObject Params)
        {
            IHashObject _retVal = StoreMoneyCard_InputMoneyService.GetVipCardInfo(Params);
            return _retVal;
        }

        /// <summary>
        /// 取Vip卡简易信息
        /// </summary>
        /// <param name="Params"></param>
        /// <returns></returns>
        [WebMethod, NeedSyncProxy]
        public IHashObjectList GetVipListInfo(HashObject Params)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // The one cardno value is matched against both the card number and the holder
                // phone. Quotes are doubled first, and a null becomes empty. The branch test is a
                // prefix match, so user branch 01 also sees cards bound to 0102. DISTINCT merges
                // the duplicates that several matching VIpCardbound rows would produce.
                string sql = string.Format("SELECT DISTINCT cardno,holdername,holdertel FROM dbo.VipCards a left join VIpCardbound b on a.CardTypeId=b.CardTypeId WHERE Deleted = 0 AND (cardno = '{0}' or holdertel = '{0}') AND b.BranchId like '{1}%'",
                    (Params.GetValue<string>("cardno") ?? "").Replace("'", "''"), (AppUtils.UserInfo.BranchID ?? "").Replace("'", "''"));
                IHashObjectList dt = dbHelper.Select(sql);
                return dt;
            }
        }
    }
}
