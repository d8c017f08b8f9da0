/*
 * Lists VIP cards for selection. Deleted cards and cards in state 0 or 3 are left out. The card
 * number is matched as a substring, and the fTag parameter chooses between cards that have a
 * holder name and cards with an empty one. State codes are turned into display text and joined
 * with card type, price type and issuing branch names.
 */
using System;
using System.Linq;
using System.Web;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa;
using Galbenia.XiWa.Script;
using System.Data;

namespace CarpaServer.Vip
{
    [Serializable]
    public class SelVipMakeCardDS : DbPagerDataSource
    {
        public SelVipMakeCardDS(IHashObject pageParams)
            : base(AppUtils.UserInfo.ConnectionString)
        {
            base.queryParams = pageParams;
            // A missing or null cardno becomes an empty string, so the LIKE pattern becomes '%%'
            // and matches every card number.
            queryParams["cardno"] = pageParams.ContainsKey("cardno") && pageParams["cardno"] != null ? pageParams["cardno"].ToString() : "";
            // fTag defaults to "A", which falls into the empty-holder branch of DoQuery.
            queryParams["fTag"] = pageParams.ContainsKey("fTag") && pageParams["fTag"] != null ? pageParams["fTag"].ToString() : "A";
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            string sql = "select a.cardid,a.cardno,b.name as TypeName,b.orderid as Typeid,a.savemoney, " +
                    "case when a.cardstate = 1 then '使用' when a.cardstate = 0 then '停用' " +
                    " when a.cardstate = 2 then '挂失' when a.cardstate = 3 then '作废' end as cardstate, " +
                    "a.makeDate,a.ValidDate,c.displayName as DiscountName," +
                    "d.fullname as StoreName, d.BranchId as storeid,a.HolderName,a.HolderTel,a.birthday,a.HolderID,a.HandOutDate,a.email, " +
                   " a.sex,a.HolderAdd,a.HolderWork,a.comment,a.allconsume,a.ljxfjfje,a.allintegral,a.[password] from vipcards a left join vipcardtypes b on a.CardTypeID = b.orderid " +
                    "left join pricetype c on b.pricetypeid = c.pricetypeid left join Branch d on a.handoutdept = d.BranchId " +
                    "where a.deleted = 0 and  cardstate <> 0 and  cardstate <> 3 and cardno like  '%" + Convert.ToString(queryParams["cardno"]).Replace("'", "''") + "%'   ";
            // "M" keeps cards whose HolderName is filled. Any other value keeps those with an
            // empty HolderName. A NULL HolderName matches neither test.
            if (queryParams["fTag"].ToString() == "M")
            {
                sql += "and HolderName <> '' ";
            }
            else
            {
                sql += "and HolderName = '' ";
            }
            DataTable table = dbHelper.ExecuteSQL(sql);
            return table;
        }
    }


}
