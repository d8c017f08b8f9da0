/*
 * Runs the second POS balance grid query, the same FZPosCountQuery call as PosCountDataSource but
 * reading the page keys ending in "1". This lets both grids share one page parameter object while
 * keeping separate filters. Its @VtypeId is chosen from the sBillCode value rather than being
 * fixed.
 */
using System;
using Galbenia.XiWa.Script;
using Galbenia.Web.Script;
using System.Data;

namespace CarpaServer.Pos
{
    [Serializable]
    [DelayQuery]
    public class PosCountDataSource1 : XWDbPagerDataSource
    {
        public PosCountDataSource1(IHashObject pageParams)
            : base(AppUtils.UserInfo.ConnectionString)
        {
            queryParams = pageParams;
        }


        protected override DataTable DoQuery(Galbenia.Web.Script.DbHelper dbHelper)
        {
            dbHelper.AddParameter("@SaleDateBegin", queryParams.GetValue<string>("startdate1"));
            dbHelper.AddParameter("@SaleDateEnd", queryParams.GetValue<string>("enddate1"));
            dbHelper.AddParameter("@BranchId", queryParams.GetValue<string>("ctypeid1", ""));
            dbHelper.AddParameter("@PosName", queryParams.GetValue<string>("PosName1", ""));
            dbHelper.AddParameter("@OperatorId", AppUtils.UserInfo.UserID);
            // When sBillCode is absent it defaults to 0, so an unset choice queries with "00009".
            dbHelper.AddParameter("@VtypeId", GetVtypeID(queryParams.GetValue<int>("sBillCode", 0)));

            DataTable dt = dbHelper.ExecuteProcedure("FZPosCountQuery");
            dt.Columns.Add("choose", typeof(string), "");
            return dt;

        }

        private string GetVtypeID(int Value)
        {
            string VtypeId = string.Empty;
            switch (Value)
            {
                case 0:
                    VtypeId = "00009";
                    break;
                case 1:
                    VtypeId = "00008";
                    break;
                case 2:
                    VtypeId = "00004";
                    break;
                case 3:
                    VtypeId = "00005";
                    break;
                default: break;
            }
            return VtypeId;
        }
    }
}
