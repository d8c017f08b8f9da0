/*
 * Backs the editor for shipping-type detail rules stored in ChangeGoodsSetting. Initialize chooses
 * between a new rule (subno missing or ≤ 0) and an existing rule loaded by SubNo, and exposes the
 * rule as "obj" with an IsEdit flag. SaveData sends the form to the BackSettingIUD procedure.
 * GetGoodsSetting lets the page look up a rule by OpID and BtypeID.
 */
using System.Web;
using System.Data;
using Galbenia.Web;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using CarpaServer.SaleSystem;

namespace CarpaServer.Service
{
    public class BackEditService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();

            this.Context["IsEdit"] = false;
            // subno is read as an int and widened to long for the private lookup.
            long subno = this.PageParams.GetValue<int>("subno", 0);

            int isbtype = this.PageParams.GetValue<int>("isbtype", 0);
            IHashObject param = new HashObject();
            if (subno <= 0)
            {
                this.Context["title"] = "发货类型明细规则 - 设置";
                // With isbtype 1, the page parameters become the form's starting values; otherwise
                // the form starts from an empty object.
                if (isbtype == 1)
                {
                    param = this.PageParams;
                }
                // Defaults apply only when opid is 0 or absent, so parameters passed with a
                // nonzero opid keep their own values.
                if (param.GetValue<int>("opid", 0) == 0)
                {
                    param["days"] = 1;
                    param["maxdays"] = 1;
                    param["inrate"] = 0;
                    param["outrate"] = 0;
                }
            }
            else
            {
                this.Context["title"] = "发货类型明细规则 - 修改";
                
                this.Context["IsEdit"] = true;
                
                // This call resolves to the private long overload below, which selects by SubNo.
                param = GetGoodsSetting(subno);
            }

            this.Context["obj"] = param;
            this.Context["ddlOpTypeSource1"] = SalePageHelper.GetOperationListByOp(1, AppUtils.UserInfo.BranchID);
        }

        #region 取规则设置
        [WebMethod]
        public IHashObject GetGoodsSetting(int opId, string btypeId)
        {
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                db.AddParameter("@OpID", opId);
                db.AddParameter("@BtypeID", btypeId);
                return db.SelectFirstRow(" SELECT * FROM ChangeGoodsSetting WHERE OpID=@OpID AND BtypeID = @BtypeID ");
            }
        }
        #endregion

        #region 保存数据
        [WebMethod]
        public int SaveData(IHashObject data)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // An empty subno means insert (mode 1); any subno means update (mode 2).
                dbHelper.AddParameter("@cMode", string.IsNullOrEmpty(data.GetValue<string>("subno")) ? 1 : 2);
                dbHelper.AddParameter("@SubNo", data.GetValue<string>("subno"));

                dbHelper.AddParameter("@OpId", data.GetValue<int>("opid"));
                // BtypeID is always sent as an empty string.
                dbHelper.AddParameter("@BtypeID", "");
                dbHelper.AddParameter("@Days", data.GetValue<int>("days"));
                dbHelper.AddParameter("@MaxDays", data.GetValue<int>("maxdays"));
                dbHelper.AddParameter("@InRate", data.GetValue<int>("inrate"));
                dbHelper.AddParameter("@OutRate", data.GetValue<int>("outrate"));
                dbHelper.AddParameter("@Comment", data.GetValue<string>("comment"));

                // The procedure's return value is passed back to the page.
                return dbHelper.ExecuteReturnValueProcedure("BackSettingIUD");
            }
        }
        #endregion

        #region private func

        private IHashObject GetGoodsSetting(long subno)
        {
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                return db.SelectFirstRow(string.Format(" SELECT * FROM ChangeGoodsSetting WHERE SubNo={0}  ", subno));
            }
        }
        #endregion
    }
}
