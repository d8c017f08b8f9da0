/*
 * Checks one imported branch row before it is used. For product V3 it fails only when branch 00001
 * is already opened. Otherwise it needs a non-empty UserCode that maps to a leaf branch not yet
 * opened, stores that branch's typeid into SorData, and confirms access for any operator other
 * than 00001. It returns null on success or an error message.
 */
using System;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using System.Data;

namespace CarpaServer.ImportService
{
    /// <summary>
    /// 导入分支机构信息
    /// </summary>
    public class StypeProcessAction : ProcessActionBase
    {
        public StypeProcessAction(ConnectData conn,string userID,IHashObject configdata)
        {
            ConfigData = configdata;
            ConnectionData = conn;
            UserID = userID;
        }        

        /// <summary>
        /// 具体业务执行方法
        /// </summary>
        /// <returns>返回处理结果，null为成功</returns>
        public override string Process()
        {
            string usercode = SorData.GetValue<string>(KeyData.StypeUserCodeKey, string.Empty)?? string.Empty;
            string fullname = SorData.GetValue<string>(KeyData.StypeFullNameKey, string.Empty)?? string.Empty;
            if (AppUtils.productName == "V3")
            { //V3无分支机构
                string sql = "SELECT stypeid FROM SType_UserConfig WHERE StypeId = '00001' and Value = 1";
                using (DbHelper cmd = ImportUtils.CreateDbHelper(this.ConnectionData))
                {
                    IHashObject row = cmd.SelectFirstRow(sql);
                    row = null;
                    //检查是否开帐有错误
                    row = cmd.SelectFirstRow(sql);
                    // A SType_UserConfig row with Value 1 marks the branch as already opened,
                    // which blocks the import.
                    if (row != null)
                        return "系统已开帐!";
                }
                return null;
            }
            else
            {
                if (usercode == string.Empty)
                    return "分支机构编号不能为空！";      
                string sql = "SELECT typeid,sonnum FROM Stype WHERE UserCode=@usercode ";
                
                using (DbHelper cmd = ImportUtils.CreateDbHelper(this.ConnectionData))
                {
                    cmd.AddParameter("@usercode", usercode);
                    IHashObject row = cmd.SelectFirstRow(sql);
                    if (row == null)
                        return "分支机构不存在";
                    // A non-zero sonnum rejects the branch as a parent node, so only leaf branches
                    // pass.
                    if (row.GetValue<int>("sonnum") != 0)
                        return "分支机构不能为父节点";
                    string typeid = row.GetValue<string>("typeid", string.Empty);
                    if (string.IsNullOrEmpty(typeid))
                        return "分支机构信息不合法";
                    //检查是否开帐有错误
                    sql = "SELECT stypeid FROM SType_UserConfig WHERE StypeId = @stypeid and Value = 1";
                    cmd.AddParameter("stypeid", typeid);
                    row = null;
                    row= cmd.SelectFirstRow(sql);
                    if (row != null)
                        return "分支机构已开帐!";
                    // typeid is written into SorData before the permission check, so a later
                    // permission failure leaves the key already set.
                    this.SorData.Add(KeyData.StypeIDKey, typeid);
                    if (this.UserID != "00001")
                    {
                        row = null;
                        // Access is granted when the operator's LoginUser row has MangerSTypeID
                        // 00000, or when a stype_l row with flag 1 has a typeid that is a prefix
                        // of the branch's. Example: a granted typeid 00002 covers branch
                        // 0000200001 through LIKE '00002%'.
                        sql = " SELECT 1 WHERE EXISTS(SELECT 0 FROM LoginUser WHERE ETypeId = @UserID AND MangerSTypeID = '00000') OR EXISTS(SELECT 1 FROM stype_l WHERE etypeid=@userid AND flag=1 AND @typeid LIKE typeid+'%')";

                        cmd.AddParameter("@userid", this.UserID);
                        cmd.AddParameter("@typeid", typeid);
                        Object rw = cmd.ExecuteScalerSQL(sql);
                        if (rw == null)
                            return "当前操作员不具备该分支机构的权限";
                    }
                }
                return null;
            }
        }       
    }
}
