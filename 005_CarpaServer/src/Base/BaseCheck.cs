/*
 * Clears per-day cached values when the working date changes. bCheck compares the current date
 * from AppUtils.GetCruDate with the cached SysData.curdate and, if that matches, with the date
 * stamped in a marker row of the area table. Any mismatch runs clearData, which restamps the
 * marker, blanks the day-scoped entries in three settings tables, and then invalidates their
 * caches.
 */
using Galbenia.Web;
using Galbenia.Web.Script;
using System.Data;

namespace CarpaServer.Base
{
    public class BaseCheck
    {

        public static void bCheck()
        {
            string strCurTime = AppUtils.GetCruDate();

            // The || short-circuits, so the marker row is read from the database only when the
            // cached date already matches.
            if (SysData.curdate != strCurTime || getCurDate() != strCurTime)
            {
                clearData();
            }
          
        }

        private static void clearData()
        {

            using (DbHelper dbh = AppUtils.CreateDbHelper())
            {

                string sql =
@"update area set comment = @cdate where fullname = '000X001';
                                update sysdata set SubValue = '' where SubName IN ('curdate','curflag','curinfo');
	                             update sysdata1 set SubValue = '' where SubName = 'curinfo';
	                              update Userconfig set Value = '' where ConfigName IN ('curinfo','curdate');";
                dbh.AddParameter("@cdate", AppUtils.GetCruDate());
                int result = dbh.ExecuteNonQuerySQL(sql);
                //清空缓存
                if (result != 0)
                {
                    // Caches are dropped only when the batch reports affected rows; a zero count
                    // leaves them in place.
                    SysData.InvalidateAllCache();
                    SysData1.InvalidateAllCache();
                    UserConfig.InvalidateCache();
                }

            }
        }


        private static string getCurDate()
        {
            string curDate = string.Empty;
            using (DbHelper dbh = AppUtils.CreateDbHelper())
            {
                DataRow dr = dbh.ExecuteFirstRowSQL("select top 1 * from area where fullname = '000X001'");
                if (dr != null)
                {
                    // A missing marker row leaves the empty string, which never equals the current
                    // date and so triggers a clear.
                    curDate = dr["comment"].ToString();
                }
            }
            return curDate;
        }
    }
}
