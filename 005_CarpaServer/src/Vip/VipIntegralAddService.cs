/*
 * Serves a VIP card points page. Initialize copies the card fields from the page parameters into
 * an "info" hash in the page context and loads the decimal places used for points. AddIntegral
 * first stamps the card row with a fresh tag from XW_GetUpdateTag, then calls FZAddIntegral with
 * the card, the points and the current user's id. VIPCardUnUseful passes straight to
 * VipPageHelper.
 */
using System;
using Galbenia.Web;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using System.Web;

namespace CarpaServer.Vip
{
    public class VipIntegralAddService : PageService
    {
        /// <summary>
        /// 初始化
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            IHashObject info = new HashObject();
            info["vctypeid"] = PageParams["vctypeid"];
            info["cardno"] = PageParams["cardno"];
            info["holdername"] = PageParams["holdername"];
            info["allintegral"] = PageParams["allintegral"];
            info["allconsume"] = PageParams["allconsume"];
            info["ljxfjfje"] = PageParams["ljxfjfje"];
            info["undointegral"] = PageParams["undointegral"];

            this.Context["info"] = info;
            //积分小数位数
            AppUtils.GetDigits(this.Context);
        }
        [WebMethod]
        public bool VIPCardUnUseful(int cardId)
        {
            return VipPageHelper.VIPCardUnUseful(cardId);
        }

        /// <summary>
        /// 积分手动赠送
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        [WebMethod]
        public int AddIntegral(IHashObject data)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                //计算参数
                object vc_stut = 0;
                dbHelper.AddParameter("@BaseType", "VipCards");
                // vc_stut only supplies the output parameter's starting value; the tag is read
                // back from the result under "@UpdateTag".
                dbHelper.AddOutputParameter("@UpdateTag", vc_stut);
                IHashObject ResultUpdataTag = dbHelper.ExecuteOutputParameterProcedure("XW_GetUpdateTag");
                // The "vctypeid" key carries the card id here and at the FZAddIntegral call.
                String stut = "update vipcards set UpdateTag = " + Convert.ToInt32(ResultUpdataTag["@UpdateTag"]) + " where cardid =" + data.GetValue<int>("vctypeid", 0);
                dbHelper.ExecuteNonQuerySQL(stut);
                int resultint = 0;
                // An empty or missing "addintegral" becomes 0 points.
                decimal addintegral = string.IsNullOrEmpty(data.GetValue<string>("addintegral"))? 0 : data.GetValue<decimal>("addintegral", 0);

                dbHelper.AddParameter("@cardid", data.GetValue<int>("vctypeid", 0));
                dbHelper.AddParameter("@addintegral", addintegral);
                dbHelper.AddParameter("@Etypeid", AppUtils.UserInfo.UserID);
                // The caller receives FZAddIntegral's return value unchanged.
                resultint = dbHelper.ExecuteReturnValueProcedure("FZAddIntegral");
                return resultint;
            }
        }
    }
}
