/*
 * Saves employee records through stored procedures. Save and Add unpack a form's HashObject into
 * typed values and pass them, on a fresh DbHelper, to Update or Insert, which call FzUpdateE or
 * FzInsertE. A return value of 0 means success and invalidates the cached employee base info. Any
 * other value is handed to BaseUtils with the record ID, and the method returns false.
 * FormatListData adds display names to list tables.
 */
using System;
using System.Data;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Galbenia.Web;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using Galbenia.XiWa;

namespace CarpaServer.Base
{
    [Serializable]
    internal class EmployeePageHelper
    {
        /// <summary>
        /// Edits an existing employee identified by typeid; the stop flag is read as a bool and
        /// sent as 1 or 0.
        /// </summary>
        public static bool Save(HashObject obj)
        {
            using (var db = AppUtils.CreateDbHelper())
            {
                return Update(db,
                    Convert.ToString(obj["typeid"]),
                    Convert.ToString(obj["fullname"]),
                    Convert.ToString(obj["usercode"]),
                    Convert.ToString(obj["dtypeid"]),
                    Convert.ToString(obj["tel"]),
                    Convert.ToString(obj["address"]),
                    Convert.ToString(obj["comment"]),
                    Convert.ToString(obj["namepy"]),
                    Convert.ToDecimal(obj["zkpopedom"]),
                    Convert.ToDecimal(obj["yhpopedom"]),
                    Convert.ToBoolean(obj["isshopsale"]),
                    Convert.ToString(obj["branchid"]),
                    Convert.ToString(obj["zoneid"]),
                    Convert.ToInt32(obj.GetValue<bool>("stop") ? 1 : 0));
            }
        }

        /// <summary>
        /// Creates an employee under parid; the other fields match Save, and stop gets the same
        /// bool-to-1/0 conversion.
        /// </summary>
        public static bool Add(HashObject obj)
        {
            using (var db = AppUtils.CreateDbHelper())
            {                
                return Insert(db,
                    Convert.ToString(obj["parid"]),
                    Convert.ToString(obj["fullname"]),
                    Convert.ToString(obj["usercode"]),
                    Convert.ToString(obj["dtypeid"]),
                    Convert.ToString(obj["tel"]),
                    Convert.ToString(obj["address"]),
                    Convert.ToString(obj["comment"]),
                    Convert.ToString(obj["namepy"]),
                    Convert.ToDecimal(obj["zkpopedom"]),
                    Convert.ToDecimal(obj["yhpopedom"]),
                    Convert.ToBoolean(obj["isshopsale"]),
                    Convert.ToString(obj["branchid"]),
                    Convert.ToString(obj["zoneid"]),
                    Convert.ToInt32(obj.GetValue<bool>("stop") ? 1 : 0));
            }

        }

        /// <summary>
        /// 职员列表的性别、婚否名称（BaseUtils.FormatEmployeeData），只做一次：职员方式的 SearchBase 已给出时原样返回
        /// </summary>
        public static DataTable FormatListData(DataTable table)
        {
            return table.Columns.Contains("sexname") ? table : BaseUtils.FormatEmployeeData(table);
        }

        public static bool Insert(DbHelper db, string parid, string fullname, string usercode, string dtypeid, string tel, string address,
            string comment, string namepy, decimal zkpopedom, decimal yhpopedom, 
            bool isshopsale, string branchid, string zoneid, int stop)
        {
            db.AddParameter("@Parid", parid);
            db.AddParameter("@FullName", fullname);
            db.AddParameter("@UserCode", usercode);
            db.AddParameter("@Tel", tel);
            db.AddParameter("@Address", address);
            db.AddParameter("@Comment", comment);
            db.AddParameter("@namepy", namepy);
            db.AddParameter("@ZkPopedom", zkpopedom);
            db.AddParameter("@YhPopedom", yhpopedom);          
            db.AddParameter("@isShopSale", isshopsale);          
            db.AddParameter("@Store", branchid);
            db.AddParameter("@ZoneID", zoneid);         
            db.AddParameter("@Stop", stop);
            db.AddParameter("@Deptid", dtypeid);

            var ret = db.ExecuteReturnValueProcedure("FzInsertE");

            if (ret == 0)
            {
                // Invalidating the "etype" base info cache makes later reads pick up the new
                // employee instead of a cached list.
                XWProfileCache.Current.InvalidateBaseInfoCache("etype");

                return true;
            }
            else
            {
                // The error code is handed to BaseUtils.FzInsertError together with the db helper,
                // parid and a fixed label.
                BaseUtils.FzInsertError(db, ret, parid, "职员信息");
                return false;
            }
        }

        public static bool Update(DbHelper db,string typeid, string fullname, string usercode, string dtypeid, string tel, string address,
            string comment, string namepy, decimal zkpopedom, decimal yhpopedom,
            bool isshopsale, string branchid, string zoneid, int stop)
        {
            db.AddParameter("@Typeid", typeid);
            db.AddParameter("@FullName", fullname);
            db.AddParameter("@UserCode", usercode);
            db.AddParameter("@Tel", tel);
            db.AddParameter("@Address", address);
            db.AddParameter("@Comment", comment);
            db.AddParameter("@namepy", namepy);
            db.AddParameter("@ZkPopedom", zkpopedom);
            db.AddParameter("@YhPopedom", yhpopedom);
            db.AddParameter("@isShopSale", isshopsale);
            db.AddParameter("@Store", branchid);
            db.AddParameter("@ZoneID", zoneid);
            db.AddParameter("@Stop", stop);
            db.AddParameter("@Deptid", dtypeid);

            var ret = db.ExecuteReturnValueProcedure("FzUpdateE");

            if (ret == 0)
            {
                // Same cache invalidation as in Insert, so the edited fields appear on the next
                // read.
                XWProfileCache.Current.InvalidateBaseInfoCache("etype");
                return true;
            }
            else
            {
                // Here typeid, not a parent ID, is passed with the error code to
                // BaseUtils.FzUpdateError.
                BaseUtils.FzUpdateError(db, ret, typeid, "职员信息");
                return false;
            }
        }


    }
}
