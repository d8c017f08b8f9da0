/*
 * Builds the succor type list for a query input page. Types are read from QP_SuccorType in
 * SuccorId order, and a catch-all entry is placed in front of them.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace CarpaServer.QP.Stat
{
    /// <summary>
    /// 救援费用统计详细查询
    /// </summary>
    [NeedLogin]
    public class SuccorBillQueryInputService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();

            Context["succorTypeList"] = GetSuccorTypeSource();
        }

        private static IHashObjectList GetSuccorTypeSource()
        {
            IHashObjectList typeList;
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                typeList = dbHelper.Select(
                    "SELECT SuccorId ,FullName FROM QP_SuccorType ORDER BY SuccorId");
            }
            IHashObject o = new HashObject();
            o["succorid"] = "0";
            o["fullname"] = "全部类型";
            // The all-types entry has succorid 0 and goes in at index 0, ahead of every database
            // row.
            typeList.Insert(0,o);
            
            return typeList;
        }
    }
}
