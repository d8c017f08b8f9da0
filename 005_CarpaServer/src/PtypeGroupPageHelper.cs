/*
 * Maintains product groups kept as rows of SalabilityPtype, one row per member, and looks up
 * assist type names. SaveGroup checks the name against other groups, then in one transaction
 * either allocates a new group id or clears the user's members of the existing group, inserts the
 * submitted members and renames every row of the group. Del removes a group's rows outright.
 */
using System;
using System.Data;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.Web.UI;
using CarpaServer;
using System.Xml.XPath;
using Galbenia.Web;
using Galbenia.XiWa.Script;
using System.Data.Common;

[Serializable]
class PtypeGroupPageHelper
{
    /// <summary>
    /// Returns an empty string when no AssistType row matches typeid.
    /// </summary>
    public static string GetColName(int typeid)
    {
        string typename = "";
        using (DbHelper helper = AppUtils.CreateDbHelper())
        {
            DataRow dr = helper.ExecuteFirstRowSQL("select typeName from AssistType where typeid="+ typeid);
            if (dr != null)
            {
                typename = dr["typename"].ToString();
            };
        }
        return typename;
    }

    /// <summary>
    /// Doubles each single quote so the text can sit inside a quoted SQL literal, e.g. a'b becomes
    /// a''b; null stays null.
    /// </summary>
    private static string EscapeSql(string value)
    {
        return value == null ? null : value.Replace("'", "''");
    }

    public static int SaveGroup(IHashObject[] listdata, int groupid,string groupName)
    {
        string safeGroupName = EscapeSql(groupName);
        using (DbHelper helper = AppUtils.CreateDbHelper())
        {
            // Excluding the group's own id lets an edited group keep its name while a clash with
            // any other group is caught.
            DataTable grouptable =helper.ExecuteSQL("Select * from SalabilityPtype where Groupid <>" + groupid + " and GroupName='" +
                safeGroupName + "'");
            AppUtils.CheckError(grouptable.Rows.Count>0, "组名称重复，请更换组名称");
            helper.BeginTransaction();
            // For an edit, only members within the user's range from FN_GetPowerRangePList are
            // deleted, so members outside that range stay in the group.
            if (groupid == 0)//新加组
            {
                //获取组id
                DataRow dr=helper.ExecuteFirstRowSQL("Select ISNULL(Max(Groupid),0)+1 as Groupid from SalabilityPtype");
                if (dr!=null)
                {
                    groupid =Convert.ToInt16(dr["groupid"]);
                }
                else
                {
                    helper.RollbackTransaction();
                    AppUtils.CheckError(true,"取组最新ID错误");
                }
            }
            else //修改组
            {
                //删除原有信息
                helper.ExecuteNonQuerySQL("delete from SalabilityPtype WHERE Groupid =" + groupid + " AND PtypeId IN (SELECT typeid FROM dbo.FN_GetPowerRangePList('" + AppUtils.UserInfo.UserID + "',''))");
            }
            for (int i = 0; i < listdata.Length; i++)
            {
                IHashObject newgroup = listdata[i];
                helper.ExecuteNonQuerySQL("Insert SalabilityPtype(Groupid,Ptypeid,GroupName,type)Values(" +
                    groupid + ",'" + EscapeSql(newgroup.GetValue<string>("typeid")) + "','" +
                    safeGroupName + "',1)");
            }
            // Renames every row of the group, including members kept because they lay outside the
            // user's range.
            helper.ExecuteNonQuerySQL("UPDATE SalabilityPtype SET GroupName = '" + safeGroupName
                + "' WHERE GroupId = '" + groupid + "'");
            helper.CommitTransaction();
            return 0;
        }
    }

    public static bool Del(int groupid)
    {
        int result = 0;
        using (DbHelper helper = AppUtils.CreateDbHelper())
        {
             result =helper.ExecuteNonQuerySQL("delete from SalabilityPtype where groupid="+groupid);
        }
        // True when at least one row was deleted; an unmatched groupid gives false.
        return result >= 1 ? true : false;
    }
}
