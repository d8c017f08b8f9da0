using Galbenia.Web.Script;

namespace CarpaServer.ImportService
{
    /// <summary>
    /// 处理导入仓库信息: finds the row's stock by code (and name, when given) and puts its ID
    /// into the row.
    /// </summary>
    public class StockProcessAction : ProcessActionBase
    {
        public StockProcessAction(ConnectData conn, string userID, IHashObject configData)
        {
            ConfigData = configData;
            ConnectionData = conn;
            UserID = userID;
        }

        public override string Process()
        {
            string userCode = SorData.GetValue(KeyData.StockUserCodeKey, string.Empty) ?? string.Empty;
            string fullName = SorData.GetValue(KeyData.StockFullNameKey, string.Empty) ?? string.Empty;
            if (string.IsNullOrEmpty(userCode)) return "仓库编号不能为空!";

            using (DbHelper dbHelper = ImportUtils.CreateDbHelper(ConnectionData))
            {
                string sql = "SELECT typeid, sonnum FROM dbo.Stock WHERE UserCode = @UserCode AND Deleted = 0";
                dbHelper.AddParameter("@UserCode", userCode);
                if (!string.IsNullOrEmpty(fullName))
                {
                    sql += " AND FullName = @FullName";
                    dbHelper.AddParameter("@FullName", fullName);
                }
                IHashObject row = dbHelper.SelectFirstRow(sql);
                if (row == null) return string.IsNullOrEmpty(fullName) ? "仓库不存在或停用!" : "仓库编号与名称不匹配或仓库不存在!";
                if (row.GetValue<int>("sonnum") != 0) return "仓库不能为父节点!";
                string typeID = row.GetValue("typeid", string.Empty);
                if (string.IsNullOrEmpty(typeID)) return "仓库信息不合法!";
                SorData.Add(KeyData.StockIDKey, typeID);
            }
            return null;
        }
    }
}
