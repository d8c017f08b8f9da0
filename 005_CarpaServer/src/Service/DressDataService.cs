/*
 * Returns the sizes of each size group, keyed by sizegroupid, using one SQL query. With
 * isSizeGroup, the list entries are treated as sizegroupid values and matched through
 * sizegrouprelation. Otherwise they are product IDs, whose assigned sizes in ptypesize are
 * returned under each product's sizegroupid. Both queries sort by group and then by size order,
 * which the grouping loop depends on.
 */
using System;
using System.Collections.Generic;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using System.Data;
using System.Collections;

namespace CarpaServer.Service
{
    /// <summary>
    /// 取得配置明细的尺码组
    /// 如果配置方式是使用色码组，则以色码组为级别，
    /// 如果配置方式是使用了单个色码，则以其下的色码来为级别
    /// </summary>
    public class DressDataService : PageService
    {
        [NeedSyncProxy]
        [WebMethod]
        public IDictionary<string, IList> GetSizeGroups(IList plist, bool isSizeGroup)
        {
            // Null, not an empty dictionary, comes back for a null or empty list, for a list of
            // only empty IDs, and for a query that returns no rows.
            if (plist == null || plist.Count == 0)
                return null;
            string sql = "";
            if (isSizeGroup)//配置是使用色码组
            {
                sql = "select sizegroupid,a.sizeid,a.[name],a.barcode,a.remark from [size] a ";
                sql += "inner join  sizegrouprelation b on a.sizeid=b.sizeid ";
                sql += "where b.sizegroupid in ({0}) order by b.sizegroupid,a.[order]";
            }
            else
            {
                sql = "select M.sizegroupid,M.sizeid,s.name,s.barcode,s.remark from ";
                sql += "(select distinct p.sizegroupid,ps.sizeid from ptype p ";
                sql += "inner join ptypesize ps on ps.ptypeid=p.typeid ";
                sql += "where p.typeid in ({0})) M ";
                sql += "inner join size s on M.sizeid=s.sizeid ";
                sql += "order by M.sizegroupid,s.[order]";
            }

            string pids = string.Empty;
            foreach (object obj in plist)
            {
                // Each entry is cast to string, and empty entries are skipped. Single quotes are
                // doubled before the ID is quoted into the IN list. If no ID remains, null is
                // returned without running a query.
                string pid = (string)obj;
                if (string.IsNullOrEmpty(pid))
                    continue;
                pids = pids + "'" + pid.Replace("'", "''") + "',";
            }
            if (string.IsNullOrEmpty(pids))
                return null;
            sql = string.Format(sql, pids.TrimEnd(new char[] { ',' }));
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                IHashObjectList ds = dbHelper.Select(sql);
                if (ds == null || ds.Count == 0)
                    return null;

                string szGroupID = "";
                bool isFirst = true;
                IDictionary<string, IList> retHashList = new Dictionary<string, IList>();
                IList dataList = new HashObjectList();
                int tmpPos = 0;
                // Rows arrive sorted by sizegroupid, so a change of ID closes the current group.
                // For example, rows G1, G1, G2 store G1 with two rows when the first G2 appears,
                // then start a new list for G2.
                foreach (IHashObject o in ds)
                {
                    if (isFirst)
                    {
                        szGroupID = o.GetValue<string>("sizegroupid");
                        isFirst = false;
                    }
                    else
                    {
                        if (szGroupID != o.GetValue<string>("sizegroupid"))
                        {
                            retHashList.Add(szGroupID, dataList);
                            dataList = new HashObjectList();
                            szGroupID = o.GetValue<string>("sizegroupid");
                        }
                    }
                    dataList.Add(o);
                    tmpPos++;
                }
                // The group still open after the loop is stored here. Since tmpPos counts every
                // row, this condition holds whenever the loop ran.
                if (tmpPos == ds.Count)
                {
                    retHashList.Add(szGroupID, dataList);
                }
                return retHashList;
            }
        }
    }
}
