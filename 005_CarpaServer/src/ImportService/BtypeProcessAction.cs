using Galbenia.Web.Script;

namespace CarpaServer.ImportService
{
    /// <summary>
    /// 处理导入往来单位信息: finds the row's unit by code (and name, when given) and puts its ID
    /// into the row.
    /// </summary>
    public class BtypeProcessAction : ProcessActionBase
    {
        public BtypeProcessAction(ConnectData conn, string userID, IHashObject configData)
        {
            ConfigData = configData;
            ConnectionData = conn;
            UserID = userID;
        }

        public override string Process()
        {
            string userCode = SorData.GetValue(KeyData.BtypeUserCodeKey, string.Empty) ?? string.Empty;
            string fullName = SorData.GetValue(KeyData.BtypeFullNameKey, string.Empty) ?? string.Empty;
            if (string.IsNullOrEmpty(userCode)) return "往来单位编号不能为空!";

            using (DbHelper dbHelper = ImportUtils.CreateDbHelper(ConnectionData))
            {
                string sql = "SELECT typeid, sonnum FROM dbo.Btype WHERE UserCode = @UserCode AND Deleted = 0";
                dbHelper.AddParameter("@UserCode", userCode);
                if (!string.IsNullOrEmpty(fullName))
                {
                    sql += " AND FullName = @FullName";
                    dbHelper.AddParameter("@FullName", fullName);
                }
                IHashObject row = dbHelper.SelectFirstRow(sql);
                if (row == null) return string.IsNullOrEmpty(fullName) ? "往来单位不存在或停用!" : "往来单位编号与名称不匹配或往来单位不存在!";
                if (row.GetValue<int>("sonnum") != 0) return "往来单位不能为父节点!";
                string typeID = row.GetValue("typeid", string.Empty);
                if (string.IsNullOrEmpty(typeID)) return "往来单位信息不合法!";
                SorData.Add(KeyData.BtypeIDKey, typeID);
            }
            return null;
        }
    }
}
