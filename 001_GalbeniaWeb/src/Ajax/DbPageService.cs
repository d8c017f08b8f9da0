/*
 * A base class for page services that use a database. It gets a database helper from the current
 * context, builds one DbSession on demand for each instance, and passes the inherited Session plus
 * a pager id to DbPagerInfo or Controller to read, add, insert, modify, delete or invalidate rows
 * in a pager's cached data source. PageServiceAttribute is an empty class-level marker.
 */
using System;
using System.Data;
using Galbenia.Web.ORM;
using Galbenia.Web.Script;

namespace Galbenia.Web.Ajax
{
	[AttributeUsage(AttributeTargets.Class)]
	internal sealed class PageServiceAttribute : Attribute 
	{
	}

	public class DbPageService : PageService
	{
		private DbSession session;

		/// <summary>
		/// The helper is looked up again on every access rather than stored.
		/// </summary>
		protected DbHelper DbHelper { get { return DbHelper.GetContextDbHelper(); } }
		/// <summary>
		/// The session is built on first use from the helper current at that moment, and is then
		/// reused for the life of this instance.
		/// </summary>
		protected DbSession DbSession { get { if (session == null) session = new DbSession(DbHelper); return session; } }

		protected IPagerDataSource GetPagerDataSource(string pagerId)
		{
			return Controller.GetPagerInfo(Session, pagerId).DataSource;
		}

		protected DataTable GetDbPagerDataTable(string pagerId)
		{
			return DbPagerInfo.GetDbPagerDataTable(Session, pagerId);
		}

		protected void AddRowToPagerDataSourceCache(string pagerId, HashObject data)
		{
			DbPagerInfo.AddRowToPagerDataSourceCache(Session, pagerId, data);
		}

		protected void InsertRowToPagerDataSourceCache(string pagerId, HashObject data, int index)
		{
			DbPagerInfo.InsertRowToPagerDataSourceCache(Session, pagerId, data, index);
		}

		protected void ModifyRowInPagerDataSourceCache(string pagerId, string keyField, HashObject data)
		{
			DbPagerInfo.ModifyRowInPagerDataSourceCache(Session, pagerId, keyField, data);
		}

        /// <summary>
        /// This overload matches the row on several key fields instead of one.
        /// </summary>
        protected void ModifyRowInPagerDataSourceCache(string pagerId, string[] keyFields, HashObject data)
        {
            DbPagerInfo.ModifyRowInPagerDataSourceCache(Session, pagerId, keyFields, data);
        }

        protected void DeleteRowInPagerDataSourceCache(string pagerId, string keyField, IComparable keyValue)
		{
			DbPagerInfo.DeleteRowInPagerDataSourceCache(Session, pagerId, keyField, keyValue);
		}

		protected void InvalidatePagerDataSourceCache(string pagerId)
		{
			DbPagerInfo.InvalidatePagerDataSourceCache(Session, pagerId);
		}

		/// <summary>
		/// Passes back the count that DbPagerInfo returns, unchanged.
		/// </summary>
		protected int InvalidatePagerDataSourceCache(string pagerId, string keyField, IComparable keyValue)
		{
			return DbPagerInfo.InvalidatePagerDataSourceCache(Session, pagerId, keyField, keyValue);
		}
	}
}
