/*
 * Reads and replaces the single free-text VIP points rule stored in nVipJfRule. Initialize shows
 * the first row's explain text and sets showok from the LIMIT_VIPJFRULE_MANAGE permission.
 * DealJfRule checks the same permission, empties the table and inserts the new text as its only
 * row.
 */
using System.Data;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using CarpaServer.Service;

namespace CarpaServer.Nvip
{
    [Galbenia.Web.Script.NeedLogin]
    public class VipCardJfEditRuleService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            Context["value"] = GetJfSetRule();
            Context["showok"] = (Limit.LIMIT_VIPJFRULE_MANAGE) ? true : false;
        }

        /// <summary>
        /// 获取会员积分规则
        /// </summary>
        /// <returns></returns>
        public string GetJfSetRule()
        {
            string sValue = "";
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                DataTable table = db.ExecuteSQL("SELECT * FROM nVipJfRule");
                // An empty table leaves the empty string, and with several rows only the first is
                // read.
                if (table.Rows.Count != 0)
                    sValue = table.Rows[0]["explain"].ToString();
            }
            return sValue;
        }


        /// <summary>
        /// 处理积分规则
        /// </summary>
        /// <param name="explain">积分规则说明</param>
        /// <returns></returns>
        [WebMethod]
        public int DealJfRule(string explain)
        {
            int retrow = 0;
            // Without the permission nothing is changed and 0 is returned. Otherwise the result is
            // the insert's affected-row count.
            if (!Limit.LIMIT_VIPJFRULE_MANAGE)
                return retrow;
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                //先清空表
                db.ExecuteNonQuerySQL("DELETE FROM nVipJfRule");
                //再促入数据
                db.AddParameter("@explain", explain);
                retrow=db.ExecuteNonQuerySQL("INSERT INTO nVipJfRule(Explain)VALUES(@explain)");
            }

            return retrow;
        }
    }
}
