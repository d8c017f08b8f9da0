/*
 * Runs paged SQL queries for pager data sources. The base class takes a select clause and order
 * from DoPrepare and builds the page query itself, with limit on MySql or nested top queries on
 * Sql2000, unless a ready LimitSelectClause is set. The total count comes from DoSum when it
 * reports one, otherwise from a count query, and count and sums stay cached until SetQueryParams
 * or InvalidateCache. Derived classes keep query parameters as a hash object or converted to T.
 */
using System;
using System.Data;
using System.Data.Common;
namespace Galbenia.Web.Script {
	#region SqlPagerDataSourceBase
  [Serializable]
  public abstract class SqlPagerDataSourceBase : CustomDbPagerDataSource, IPagerDataSourceServerBinding, IPagerDataSourceSupportsShowAll, IPagerDataSourceGetQueryParams {

    protected SqlPagerDataSourceBase(string connectionString) : base(connectionString) { }

    #region IPagerDataSourceServerBinding 成员

    /// <summary>
    /// Holds the DoSum result; it is filled by GetItemCount or GetSumData and is reset by
    /// SetQueryParams and InvalidateCache.
    /// </summary>
    private IHashObject sumCache;
    /// <summary>
    /// When true, GetItemList returns a DataTable or hash-object list instead of a converted item
    /// list; like showAll it is NonSerialized, so it is false after deserialization.
    /// </summary>
    [NonSerialized]
    private bool serverBinding;
    /// <summary>
    /// When true, MySql pages get no limit clause and Sql2000 refuses to page.
    /// </summary>
    [NonSerialized]
    private bool showAll;
    #endregion

    #region IPagerDataSource 成员

    /// <summary>
    /// New parameters make the cached count and sums stale, so both are reset and the next read
    /// queries again.
    /// </summary>
    public override void SetQueryParams(IHashObject queryParams) {
      base.SetQueryParams(queryParams);
      itemCount = -1;
      sumCache = null;
    }
    public override void InvalidateCache() {
      base.InvalidateCache();
      itemCount = -1;
      sumCache = null;
    }
    #endregion
    
    /// <summary>
    /// DoPrepare must set a SelectClause or LimitSelectClause, and on Sql2000 also PrimaryField, by
    /// which that paging query excludes rows.
    /// </summary>
    private void InternalPrepare(DbHelper dbHelper, SqlPagerParams pagerParams) {
      DoPrepare(dbHelper, pagerParams);
      if (string.IsNullOrEmpty(pagerParams.SelectClause) && string.IsNullOrEmpty(pagerParams.LimitSelectClause))
        throw new MissingAttributeException("SelectClause");
      if (dbHelper.DbType == DbType.Sql2000 && string.IsNullOrEmpty(pagerParams.PrimaryField))
        throw new MissingAttributeException("PrimaryField");
    }

    /// <summary>
    /// -1 means not yet counted; DoSum may fill it through its out parameter.
    /// </summary>
    private int itemCount = -1;
    /// <summary>
    /// 可能调用了内部缓存: sumCache
    /// </summary>
    public override int GetItemCount() {
      // DoSum runs first so sums and count can come from one query; only if it leaves -1 does a
      // count query run, using DoPrepareCount's SelectClause as is or else wrapping the full
      // select in select count(*) from (...) __a.
      if (itemCount < 0) {
        DbHelper dbHelper = CreateDbHelper();
        using (dbHelper) {
          sumCache = DoSum(dbHelper, out itemCount);
          if (itemCount < 0) {
            SqlPagerParams pagerParams = new SqlPagerParams(0, 0);
            DoPrepareCount(dbHelper, pagerParams);
            string sql = pagerParams.SelectClause;
            if (string.IsNullOrEmpty(sql)) {
              InternalPrepare(dbHelper, pagerParams);
              sql = "select count(*) from (" + pagerParams.SelectClause + ") __a";
            }
            itemCount = Convert.ToInt32(dbHelper.ExecuteScalerSQL(sql));
          }
        }
      }
      return itemCount;
    }

    /// <summary>
    /// Also overwrites itemCount with what DoSum reports; a DoSum that returns null runs again on
    /// every call.
    /// </summary>
    protected IHashObject GetSumData() {
      if (sumCache == null) {
        DbHelper dbHelper = CreateDbHelper();
        using (dbHelper) {
          sumCache = DoSum(dbHelper, out itemCount);
        }
      }
      return sumCache;
    }
    public abstract object GetQueryParams();

    /// <summary>
    /// 可在里面保存好需要保存的属性
    /// </summary>
    protected abstract void DoPrepare(DbHelper dbHelper, SqlPagerParams pagerParams);
    /// <summary>
    /// 用于提取多行查询字段列表 count 使用列；<br/>
    /// 注意：一定不能调用：<see cref="CustomDbHelper.GetParam"/>（通过 GetParam 取参数会改变 dbHelper.HandledParams）<br/>
    /// </summary>
    protected virtual void DoPrepareCount(DbHelper dbHelper, SqlPagerParams pagerParams) { }
    /// <summary>
    /// 如果不支持，不得修改 <see langword="out"/> <paramref name="itemCount"/> 参数
    /// </summary>
    protected virtual IHashObject DoSum(DbHelper dbHelper, out int itemCount) {
      // No sums and -1, so GetItemCount runs its own count query.
      itemCount = -1;
      return null;
    }

    void IPagerDataSourceServerBinding.SetServerBinding(bool value) {
      this.serverBinding = value;
    }
    void IPagerDataSourceServerBinding.SetShowAll(bool value) {
      this.showAll = value;
    }

    /// <summary>
    /// first is the zero-based row offset and count the page size; a negative count asks for all
    /// rows.
    /// </summary>
    public override object GetItemList(int first, int count) {
      DbHelper dbHelper = CreateDbHelper();
      using (dbHelper) {
        SqlPagerParams pagerParams = new SqlPagerParams(first, count);
        InternalPrepare(dbHelper, pagerParams);

        string limitSelectClause = pagerParams.LimitSelectClause;

        if (string.IsNullOrEmpty(limitSelectClause)) {
          if (dbHelper.DbType == DbType.MySql) {
            string orderClause = pagerParams.OrderClause;
            // Ensures a space between the select text and the order clause.
            if (orderClause != null && !orderClause.StartsWith(" ")) {
              orderClause = ' ' + orderClause;
            }
            limitSelectClause = pagerParams.SelectClause + orderClause;
            // Offset then row count: first 20, count 10 gives limit 20,10, rows 21 to 30.
            if (!showAll && count >= 0)
              limitSelectClause += " limit " + first + ',' + count;
          } else if (dbHelper.DbType == DbType.Sql2000) {
            if (showAll || count < 0)
              throw new NotSupportedException();
            // Example first 20, count 10: take the top 30 rows in order, then drop those whose
            // PrimaryField is among the top 20, leaving rows 21 to 30; this relies on PrimaryField
            // being unique.
            int endIndex = first + count;
            limitSelectClause =
  "select * from   (select top " + endIndex + " * from (\r\n" + pagerParams.SelectClause + "\r\n) __end " + pagerParams.OrderClause + ") __result\r\n";
            if (first > 0)
              limitSelectClause += @" where " + pagerParams.PrimaryField + @" not in    (select top " + first + " " + pagerParams.PrimaryField + " from (\r\n" + pagerParams.SelectClause + "\r\n) __start " + pagerParams.OrderClause + ")" + pagerParams.OrderClause;
          } else {
            // Without a LimitSelectClause only MySql and Sql2000 can be paged.
            throw new InvalidOperationException();
          }
        }
        // An AfterLoad hook gets a DataTable; server binding or an AfterSelect hook gets a
        // hash-object list; otherwise ExecuteItemList builds the result.
        if (this is ISqlPagerDataAfterLoad) {
          DataTable dataTable = dbHelper.ExecuteSQL(limitSelectClause);
          ((ISqlPagerDataAfterLoad)this).AfterLoad(dbHelper, pagerParams, dataTable);
          if (count < 0) {
            count = dataTable.Rows.Count;
          }
          return serverBinding ? (object)dataTable : DbHelper.DataTableToItemList(dataTable, 0, count);
        } else if (serverBinding || this is ISqlPagerDataAfterSelect) {
          IHashObjectList itemList = dbHelper.Select(limitSelectClause);
          if (this is ISqlPagerDataAfterSelect)
            ((ISqlPagerDataAfterSelect)this).AfterSelect(dbHelper, pagerParams, itemList);
          return itemList;
        } else {
          return dbHelper.ExecuteItemList(limitSelectClause);
        }
      }
    }
  }
  #endregion

  #region SqlPagerDataSource
  [Serializable]
  public abstract class SqlPagerDataSource : SqlPagerDataSourceBase {
    protected IHashObject queryParams = new HashObject();
    protected SqlPagerDataSource(string connectionString) : base(connectionString) { }

    public override object GetQueryParams() { return queryParams; }
    /// <summary>
    /// A null argument still resets the cached count and sums but keeps the previous parameters.
    /// </summary>
    public override void SetQueryParams(IHashObject queryParams) {
      base.SetQueryParams(queryParams);
      if (queryParams != null) {
        this.queryParams = queryParams;
      }
    }
  }
  #endregion

  #region SqlPagerDataSource<T>
  [Serializable]
  public abstract class SqlPagerDataSource<T> : SqlPagerDataSourceBase where T : new() {
    protected T queryParams;
    protected SqlPagerDataSource(string connectionString) : base(connectionString) { this.queryParams = new T(); }

    public override object GetQueryParams() { return queryParams; }
    public override void SetQueryParams(IHashObject queryParams) {
      base.SetQueryParams(queryParams);
      if (queryParams != null) {
        // ConvertToType turns the hash object into T; until then the constructor's new T() is
        // used.
        this.queryParams = ConvertToType<T>(queryParams);
      }
    }
  } 
  #endregion

  [Serializable]
  public abstract class CustomServerPagerDataSource : PagerDataSource, IPagerDataSourceServerBinding {
    protected IHashObject queryParams = new HashObject();
    public override void SetQueryParams(IHashObject queryParams) {
      base.SetQueryParams(queryParams);
      if (queryParams != null) {
        this.queryParams = queryParams;
      }
    }

    #region IPagerDataSourceServerBinding 成员

    /// <summary>
    /// Both flags are accepted and ignored here.
    /// </summary>
    void IPagerDataSourceServerBinding.SetServerBinding(bool value) { }
    void IPagerDataSourceServerBinding.SetShowAll(bool value) { }
    object IPagerDataSourceServerBinding.GetQueryParams() { return this.queryParams; }

    #endregion
  }
}
