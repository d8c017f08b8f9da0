/*
 * Serves the customer management page. Initialize puts a paged data source, an add-new visibility
 * flag and the user's page size into the page context, and Delete removes one customer through
 * CustomerManagementHelper. The data source holds a CustomerManagementParam, and each non-empty
 * field adds one parameterised condition to a query over crm_btype joined to areatype. DoQuery
 * then adds a combined tel column to every returned row. Rows are limited to undeleted records
 * and, unless the user ID is "00001", to records the current user created.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;

using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using ICSharpCode.SharpZipLib.Zip;
using CarpaServer.Service;

namespace CarpaServer.Crm {
	#region 客户管理 下辖客户、供应商、厂商
	[NeedLogin]
	public class CustomerManagementService : PageService {
		public override void Initialize() {
			base.Initialize();

			// A fresh parameter object has every field empty, so the first load applies no
			// optional filter and only the deleted and creator conditions in DoQuery hold.
			CustomerManagementParam queryInfo = new CustomerManagementParam();
			var dataSource = new CustomerManagementDataSoruce(UserInfo.ConnectionString, queryInfo);

			this.Context["dataSource"] = dataSource;
			// True when the user may add either clients or suppliers.
			this.Context["visible"] = Limit.LIMIT_CLIENT_BASE_ADDNEW || Limit.LIMIT_SUPPLY_BASE_ADDNEW;
			using (DbHelper dbHelper = AppUtils.CreateDbHelper()) {
				UserDeRowCountHelper userDERowCountHelper = new UserDeRowCountHelper(dbHelper);
				// Page size comes from the user's stored row-count setting, converted to an int.
				this.Context["pageSize"] = Convert.ToInt32(userDERowCountHelper.GetOriginalSettings(UserInfo.UserID));
			}
		}

        [WebMethod]
        public int Delete(int id)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                CustomerManagementHelper helper = new CustomerManagementHelper(dbHelper);
                // Returns whatever DeleteCustomer reports, and the connection is disposed when the
                // call ends.
                return helper.DeleteCustomer(id);
            }
        }

		#region 客户查询参数类型
		/// <summary>
		/// Query filters: an empty or null field leaves its condition out of the SQL.
		/// </summary>
		[Serializable]
		public class CustomerManagementParam {
			public string userCode = string.Empty;
			public string fullName = string.Empty;
			public string area = string.Empty;
			public string address = string.Empty;
			public string tel = string.Empty;
			public string linkman = string.Empty;
			public string comment = string.Empty;
			public string creator = string.Empty;
			/// <summary>
			/// Dates are kept as text and parsed with Convert.ToDateTime in DoQuery, so an
			/// unparsable value throws there.
			/// </summary>
			public string startDate = string.Empty;
			public string endDate = string.Empty;
		}

		#endregion

		#region 客户数据源
		[Serializable]
		public class CustomerManagementDataSoruce : XWDbPagerDataSource<CustomerManagementParam> {
			public CustomerManagementDataSoruce(string connStr, CustomerManagementParam param) : base(connStr) {
				this.queryParams = param;
			}

			/// <summary>
			/// Each filter adds its parameter and its condition in the same step, so the SQL text
			/// and the parameter list always agree.
			/// </summary>
			protected override DataTable DoQuery(DbHelper dbHelper) {
				StringBuilder sqlBuilder = new StringBuilder();
				sqlBuilder.Append("select a.*, b.fullName as areaName ");
				sqlBuilder.Append("from crm_btype a left join areatype b on a.areatypeID = b.typeid ");
				sqlBuilder.Append("Where a.deleted = 0");

				if (!string.IsNullOrEmpty(this.queryParams.userCode)) {
					// Wrapped in % on both sides for a contains match, so "A01" becomes "%A01%".
					dbHelper.AddParameter("@userCode", "%" + this.queryParams.userCode + "%");
					sqlBuilder.Append(" and a.usercode like @userCode");
				}

				if (!string.IsNullOrEmpty(this.queryParams.fullName)) {
					dbHelper.AddParameter("@fullName", "%" + this.queryParams.fullName + "%");
					sqlBuilder.Append(" and a.fullName like @fullName");
				}

				if (!string.IsNullOrEmpty(this.queryParams.area)) {
					// Semicolons become commas, so "3;7" is passed as "3,7"; the matching ids come
					// from F_GetAllBaseTypeId, called with 10 as its second argument.
					dbHelper.AddParameter("@area", Convert.ToString(this.queryParams.area).Replace(";", ","));
					sqlBuilder.Append(" and a.AreaTypeId IN(SELECT typeid FROM F_GetAllBaseTypeId(@area,10))");
				}

				if (!string.IsNullOrEmpty(this.queryParams.address)) {
					dbHelper.AddParameter("@address", "%" + this.queryParams.address + "%");
					sqlBuilder.Append(" and a.TelAndAddress like @address");
				}

				if (!string.IsNullOrEmpty(this.queryParams.tel)) {
					dbHelper.AddParameter("@tel", "%" + this.queryParams.tel + "%");
					// One @tel parameter matches any of the three phone columns.
					sqlBuilder.Append(" and (a.tel1 like @tel or a.tel2 like @tel or a.tel3 like @tel)");
				}

				if (!string.IsNullOrEmpty(this.queryParams.linkman)) {
					dbHelper.AddParameter("@linkMan", "%" + this.queryParams.linkman + "%");
					sqlBuilder.Append(" and (a.LinkMan1 like @linkMan or a.LinkMan2 like @linkMan)");
				}

				if (!string.IsNullOrEmpty(this.queryParams.comment)) {
					dbHelper.AddParameter("@comment", "%" + this.queryParams.comment + "%");
					sqlBuilder.Append(" and a.Comment like @comment");
				}

				if (!string.IsNullOrEmpty(this.queryParams.creator)) {
					dbHelper.AddParameter("@creatorName", "%" + this.queryParams.creator + "%");
					sqlBuilder.Append(" and a.createorName like @creatorName");
				}

				if (!string.IsNullOrEmpty(this.queryParams.startDate)) {
					dbHelper.AddParameter("@startDate", Convert.ToDateTime(this.queryParams.startDate));
					sqlBuilder.Append(" and a.CreateDate >= @startDate");
				}

				if (!string.IsNullOrEmpty(this.queryParams.endDate)) {
					dbHelper.AddParameter("@endDate", Convert.ToDateTime(this.queryParams.endDate));
					sqlBuilder.Append(" and a.CreateDate <= @endDate");
				}

				// Any user other than "00001" sees only rows whose Createor is their own user ID.
				if (UserInfo.UserID != "00001") {
					dbHelper.AddParameter("@creator", UserInfo.UserID);
					sqlBuilder.Append(" and a.Createor = @creator ");
				}

				// Ordering by id after CreateDate gives rows with the same date a fixed order.
				sqlBuilder.Append(" Order by a.CreateDate, a.id");

				string sql = sqlBuilder.ToString();

				DataTable dtable = dbHelper.ExecuteSQL(sql);

				// Added after the query, so this column exists only in the returned table; it
				// holds tel1, tel2 and tel3 joined.
				dtable.Columns.Add("tel", typeof(string));

				IEnumerator enumerator = dtable.Rows.GetEnumerator();
				while (enumerator.MoveNext()) {
					string tel = string.Empty;
					DataRow dataRow = enumerator.Current as DataRow;

					// A DBNull cell yields null from the as-cast and is skipped like an empty
					// string.
					if (!string.IsNullOrEmpty(dataRow["tel1"] as string))
						tel = dataRow["tel1"].ToString();

					if (!string.IsNullOrEmpty(dataRow["tel2"] as string)) {
						// A backslash goes only between non-empty parts, so tel1 "123", an empty
						// tel2 and tel3 "456" give "123\456".
						if(tel != string.Empty) tel += "\\";
						tel += dataRow["tel2"].ToString();
					}
					if (!string.IsNullOrEmpty(dataRow["tel3"] as string)) {
						if (tel != string.Empty) tel += "\\";
						tel += dataRow["tel3"].ToString();
					}

					dataRow["tel"] = tel;
				}

				return dtable;
			}
		}
		#endregion
	}
	#endregion
}
