/*
 * Looks up xw_SelfData entries of one data type, leaving out entries whose ParTypeId is 'root',
 * with an optional substring filter on fullname or usercode. SearchSelfDataTypeData serves this as
 * a paged list. SearchDataHelper runs the same lookup on a caller's DbHelper but keeps the result
 * only when at most one row matches.
 */
using System;
using System.Data;

using Galbenia.Web.Common;
using Galbenia.Web.Script;

namespace CarpaServer.Base
{
  /// <summary>
  /// SearchSelfDataTypeData 的摘要说明
  /// </summary>
  [Serializable]
  public class SearchSelfDataTypeData : Galbenia.XiWa.Script.XWDbPagerDataSource
  {
    public SearchSelfDataTypeData(IHashObject param)
      : base(UserInfo.ConnectionString)
    {
      queryParams = param; 
    }


    protected override DataTable DoQuery(DbHelper dbHelper)
    {
      string sqlstr=string.Empty;
        // datatypeid must be present. A null filter lists every entry of the type; otherwise a row
        // matches when either field contains the filter text.
        dbHelper.AddParameter("@datatypeid", queryParams["datatypeid"].ToString());
        if (queryParams["filter"] == null)
             sqlstr = "SELECT _Id,UserCode,FullName FROM xw_SelfData WHERE ParTypeId <> 'root' AND  DataTypeId=@datatypeid";
        else
        {
            dbHelper.AddParameter("@filter", queryParams["filter"].ToString());
            sqlstr = "SELECT _Id,UserCode,FullName FROM xw_SelfData WHERE ParTypeId <> 'root' AND  DataTypeId=@datatypeid AND (fullname like '%' + @filter + '%'  OR  usercode like '%' + @filter + '%')";
        }

        DataTable datatable = dbHelper.ExecuteSQL(sqlstr);
        return datatable; 
      

    }

  }

  public class SearchDataHelper
  {
    /// <summary>
    /// The helper is supplied by the caller, and this class never disposes it.
    /// </summary>
    private DbHelper objDbHelper;
    public SearchDataHelper(DbHelper obj)
    {
      objDbHelper = obj;
    }
    /// <summary>
    /// 自定义显示：数据类型在定义类别用到
    /// </summary>
    /// <param name="datatypeid"></param>
    /// <param name="filter"></param>
    /// <returns></returns>
    public IHashObjectList GetGridDataByID(string datatypeid,string filter)
    {
      string sqlstr;
      // Null arguments become empty strings. An empty filter makes both LIKE patterns '%%', which
      // matches any row with a non-null fullname or usercode.
      objDbHelper.AddParameter("@datatypeid", datatypeid ?? "");
      objDbHelper.AddParameter("@filter", filter ?? "");
      sqlstr = "SELECT _Id,UserCode,FullName FROM xw_SelfData WHERE ParTypeId <> 'root' AND  DataTypeId=@datatypeid AND (fullname like '%' + @filter + '%'  OR  usercode like '%' + @filter + '%')" ;
      IHashObjectList hastDate = objDbHelper.Select(sqlstr);
      // Two or more matches give an empty list, the same as zero matches; only a single matching
      // row is returned.
      if (hastDate.Count>1)
        return new HashObjectList();
      else
      {
          return hastDate;
      }
    }

  }
}
