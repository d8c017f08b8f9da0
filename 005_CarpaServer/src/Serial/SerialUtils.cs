/*
 * Checks whether the current user may manage a given counterparty for serial-number work.
 */
using System.Web;
using Galbenia.Web.Script;

namespace CarpaServer.Serial
{
    public class SerialUtils
    {
        /// <summary>
        ///  检查往来单位管理权限
        /// </summary>
        /// <param name="btypeid">传客户的id</param>
        /// <param name="flag">1表示客户，2表示供货商</param>
        /// <returns></returns>
        public static bool mangerSerialBType(string btypeid, string flag)
        {
            // flag 1 checks customer rights and any other flag checks supplier rights. The
            // matching all-customers or all-suppliers marker in UserInfo grants access without a
            // query.
            bool checkflag = false;
            if (flag == "1")
            {
                if (UserInfo.PublicManBtyM == "00001")//客户全部
                {
                    checkflag = true;
                }
                else
                {
                    checkflag = GetUserMangerSerialBType(btypeid, "1");
                }
            }
            else
            {
                if (UserInfo.PublicManBty2M == "00002")//供货商全部
                {
                    checkflag = true;
                }
                else
                {
                    checkflag = GetUserMangerSerialBType(btypeid, "2");
                }
            }

            return checkflag;
        }



        /// <summary>
        /// Returns true when F_GetManBTypeAll for the current user contains btypeid as an undeleted
        /// entry with sonnum 0, i.e. a leaf rather than a category.
        /// </summary>
        public static bool GetUserMangerSerialBType(string btypeid, string flag)
        {
            int i = 0;
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                db.AddParameter("@userid", UserInfo.UserID);
                db.AddParameter("@btypeid", btypeid);
                i = db.ExecuteIntSQL("select count(*) from dbo.F_GetManBTypeAll(@userid) where deleted = 0 and sonnum = 0 and typeid = @btypeid");
            }

            if (i == 0)
                return false;
            else
                return true;

        }
    }
}
