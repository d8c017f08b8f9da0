/*
 * Static helpers over UFO_ReportCategory that produce type ids for report categories. One finds
 * the next free child id under the parent prefix 0000100002. Two overloads look up a category's
 * TypeId by name, either directly or by mapping an existing type id to the category of the same
 * name in another systype. Each call opens and disposes its own DbHelper.
 */
using System;
using System.Data;

using Carpa;
using Galbenia.Web.Script; 


namespace CarpaServer.UFO
{
    public class ServerUFOUtils
    {

        public static string GetCopyCategoryTypeid(int systype)
        {
            string sql = "SELECT ISNULL(MAX(typeid),0) FROM UFO_ReportCategory WHERE ParentTypeId LIKE '0000100002%' AND systype=@systype";

            using (DbHelper helper = AppUtils.CreateDbHelper())
            {
                helper.AddParameter("@systype",systype);
                DataRow max = helper.ExecuteFirstRowSQL(sql);
                // With no matching rows ISNULL yields 0, and the first child id 000010000200001 is
                // returned.
                if (max[0].ToString() == "0")
                    return "000010000200001";
                // Ids are the 10-character parent plus a 5-digit sequence, e.g. max
                // 000010000200007 gives 00007 + 1 = 8, padded to 00008, result 000010000200008; a
                // sequence of 99999 would become 100000, six digits with no padding.
                string typeid = (Convert.ToInt32(max[0].ToString().Substring(10, 5)) + 1).ToString();
                string blank = string.Empty;
                for (int i = 0; i < 5 - typeid.Length; i++)
                {
                    blank += "0";
                }
                typeid = blank + typeid;
                return "0000100002" + typeid;
            }
        }

        /// <summary>
        /// 根据模版名和systype获取typeid
        /// </summary>
        public static string GetCategoryTypeId(string templename ,string systype)
        {
            // Returns the first match's typeid, or an empty string when nothing matches.
            string sql = "SELECT top 1 typeid FROM dbo.UFO_ReportCategory WHERE [Name]=@templename AND systype=@systype ";
            using (DbHelper helper = AppUtils.CreateDbHelper())
            {
                helper.AddParameter("@templename",templename);
                helper.AddParameter("@systype", systype);
                DataRow find = helper.ExecuteFirstRowSQL(sql);
                if (find!=null)
                    return find[0].ToString();
            }
            return string.Empty;
        }

        /// <summary>
        /// 获取模版的类别typeid
        /// </summary>
        /// <param name="typeid"></param>
        /// <param name="systype"></param>
        /// <returns></returns>
        public static string GetCategoryTypeId(string typeid, int systype)
        {
            // The inner query finds the name of the category with @typeid, and the outer one finds
            // the first category of that name in @systype; the result is an empty string when
            // either step finds nothing.
            string sql = "SELECT top 1 TypeId FROM UFO_ReportCategory WHERE [Name]=(select top 1 name from UFO_ReportCategory WHERE typeid=@typeid) AND SysType=@systype";
            using (DbHelper helper = AppUtils.CreateDbHelper())
            { 
                helper.AddParameter("@typeid", typeid);
                helper.AddParameter("@systype", systype);
                DataRow find = helper.ExecuteFirstRowSQL(sql);
                if (find != null)
                    return find[0].ToString();
            }
            return string.Empty;
        }
    }
}
