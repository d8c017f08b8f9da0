/*
 * Keeps the stored current-period date in step with the one AppUtils.GetCruDate reports. bCheck
 * compares that date with the cached SysData value and with a marker row in area. On any mismatch,
 * clearData rewrites the marker and blanks the saved current-period settings.
 */
using System.Linq;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using System.Data;

namespace CarpaServer.Account
{
    public class billCheck
    {
        /// <summary>
        /// 批量检测当前期，更改删除后的当前为最大日期
        /// </summary>
        public static void bCheck()
        {
            string cbdate= AppUtils.GetCruDate();
            // Either mismatch is enough. An absent marker row reads as an empty string, which
            // differs from any non-empty date.
            if (SysData.curdate != cbdate || getCurDate() != cbdate)
            {
                clearData();
            }
        }

        private static void clearData()
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                string insql = @"update area set comment = @cdate where fullname = '000X001';
                                update sysdata set SubValue = '' where SubName IN ('curdate','curflag','curinfo');
	                             update sysdata1 set SubValue = '' where SubName = 'curinfo';
	                              update Userconfig set Value = '' where ConfigName IN ('curinfo','curdate');";

                dbHelper.AddParameter("@cdate", AppUtils.GetCruDate());
                int rst=dbHelper.ExecuteNonQuerySQL(insql);
                // Caches are dropped only when the batch reports changed rows, so the next reads
                // of SysData, SysData1 and UserConfig see the blanked values.
                if (rst != 0)
                {
                    SysData.InvalidateAllCache();
                    SysData1.InvalidateAllCache();
                    UserConfig.InvalidateCache();
                }
            }
           
        }

        private static string getCurDate()
        {
            string rst = string.Empty;
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                DataRow area = dbHelper.ExecuteFirstRowSQL("select top 1 * from area where fullname = '000X001'");
                if (area != null)
                {
                    rst = area["comment"].ToString();
                }
            }
                return rst;
        }
    }
}
