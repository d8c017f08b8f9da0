/*
 * Adds or edits an item type within one stype. The page parameter edit chooses the mode: 2 loads
 * the existing ItemType row and its sonnum, and 1 marks the save as a modification. EditItem
 * rejects a duplicate user code before calling GP_SaveItemType. CheckFullnameExists lets the
 * client test for a duplicate name, and CheckItem tells whether any items are attached to a type.
 */
using System;
using Galbenia.Web.Script;
using System.Text;
using System.Data;
using CarpaServer;
using Galbenia.Web.Ajax;

namespace CarpaServer.Base
{
  /// <summary>
  /// 项目\客户\供应商分类编辑、修改
  /// </summary>
  [NeedLogin]
  public class ItemClassifyEditService : Galbenia.Web.Ajax.PageService
  {
    public override void Initialize()
    {
      base.Initialize();
      // Any edit value other than 2 leaves itemdata null and sonnum 0.
      base.Context["itemdata"] = (base.PageParams.GetValue<int>("edit") == 2)?GetItemType(PageParams) : null;
      base.Context["ismodify"] = base.PageParams.GetValue<int>("edit") == 1;
      base.Context["typeid"] = PageParams["typeid"];
      base.Context["stypeid"] = base.PageParams.GetValue<string>("stypeid");
      base.Context["sonnum"] = base.PageParams.GetValue<int>("edit") == 2 ? PageParams["sonnum"] : 0;
    }

    private IHashObject GetItemType(IHashObject queryParams)
    {
      using (DbHelper db = AppUtils.CreateDbHelper())
      {
        StringBuilder sql = new StringBuilder();
       
      
          // typeid is read from the argument and stypeid from PageParams; Initialize passes
          // PageParams, so both come from the page.
          sql.Append("SELECT * FROM dbo.ItemType WHERE typeId = @typeid AND Stypeid = @stypeid");
          db.AddParameter("@typeid", queryParams["typeid"]);
          db.AddParameter("@stypeid", PageParams["stypeid"]);
       

        return db.SelectSingleRow(sql.ToString());
      }
    }

    [WebMethod]
    public bool EditItem(IHashObject data)
    {
      // The duplicate check runs first, so a clashing user code stops the save before any
      // procedure call.
      this.CheckExists(data);
      using (DbHelper dbHelper = AppUtils.CreateDbHelper())
      {
        dbHelper.AddParameter("@stypeid", data["stypeid"]);
        dbHelper.AddParameter("@typeid", data["nodetypeid"]);
        dbHelper.AddParameter("@usercode", data["usercode"]);
        dbHelper.AddParameter("@fullname", data["fullname"]);
        dbHelper.AddParameter("@attribute", data["attribute"]);
        dbHelper.AddParameter("@comment", data["comment"]);
        dbHelper.AddParameter("@isModify", data["ismodify"]);
        try
        {
          dbHelper.ExecuteNonQueryProcedure("GP_SaveItemType");
        }
        catch (Exception exception)
        {
          // A failure from the procedure is raised again through AppUtils.CheckError, carrying the
          // database message.
          AppUtils.CheckError(true, exception.Message);
        }
      }
        return true;
    }

    private void CheckExists(IHashObject data)
    {
      string field = "Usercode";
      // Codes only have to be unique within the same stypeid.
      string sql = string.Format("SELECT TOP 1 1 FROM dbo.ItemType WHERE {0} = @value AND STypeid = @stypeid ", field);
      bool isModify = data.GetValue<int>("ismodify") == 1;
      if (isModify)
      {
        // On a modify, the row being edited (typeid = nodetypeid) is excluded, so keeping its own
        // code does not count as a duplicate.
        sql = sql + " AND typeid <> @nodetypeid";
      }
     
      using (DbHelper dbHelper = AppUtils.CreateDbHelper())
      {
        dbHelper.AddParameter("@value", data["usercode"]);
        dbHelper.AddParameter("@stypeid", data["stypeid"]);
        if (isModify)
        {
          dbHelper.AddParameter("@nodetypeid", data["nodetypeid"]);
        }
        DataTable dataTable = dbHelper.ExecuteSQL(sql);
        // Example: adding code "01" when the stypeid already has a type coded "01" fails, but
        // editing that same type and keeping "01" passes.
        AppUtils.CheckError(dataTable.Rows.Count > 0, "存在编号相同项目分类，请重新填写！");
      }
    }

    [WebMethod]
    public bool CheckFullnameExists(IHashObject data)
    {
      string field = "Fullname";
      // Same check as CheckExists but on Fullname. A duplicate is returned as true instead of
      // raised as an error.
      string sql = string.Format("SELECT TOP 1 1 FROM dbo.ItemType WHERE {0} = @value AND STypeid = @stypeid ", field);
      bool isModify = data.GetValue<int>("ismodify") == 1;
      if (isModify)
      {
        sql = sql + " AND typeid <> @nodetypeid";
      }

      using (DbHelper dbHelper = AppUtils.CreateDbHelper())
      {
        dbHelper.AddParameter("@value", data["fullname"]);
        dbHelper.AddParameter("@stypeid", data["stypeid"]);
        if (isModify)
        {
          dbHelper.AddParameter("@nodetypeid", data["nodetypeid"]);
        }
        DataTable dataTable = dbHelper.ExecuteSQL(sql);
        return dataTable.Rows.Count > 0;
      }
    }

    [WebMethod, NeedSyncProxy]
    public bool CheckItem(string typeid,string stypeid)
    {
        // Returns true when at least one ItemType_Item row points at the type's nId, meaning the
        // type has items attached.
        string sql = "SELECT TOP 1 1 FROM dbo.ItemType a INNER JOIN dbo.ItemType_Item b ON a.nId = b.itemTypeId WHERE a.typeId = @typeid AND a.Stypeid = @stypeid";
        using (DbHelper db = AppUtils.CreateDbHelper())
        {
            db.AddParameter("@typeid", typeid);
            db.AddParameter("@stypeid", stypeid);
            DataTable table = db.ExecuteSQL(sql);
            if (table.Rows.Count == 0)
            {
                return false;
            }
            return true;
        }
    }
  }
}
