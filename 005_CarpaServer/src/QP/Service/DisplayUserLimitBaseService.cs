/*
 * Lets an operator's rights, a role's rights or the rights of a filtered set of operators be
 * viewed and edited as one string of '0'/'1' characters, one character per right. Initialize reads
 * that string through UserLimitHelper or GroupLimitHelper and turns each character into a checkbox
 * value keyed by prefix plus its 1-based position. Save does the reverse: it rebuilds a string of
 * limitNum characters from the posted keys and stores it through the matching helper. Each helper
 * wraps a DbHelper owned and disposed by the caller, adding named parameters just before the query
 * or procedure that consumes them.
 */
namespace CarpaServer.QP.Service
{
	using System;
	using System.Collections.Generic;
	using System.Data;
	using System.Text;
	using Galbenia.Web.Script;
	using CarpaServer.Service;
	using Galbenia.Web.Ajax;
	using CarpaServer.Common;

	[NeedLogin]
	public class DisplayUserLimitBaseService : PageService
	{
		/// <summary>
		/// Checkbox keys are this prefix plus the 1-based position of the right, so "QX_1" is the
		/// first character of the rights string.
		/// </summary>
		private readonly string prefix = "QX_";

		/// <summary>
		/// 系统要求的权限的数量
		/// </summary>
		private const int limitNum = 3103;

		/// <summary>
		/// True when a role is edited; chosen by the setGroupLimit page parameter and taking
		/// precedence over isAll in the title and in the loading path.
		/// </summary>
		private bool isSetGroupLimit;
		/// <summary>
		/// True when the rights are applied to every operator matching the caller's filter rather
		/// than to one operator.
		/// </summary>
		private bool isAll;

		public override void Initialize()
		{
			isSetGroupLimit = this.PageParams.GetValue<bool>("setGroupLimit");

			string edition = AppUtils.GetEdition();
			Context["canSerial"] = AppUtils.CheckCanSerial();

			// Only the exact string "true" turns on all-operator mode; a missing parameter yields
			// the empty default and leaves it off.
			isAll = PageParams.GetValue<string>("allSel", string.Empty) == "true";
			Context["showBillControl"] = !isAll;
			Context["absVisible"] = SysData.Edition != "1";
			// The flag is false only when the procedure returns 1, so a failed call (-1) still
			// shows it.
			Context["ifshowticeng"] = SureBySubName() != 1 ? true : false;
			string limit = string.Empty;
			string etypeid = this.PageParams.GetValue<string>("typeid", string.Empty);
			using (DbHelper db = AppUtils.CreateDbHelper())
			{
				if (this.isSetGroupLimit)
				{
					GroupLimitHelper groupLimitHelper = new GroupLimitHelper(db);
					limit = groupLimitHelper.GetUserGroupLimit(PageParams.GetValue<string>("ugid"));
					// Null from a DBNull Lim column and an empty string from no returned row are
					// both treated as a missing role.
					if (string.IsNullOrEmpty(limit))
					{
						throw new Exception("未找到指定的角色信息");
					}
				}
				else
				{
					UserLimitHelper userLimitHelper = new UserLimitHelper(db);
					limit = userLimitHelper.GetUserLimit(etypeid);
					if (string.IsNullOrEmpty(limit))
					{
						throw new Exception("未找到指定的用户信息");
					}
				}
			}

			if (this.isSetGroupLimit)
			{
				Context["title"] = string.Format("设置【{0}】的权限",PageParams.GetValue<string>("ugname"));
			}
			else if (isAll)
			{
				Context["title"] = "设置所筛选操作员的权限";
			}
			else
			{
				using (DbHelper objHelper = AppUtils.CreateDbHelper())
				{
					OperatorHelper operatorHelper = new OperatorHelper(objHelper);
					Context["title"] = string.Format("设置操作员【{0}】的权限", operatorHelper.GetOperatorName(etypeid));
				}
			}

			using (DbHelper objDbHelper = AppUtils.CreateDbHelper())
			{
				FunctionConfigHelper fncHelper = new FunctionConfigHelper(objDbHelper);
				Context["productAvailableQuery"] = Convert.ToInt32(fncHelper.GetSettings("costing", 0)) == 3 && AppUtils.GetEdition() != "1";
			}

			// Each character position becomes one entry; for "101" the loop sets QX_1=true,
			// QX_2=false, QX_3=true and leaves selectAll false.
			int LimitLen = limit.Length;
			string cName;
			HashObject chkboxNameList = new HashObject();
			HashObject data = new HashObject();
			bool all = true;
			IHashObjectList showcontrol = new HashObjectList();

			IHashObject control = new HashObject();
			for (int i = 1; i <= LimitLen; i++)
			{
				cName = prefix + i.ToString();//控件名字
				// The string is 0-based while the keys are 1-based, hence i - 1.
				bool IsSelectDEcBD = limit[i - 1] == '1';
				data[cName] = IsSelectDEcBD;
				// Stays true only if every character is '1'; an empty string leaves it true.
				all &= IsSelectDEcBD;
				string strname = Enum.GetName(typeof(OperatorLimit), i);
				// Enum.GetName returns null when no OperatorLimit member has this value, so such
				// positions get a checkbox value but no named entry.
				if (strname != null)
				{
					chkboxNameList[strname] = cName;
				}
			}

			data["etypeid"] = etypeid;
			data["allEdit"] = isAll;
			// In role mode the operator code and name are sent as empty strings, since they only
			// serve the all-operator filter on save.
			data["usercode"] = PageParams.GetValue<bool>("setGroupLimit") ? "" : PageParams["usercode"];
			data["fullname"] = PageParams.GetValue<bool>("setGroupLimit") ? "" : PageParams["fullname"];

			Context["selectAll"] = all;
			Context["data"] = data;
			Context["checkBoxNameList"] = chkboxNameList;
			Context["showQp"] = AppUtils.productName == "QP";
			Context["showV3"] = AppUtils.productName == "V3" || AppUtils.productName == "A8";
			Context["showNoA8"] = AppUtils.productName != "A8";
			Context["generalLedger"] = SysData.isuseacsystem;
			Context["IsForeignCurrency"] = SysData.IsForeignCurrency;
			Context["A8AcShow"] =
				AppUtils.productName == "A8" && SysData.isuseacsystem;

			Context["isfreeitem"] = SysData.IsFreeItem;
			Context["canBarcode"] = SysData.IfUseEntryCodeEXT;

			base.Initialize();
		}

        [WebMethod()]
        [NeedSyncProxy()]
        public int GetPosIsStartValue()
        {
            string sSql = "SELECT value FROM userconfig  WHERE ConfigName='IsPosStart'";

            using (DbHelper db = AppUtils.CreateDbHelper())
            {

                // The scalar from userconfig is converted to a 16-bit integer and widened to the
                // int result.
                int IsStart = Convert.ToInt16(db.ExecuteScalerSQL(sSql));
                return IsStart;

            }

        }

        /// <summary>
        /// 查看隐藏科目
        /// </summary>
        /// <returns>-1执行报错|0不包含|1包含</returns>
        [NeedSyncProxy()]
        [WebMethod()]
        public int SureBySubName()
        {
            int result = 0;
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                try
                {
                    // The procedure's return value is passed through unchanged; any exception is
                    // turned into -1 instead of propagating.
                    result = db.ExecuteReturnValueProcedure("Gp_Showsubname");
                }
                catch (Exception)
                {
                    result = -1;
                }
            }
            return result;
        }

        /// <summary>
		/// 保存
		/// </summary>
		/// <param name="data"></param>
		/// <returns></returns>
		[WebMethod]
		public bool Save(HashObject data)
		{
			// As the buttons that open this page: a role's or all operators' rights are 00001's to set (UserGroupListAction, UserConfigBaseAction)
			AppUtils.CheckError(data.GetValue<bool>("setGroupLimit") || data.GetValue<bool>("allEdit") ? AppUtils.UserInfo.UserID != "00001" : !Limit.LIMIT_USERCONFIG_OPERATOR_MODIFY_LIMIT, "您没有设置权限的权限！");
			using (DbHelper db = AppUtils.CreateDbHelper())
			{
				string eid = data["etypeid"] as string;
				string usercode = data.ContainsKey("usercode") && data["usercode"] != null ? data["usercode"].ToString() : string.Empty;
				string fullname = data.ContainsKey("fullname") && data["fullname"] != null ? data["fullname"].ToString() : string.Empty;
				var res = ((Dictionary<string,object>)data).GetEnumerator();
				int num;
				// Every right starts as "0", so a right whose key is absent from the posted data
				// is saved as not granted.
				string[] limit = new string[limitNum];
				for (int j = 0; j < limitNum; j++)
				{
					limit[j] = "0";
				}
				int count = 0;

                UserLimitHelper limitHelper = new UserLimitHelper(db);
                GroupLimitHelper groupHelper = new GroupLimitHelper(db);

				while (res.MoveNext())
				{
					var kv = (KeyValuePair<string, object>)res.Current;
					if (kv.Key.StartsWith(prefix))
					{
						// For "QX_12" the prefix is stripped to "12" and written at index 11; a
						// non-numeric suffix makes int.Parse throw, and a number outside
						// 1..limitNum throws an index exception.
						num = int.Parse(kv.Key.Remove(0, prefix.Length));
						limit[num - 1] = (bool)(kv.Value) ? "1" : "0";
					}

					// The counter increases for every entry, prefixed or not, and reading stops
					// once limitNum entries have been seen.
					count++;
					if (count == limitNum) break;
				}

                string s = limit.ToString();
				StringBuilder strB = new StringBuilder();
				for (int j = 0; j < limitNum; j++)
				{
					strB.Append(limit[j]);
				}

				bool retValue;
				// The same precedence as Initialize: role first, then all-operator mode, then a
				// single operator.
				if (data.GetValue<bool>("setGroupLimit"))
				{
					retValue = groupHelper.SaveGroupLimit(data["ugid"].ToString(), strB.ToString()); ;
				}
				else if ((bool)data["allEdit"])
				{
					retValue = limitHelper.SaveAllUserLimit(eid, strB.ToString(), usercode, fullname);
					// A bulk change may touch any user, so the whole rights cache is invalidated;
					// the single-user path only drops that user's entry.
					Limit.InvalidateCache();
				}
				else
				{
					retValue = limitHelper.SaveUserLimit(eid, strB.ToString());
					Limit.InvalidateUserCache(eid);
				}

				return retValue;
			}
		}

		public bool hasLimit(CarpaServer.Common.OperatorLimit limit)
		{
			return Limit.CheckLimit(limit);
		}

		#region 子类
		/// <summary>
		/// Holds a DbHelper owned by the caller; the caller's using block disposes it.
		/// </summary>
		public class UserLimitHelper
		{
			private DbHelper dbHelper;

			public UserLimitHelper(DbHelper objDbHelper)
			{
				dbHelper = objDbHelper;
			}

			/// <summary>
			/// 提取用户安全相关信息
			/// </summary>
			/// <param name="userID">用户标识</param>
			private IHashObject GetSecurityInfo(string userID)
			{
				// The parameter is added to the shared helper right before the query, so calls
				// that use parameters must not be interleaved.
				dbHelper.AddParameter("@etypeID", userID);
				return dbHelper.SelectFirstRow("Select UserRank,LockNum,LockRank From LoginUser Where etypeid = @etypeID");
			}

			public bool SaveUserLimit(string userID, string limitString)
			{
				// The rank is read before and after Gp_UpdateLim so that the effect of the update
				// on it can be compared.
				IHashObject row = GetSecurityInfo(userID);//用户保存返回对象

				string oldrank;
				if (row != null) oldrank = row["userrank"].ToString();
				else oldrank = string.Empty;

				dbHelper.AddParameter("@ETypeID", userID);
				dbHelper.AddParameter("@Lim", limitString);
				dbHelper.AddParameter("@BTypeCode", string.Empty);
				dbHelper.AddParameter("@BTypeName", string.Empty);
				dbHelper.AddParameter("@UserCode", string.Empty);
				dbHelper.AddParameter("@FullName", string.Empty);
				dbHelper.AddParameter("@FiltVal", string.Empty);
				dbHelper.ExecuteNonQueryProcedure("Gp_UpdateLim");

				row = GetSecurityInfo(userID);
				string currank, locknum, lockrank;
				if (row != null)
				{
					currank = row["userrank"].ToString();
					locknum = row["locknum"].ToString();
					lockrank = row["lockrank"].ToString();
				}
				else
				{
					currank = string.Empty;
					locknum = string.Empty;
					lockrank = string.Empty;
				}

				// True only when the rank moved from "0" to "1", lockrank is not "1" and locknum
				// is non-empty; a missing row gives empty strings and so false.
				if (oldrank == "0" && currank == "1")
				{
					if (lockrank != "1" && locknum != "") return true;
					else return false;
				}
				else
				{
					return false;
				}
			}

			/// <summary>
			/// 保存
			/// </summary>
			/// <param name="userID"></param>
			/// <param name="limitString"></param>
			/// <returns></returns>
			public bool SaveAllUserLimit(string userID, string limitString, string usercode, string fullname)
			{
				IHashObject row = GetSecurityInfo(userID);//用户保存返回对象

				// An empty ETypeID with the usercode and fullname filter makes Gp_UpdateLim target
				// the filtered operators instead of one.
				dbHelper.AddParameter("@ETypeID", string.Empty);
				dbHelper.AddParameter("@Lim", limitString);
				dbHelper.AddParameter("@BTypeCode", string.Empty);
				dbHelper.AddParameter("@BTypeName", string.Empty);
				dbHelper.AddParameter("@UserCode", usercode);
				dbHelper.AddParameter("@FullName", fullname);
				dbHelper.AddParameter("@FiltVal", string.Empty);
				dbHelper.ExecuteNonQueryProcedure("Gp_UpdateLim");

				row = GetSecurityInfo(userID);
				string currank, locknum, lockrank;
				if (row != null)
				{
					currank = row["userrank"].ToString();
					locknum = row["locknum"].ToString();
					lockrank = row["lockrank"].ToString();
				}
				else
				{
					currank = string.Empty;
					locknum = string.Empty;
					lockrank = string.Empty;
				}

				// Unlike SaveUserLimit, only the rank after the update is checked here.
				if (currank == "1")
				{
					return true;
				}
				else
				{
					return false;
				}
			}

			/// <summary>
			/// 获取用户权限
			/// </summary>
			/// <param name="userID"></param>
			/// <returns></returns>
			public string GetUserLimit(string userID)
			{
				// Returns the Lim column of the first row, an empty string when no row comes back,
				// or null when the column is DBNull.
				DataTable objDt = dbHelper.ExecuteProcedure("Gp_GetAUserLim", userID);
				string lim = string.Empty;
				if (objDt.Rows.Count > 0)//如果返回不为空，则右边右边需要输出一行信息  
				{
					lim = objDt.Rows[0]["Lim"] as string;
				}
				return lim;
			}
			/// <summary>
			/// 不使用权限的功能项目
			/// </summary>
			/// <returns></returns>
			public DataTable GetNotNeed()
			{
				// Returns the name and menuid of webmenu rows whose MenuId is not in the listed
				// set.
				string sql = "select name,menuid from webmenu where MenuId NOT IN (11003000,11003280,1250,5096,11003260,1320,1020,6902010,6902030,6902020,762,763,764,765) AND (ParentId <> 11003000 OR ParentId <> 11003280 OR ParentId <> 1250 OR ParentId <> 5096)";
				return dbHelper.ExecuteSQL(sql);
			}
		}

		#endregion
	}

	public class OperatorHelper
	{
		private DbHelper objDbHelper;

		public OperatorHelper(DbHelper obj)
		{
			objDbHelper = obj;
		}

		/// <summary>
		/// Returns an empty string when no employee row matches the id.
		/// </summary>
		public string GetOperatorName(string etypeID)
		{
			objDbHelper.AddParameter("@etypeID", etypeID);
			IHashObject row = objDbHelper.SelectFirstRow("select fullName from employee where typeid = @etypeID");
			string fullname = string.Empty;
			if (row != null) fullname = row["fullname"].ToString();
			return fullname;
		}
	}

	#region 角色授权
	/// <summary>
	/// 角色授权相关
	/// </summary>
	public class GroupLimitHelper
	{
		private DbHelper helper;

		public GroupLimitHelper(DbHelper obj)
		{
			helper = obj;
		}

		/// <summary>
		/// 获取角色的权限
		/// </summary>
		/// <param name="UGId">角色ID</param>
		/// <returns></returns>
		public string GetUserGroupLimit(string UGId)
		{
			// Same contract as GetUserLimit: empty for no row, null for a DBNull Lim.
			DataTable objDt = helper.ExecuteProcedure("Gp_GetUserGroupLim", UGId);
			string lim = string.Empty;
			if (objDt.Rows.Count > 0)//如果返回不为空，则右边右边需要输出一行信息  
			{
				lim = objDt.Rows[0]["Lim"] as string;
			}
			return lim;
		}

		/// <summary>
		/// 保存权限设置信息
		/// </summary>
		/// <param name="id">角色ID</param>
		/// <param name="limitString">权限</param>
		/// <returns></returns>
		public bool SaveGroupLimit(string id, string limitString)
		{
			helper.AddParameter("@ugid", id);
			helper.AddParameter("@Lim", limitString);
			// Success only when the procedure reports exactly one affected row; zero or several
			// give false.
			int flag = helper.ExecuteNonQueryProcedure("Gp_UpdateUserGroupLim");//修改角色权限
			if (flag == 1) return true;
			else return false;
		}
	}
	#endregion
}
