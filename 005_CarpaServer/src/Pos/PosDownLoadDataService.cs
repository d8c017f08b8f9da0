/*
 * Lets a POS client check for and fetch data changes. PosDownDataAll returns the time of the
 * newest PosDataUpdate record in the named database. AddPosDownData returns every record newer
 * than a given time as PosDataUpdate objects, each listing the tables changed at that moment. Both
 * methods turn the database name into a connection string through
 * PosLoginService.GetConnectionString.
 */
using System;
using System.Collections.Generic;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using System.Data;

namespace CarpaServer.Pos
{
    /// <summary>
    /// PosDownLoadData 服务端脚本
    /// </summary>
    public class PosDownLoadDataService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
        }

        /// <summary>
        /// 查询指定数据库的最后更新时间
        /// </summary>
        /// <param name="database">数据库名称</param>
        [WebMethod]
        public string PosDownDataAll(string database)
        {
            string connstr = PosLoginService.GetConnectionString(database);
            // "-1" marks an unknown database name, which keeps it apart from the empty string
            // returned when the table has no rows.
            if (string.IsNullOrEmpty(connstr)) return "-1";
            using (DbHelper dbHelper = new Galbenia.Web.Script.DbHelper(connstr))
            {
                // The newest record is picked by the highest ID, not by UpdateDateTime.
                string sql = "SELECT TOP 1 UpdateDateTime FROM PosDataUpdate ORDER BY ID DESC";
                DataRow dr = dbHelper.ExecuteFirstRowSQL(sql);
                if (dr != null)
                    return dr["UpdateDateTime"].ToString();
                else
                    return string.Empty;
            }
        }

        [WebMethod]
        public IList<PosDataUpdate> AddPosDownData(string updateDataTime,string database)
        {
            // The comparison runs in SQL against the client's string exactly as passed, so that
            // string must be in a form the database can convert to a date.
            string sql = "SELECT * FROM dbo.PosDataUpdate WHERE UpdateDateTime>@UpdateDateTime";
            string connstr = PosLoginService.GetConnectionString(database);

            using (DbHelper dbHelper = new DbHelper(connstr))
            {
                IList<PosDataUpdate> list = new List<PosDataUpdate>();
                dbHelper.AddParameter("@UpdateDateTime", updateDataTime);
                DataTable dt = dbHelper.ExecuteSQL(sql);
                PosDataUpdate posDataUpdate;
                foreach (DataRow dr in dt.Rows)
                {
                    posDataUpdate = new PosDataUpdate();
                    posDataUpdate.ID = Convert.ToInt32(dr["ID"].ToString());
                    // Going through text drops the seconds, because the output is "yyyy-MM-dd
                    // HH:mm". Sending this value back as updateDataTime therefore also matches
                    // later rows from the same minute.
                    posDataUpdate.UpdateDateTime = Convert.ToDateTime(dr["UpdateDateTime"].ToString()).ToString("yyyy-MM-dd HH:mm");
                    posDataUpdate.TableNameList = dr["TableNameList"].ToString();
                    list.Add(posDataUpdate);
                }
                return list;
            }
        }
    }
    /// <summary>
    /// 要更新的表
    /// </summary>
    [Serializable]
    public class PosDataUpdate
    {
        private int id;

        /// <summary>
        /// 用于过滤相同更新时间时重复的表名
        /// </summary>
        public int ID
        {
            get { return id; }
            set { id = value; }
        }
        private string updatedatetime;
        /// <summary>
        /// 最后的更新日期时间
        /// </summary>
        public string UpdateDateTime
        {
            get { return updatedatetime; }
            set { updatedatetime = value; }
        }
        private string tablenamelist;
        /// <summary>
        /// 该时间点修改的表名列表
        /// </summary>
        public string TableNameList
        {
            get { return tablenamelist; }
            set { tablenamelist = value; }
        }
    }
}
