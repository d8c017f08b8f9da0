/*
 * Builds and saves a page for one operator's rights, or for all filtered operators at once, stored
 * as a string of '0'/'1' flags. Initialize reads the operator's stored flag string through
 * UserLimitHelper and expands it into checkbox values named QX_1, QX_2 and so on in
 * Context["data"]. The client sends those values back to Save, which packs them into a
 * fixed-length flag string and stores it through the Gp_UpdateLim procedure. UserLimitHelper and
 * OperatorHelper wrap a DbHelper owned by the caller, and each using block here creates and
 * disposes its own DbHelper.
 */
using System.Collections.Generic;
using System.Data;
using System.Text;

using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
namespace CarpaServer.Service
{
    [NeedLogin]
    public class DisplayUserLimitBaseService : PageService
    {
        /// <summary>
        /// Set from the "allSel" page parameter; when true, the title names no single operator and
        /// the bill controls are hidden.
        /// </summary>
        private bool isAll;
        /// <summary>
        /// Checkbox-name prefix shared by Initialize, which emits the names, and Save, which parses
        /// the number after it back into a string position.
        /// </summary>
        private readonly string prefix="QX_";
        private const int limitNum = 689;

        public override void Initialize()
        {
            string edition = AppUtils.GetEdition();
            Context["canSerial"] = AppUtils.CheckCanSerial();

            isAll = PageParams.GetValue<string>("allSel", string.Empty) == "true";
            Context["showBillControl"] = !isAll;

            Context["absVisible"] = AppUtils.CheckUserConfig("sysdata", "Edition", "1") != "1";
            string userLimit = string.Empty;

            string eTypeID = PageParams.GetValue<string>("typeid", string.Empty);
           
            using(DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                UserLimitHelper ulHelper=new UserLimitHelper(dbHelper);
                
                userLimit = ulHelper.GetUserLimit(eTypeID);
                // A missing row, or a Lim value that is not a string, leaves null or empty here,
                // so the page stops with an error instead of building blank checkboxes.
                if (string.IsNullOrEmpty(userLimit))
                {
                    throw new System.Exception("未找到指定的用户信息");
                }
            }

            if (isAll)
            {
                Context["title"] = "设置所筛选操作员的权限";
            }
            else
            {
                using (DbHelper dbHelper2 = AppUtils.CreateDbHelper())
                {
                    OperatorHelper oHelper = new OperatorHelper(dbHelper2);
                    Context["title"] = string.Format("设置操作员【{0}】的权限", oHelper.GetOperatorName(eTypeID));
                }
            }

            using (DbHelper dbHelper3 = AppUtils.CreateDbHelper())
            {
                FunctionConfigHelper fcHelper = new FunctionConfigHelper(dbHelper3);
                // Product queries are offered only when the "costing" setting converts to 3 and
                // the edition is not "1".
                Context["productAvailableQuery"] = System.Convert.ToInt32(fcHelper.GetSettings("costing", 0)) == 3 && AppUtils.GetEdition() != "1";
            }
            // This local hides the class constant: the page shows exactly as many boxes as the
            // stored string has characters.
            int limitNum = userLimit.Length;
            string limitName;
            HashObject all=new HashObject();
            HashObject data = new HashObject();
            bool selectAll = true;
            // Position i-1 of the string becomes box QX_i. For example, "101" gives QX_1=true,
            // QX_2=false, QX_3=true, and selectAll ends false because one flag is off.
            for (int i = 1; i <= limitNum; i++)
            {
                limitName = (prefix+ i.ToString());
                bool limit = userLimit[i-1]=='1';
                data[limitName] = limit;
                selectAll &= limit;
            }

            // Sent back unchanged so that Save knows which operator to update and whether to
            // update all of them.
            data["etypeid"] = eTypeID;
          
            data["allEdit"] =  isAll;
            Context["selectAll"] = selectAll;
            Context["data"] = data;
           
            Context["checkBoxNameList"] = all;
           
            base.Initialize();
        }
       [WebMethod]
        public bool Save(HashObject data)
        {
            // As UserConfigBaseAction: all operators' rights are 00001's to set
            AppUtils.CheckError(data.GetValue<bool>("allEdit") ? AppUtils.UserInfo.UserID != "00001" : !Limit.LIMIT_USERCONFIG_OPERATOR_MODIFY_LIMIT, "您没有设置权限的权限！");
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                string etypeID = data["etypeid"] as string;

                IEnumerator<KeyValuePair<string, object>> enumerator = data.GetEnumerator();
                int curIndex;
                // Every position starts as "0", so any QX_n box the client does not send is saved
                // as no right. The result always has limitNum characters.
                string[] strArr = new string[limitNum];
                for (var i = 0; i < limitNum; i++)
                {
                    strArr[i] = "0";
                }
                int arrIndex = 0;
                while (enumerator.MoveNext())
                {
                    var item = enumerator.Current;
                    if (item.Key.StartsWith(prefix))
                    {
                        // The number after the prefix is 1-based. For example, "QX_3"=true sets
                        // strArr[2] to "1". A key such as "QX_abc" fails int.Parse, and a number
                        // above limitNum indexes past the array.
                        curIndex = int.Parse(item.Key.Remove(0, "QX_".Length));
                        strArr[curIndex - 1] = (bool)item.Value ? "1" : "0";
                    }
                    // This counts entries of any key, including etypeid and allEdit, and
                    // enumeration stops once limitNum entries have been seen.
                    arrIndex++;
                    if (arrIndex == limitNum)
                        break;
                }
                strArr.ToString();
                StringBuilder sb = new StringBuilder();
                for (var i = 0; i < limitNum; i++)
                {
                    sb.Append(strArr[i]);
                }

                UserLimitHelper ulHelper = new UserLimitHelper(dbHelper);

                bool showSuccessMessage;
                // The boolean each branch returns goes back to the client as Save's result, which
                // the variable name ties to showing a success message.
                if ((bool)data["allEdit"])
                    showSuccessMessage = ulHelper.SaveAllUserLimit(etypeID, sb.ToString());
                else
                    showSuccessMessage = ulHelper.SaveUserLimit(etypeID, sb.ToString());
               
                return showSuccessMessage;
            }
        }

        /// <summary>
        /// Stateless wrapper around a DbHelper supplied and disposed by the caller. Each method
        /// adds its parameters just before the statement that uses them.
        /// </summary>
        public class UserLimitHelper
        {
            DbHelper dbHelper;

            public UserLimitHelper(DbHelper objDbHelper)
            {
                dbHelper = objDbHelper;
            }

            IHashObject GetSecurityInfo(string userID)
            {
                dbHelper.AddParameter("@etypeID", userID);
                // Reads the rank and lock columns that the save methods compare before and after
                // the update. Null means no LoginUser row exists for the id.
                return dbHelper.SelectFirstRow("Select UserRank,LockNum,LockRank From LoginUser Where etypeid = @etypeID");
            }

            /// <summary>
            /// Returns true only when the update moved the user's rank from "0" to "1", the new
            /// lock rank is not "1", and a lock number is present. Every other outcome, including a
            /// missing row, returns false.
            /// </summary>
            public bool SaveUserLimit(string userID, string limitString)
            {
                IHashObject objSecurity = GetSecurityInfo(userID);
                string originalUserRank;
                if (objSecurity != null)
                    originalUserRank = objSecurity["userrank"].ToString();
                else
                    originalUserRank = string.Empty;

                dbHelper.AddParameter("@ETypeID", userID);
                dbHelper.AddParameter("@Lim", limitString);
                dbHelper.AddParameter("@BTypeCode", string.Empty);
                dbHelper.AddParameter("@BTypeName", string.Empty);
                dbHelper.AddParameter("@UserCode", string.Empty);
                dbHelper.AddParameter("@FullName", string.Empty);
                dbHelper.AddParameter("@FiltVal", string.Empty);

                // Receives only the id and the new flag string; the code and name filters are
                // passed empty.
                dbHelper.ExecuteNonQueryProcedure("Gp_UpdateLim");

                objSecurity = GetSecurityInfo(userID);
                string newUserRank, newLockNum, newLockRank;
                if (objSecurity != null)
                {
                    newUserRank = objSecurity["userrank"].ToString();
                    newLockNum = objSecurity["locknum"].ToString();
                    newLockRank = objSecurity["lockrank"].ToString();
                }
                else
                {
                    newUserRank = string.Empty; 
                    newLockNum = string.Empty; 
                    newLockRank = string.Empty;
                }

                if (originalUserRank == "0" && newUserRank == "1")
                {
                    if (newLockRank != "1" && newLockNum!="")
                        return true;
                    else
                        return false;
                }
                return false;
            }

            public bool SaveAllUserLimit(string userID, string limitString)
            {
                IHashObject objSecurity = GetSecurityInfo(userID);
               
                
                // Passes an empty operator id, unlike SaveUserLimit, so that Gp_UpdateLim is
                // called for the all-operators case.
                dbHelper.AddParameter("@ETypeID",string.Empty);
                dbHelper.AddParameter("@Lim", limitString);
                dbHelper.AddParameter("@BTypeCode", string.Empty);
                dbHelper.AddParameter("@BTypeName", string.Empty);
                dbHelper.AddParameter("@UserCode", string.Empty);
                dbHelper.AddParameter("@FullName", string.Empty);
                dbHelper.AddParameter("@FiltVal", string.Empty);

                dbHelper.ExecuteNonQueryProcedure("Gp_UpdateLim");

                objSecurity = GetSecurityInfo(userID);
                string newUserRank, newLockNum, newLockRank;
                if (objSecurity != null)
                {
                    newUserRank = objSecurity["userrank"].ToString();
                    newLockNum = objSecurity["locknum"].ToString();
                    newLockRank = objSecurity["lockrank"].ToString();
                }
                else
                {
                    newUserRank = string.Empty;
                    newLockNum = string.Empty;
                    newLockRank = string.Empty;
                }

                // Here the result depends only on the named user's rank after the update being
                // "1", not on any change from before.
                return newUserRank == "1" ? true : false;
            }

            public string GetUserLimit(string userID)
            {
                // The user id is passed as the procedure's argument, and only the Lim column of
                // the first row is used.
                DataTable dt = dbHelper.ExecuteProcedure("Gp_GetAUserLim", userID);

                string userLimit = string.Empty;
                if (dt.Rows.Count > 0)
                {
                    userLimit = dt.Rows[0]["Lim"] as string;

                }
                return userLimit;
            }
        }
    }
    /// <summary>
    /// Looks up an operator's display name for the page title, using a DbHelper that the caller
    /// creates and disposes.
    /// </summary>
    public class OperatorHelper
    {
        private DbHelper objDbHelper;
             public OperatorHelper(DbHelper obj)
        {
            objDbHelper = obj;
        }

        public string GetOperatorName(string etypeID)
        {
            objDbHelper.AddParameter("@etypeID", etypeID);
            IHashObject current = objDbHelper.SelectFirstRow("select fullName from employee where typeid = @etypeID");

            string operatorName = string.Empty;
            // An unknown id yields an empty name, so the title shows empty brackets instead of
            // throwing.
            if (current != null)
                operatorName = current["fullname"].ToString();
            return operatorName;
        }
    }
}
