/*
 * Serves the voucher template edit page. Initialize loads or creates the template through
 * BillAuditingTemplateEdit and puts it into Context. It adds the voucher group list and the
 * subject-source options allowed for the bill type. save validates every row's amount source with
 * CheckExpress and checks atypefrom 1 subjects with CheckAssist. In one transaction it then writes
 * the header and rebuilds all detail rows and their assist items. The other web methods answer
 * page lookups: whether a subject has assist check items, and the counterpart subject with its
 * assist items when exactly one match comes back.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using CarpaServer.QP;
using CarpaServer.AC;

namespace CarpaServer.Account
{

    #region BillServices

    [NeedLogin]
    public class BillAuditingTemplateEditService : CarpaServer.QP.GridModelService
    {
        public override void Initialize()
        {
            // base.Initialize in GridModelService already builds a bill from the "keyword" page
            // parameter and sets Context["bill"]; the code below replaces that entry.
            base.Initialize();

            IHashObject addBill;
 
            // This DbHelper is wrapped in a using block, like the others in this class.
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                IGridModelHelper helper = CreateBillHelper(dbHelper);
                // With atid present, the template is loaded by the "atid:stypeid" key that
                // LoadBill splits; otherwise a new template with the default voucher group is
                // built.
                if (PageParams.ContainsKey("atid"))
                {
                    //需要确保获取的为单据对应的凭证模板
                    var atId = PageParams.GetValue<string>("atid") + ":" + PageParams.GetValue<string>("stypeid");
                    addBill = helper.LoadBill(atId);//QueryCode
                }
                else
                {
                    addBill = helper.NewBill();
                }
            }
            // Both new and loaded bills carry the page's stypeid, which save later reads back as
            // data["stypeid"].
            addBill["stypeid"] = PageParams["stypeid"];
            Context["bill"] = addBill;
            Context["vgidDataSource"] = AcUtils.VoucherGroupData();
            // The billtype page parameter decides which subject-source options the page offers.
            Context["sourcelist"] = AccountSource(PageParams.GetValue<string>("billtype"));

        }

        /// <summary>
        /// 会计方式
        /// </summary>
        /// <param name="billtype"></param>
        /// <returns></returns>
        private string AccountSource(string billtype)
        {
            // Builds a comma-separated "code=label" string. Option 1 comes first, and options 2 to
            // 5 and 8 are appended when AppUtils.CheckExists reports billtype in the matching
            // list. E.g. billtype 84 yields options 1, 2, 3 and 5.
            StringBuilder str = new StringBuilder();
            str.Append("1=手工选择");
            if (AppUtils.CheckExists(billtype, "305,11,45,160,141,34,6,161,145,150,148,149,151,84,85,181,167,168,170,172,36,4,66,189,190,158,77,93"))
                str.Append(",2=单据上收付款项目对应科目");           
            if (AppUtils.CheckExists(billtype, "11,45,160,141,34,6,161,145,167,168,170,172,116,115,128,129,4,189,66,190,148,150,149,151,181,85,84,93,36"))
                str.Append(",3=单据上往来科目");
            if (AppUtils.CheckExists(billtype, "36,158,77,93,5,10,205"))
                str.Append(",4=单据上项目对应科目");
            if (AppUtils.CheckExists(billtype, "84,78,85"))//采购固定资产采购
            {
                str.Append(",5=单据上项目对应固定资产科目");
            }
            if (AppUtils.CheckExists(billtype, "159"))//其它转帐
            {
                // Billtype 159 clears everything built so far, including option 1, and keeps only
                // options 6 and 7; moving this check would change that result.
                str.Remove(0, str.Length);
                str.Append("6=单据上借方项目对应科目");
                str.Append(",7=单据上贷方项目对应科目");
            }
            //非定制资产单据类型，另存为定制资产单据之后，科目来源仍为单据对应固定资产科目的问题
            if (AppUtils.CheckExists(billtype, "201,202"))
            {
                str.Append(",8=单据上业务类型对应科目");
            }

            return str.ToString();
        }

        protected override IGridModelHelper CreateBillHelper(DbHelper dbHelper)
        {
            // The passed DbHelper is stored in the helper's base class, while LoadBill and its
            // helpers open their own connections.
            BillAuditingTemplateEdit helper = new BillAuditingTemplateEdit(dbHelper);
            return helper;
        }

        /// <summary>
        /// Selects every voucher group row, aliasing vgid as [group], alongside fullname and
        /// isdefault.
        /// </summary>
        private IHashObjectList GetVoucherGroupDataSource()
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                string sql = "SELECT vgid as [group],fullname,isdefault FROM AC_VOUCHER_GROUP";
                return dbHelper.Select(sql);
            }

        }

        [WebMethod]
        public int save(IHashObject data)
        {
            // i receives the header id returned by Gp_InsertAuditing_Template and is then used as
            // @atid for every detail and assist row.
            int i = 0;
            // CheckExpress uses its own connection and runs before the transaction opens, so every
            // row's amount source is checked before anything is written.
            CheckExpress(data);
            IList details = (IList)data["detail"];

            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.BeginTransaction();
                // oldatid is 0 when data has no atid, as for a new template; otherwise it is the
                // id being edited.
                dbHelper.AddParameter("@oldatid", data.GetValue<int>("atid", 0));
                dbHelper.AddParameter("@usercode", data["ausercode"]);
                dbHelper.AddParameter("@fullname", data["afullname"]);
                dbHelper.AddParameter("@billtype", data["billtype"]);
                dbHelper.AddParameter("@group", data["vgid"]);
                dbHelper.AddParameter("@default", data.GetValue<int>("default", 0));
                dbHelper.AddParameter("@etypeid", UserInfo.UserID);
                dbHelper.AddParameter("@stypeid", data["stypeid"]);

                // Negative returns are failure codes: -1 and -2 mean the save failed, -3 asks for
                // this template to be marked default, -4 reports that no default template exists.
                // Each branch rolls back before calling CheckError.
                i = dbHelper.ExecuteReturnValueProcedure("Gp_InsertAuditing_Template");
                if (i == -1 || i == -2)
                {
                    dbHelper.RollbackTransaction();
                    AppUtils.CheckError(i == -1 || i == -2, "保存信息失败！");
                }
                if (i == -3)
                {
                    dbHelper.RollbackTransaction();
                    AppUtils.CheckError(true, "为保证至少有一个默认模板，请将此模板选择为默认");
                }
                if (i == -4)
                {
                    dbHelper.RollbackTransaction();
                    AppUtils.CheckError(true, "不存在默认模板，请确保至少有一个默认模板！");
                }



                // The deletes key on the posted atid (0 for a new template), while the inserts
                // below use i. Together they replace all stored details and assist items with the
                // posted list.
                string sqlStr = string.Format("DELETE FROM dbo.Ac_Auditing_Template_Detail WHERE AtId = {0}", data.GetValue<int>("atid", 0));
                dbHelper.ExecuteNonQuerySQL(sqlStr);
                //重新写入模板组辅助核算明细表
                string delAssitemSql = string.Format("DELETE FROM dbo.Ac_Auditing_Template_Detail_Assist_CheckItems WHERE Atid = {0}", data.GetValue<int>("atid", 0));
                dbHelper.ExecuteNonQuerySQL(delAssitemSql);
                for (int j = 0; j < details.Count; j++)
                {
                    IHashObject detail = (IHashObject)details[j];
                    // For atypefrom 1 rows, flag is true only when the subject has assist check
                    // items under this stypeid and the row carries no assist data (key absent or
                    // null). E.g. a subject with items but null assitemdata gives true; a subject
                    // without items gives false.
                    if (detail.GetValue<int>("atypefrom") == 1)
                    {
                        bool flag = CheckAssist(detail.GetValue<string>("typeid", ""), data["stypeid"].ToString());
                        flag = flag && (detail.ContainsKey("assitemdata") ? detail["assitemdata"] == null : true);
                        //提示中科目名为手动选择的科目全名
                        AppUtils.CheckError(flag, "科目：{0}\n未选择辅助核算！", detail.GetValue<string>("fullname", ""));
                    }
                    // @atid is bound to i, the id just returned for the header, not the posted
                    // atid.
                    dbHelper.AddParameter("@atid", i);
                    dbHelper.AddParameter("@summary", detail.GetValue<string>("summary", ""));
                    dbHelper.AddParameter("@atypefrom", detail["atypefrom"]);
                    dbHelper.AddParameter("@atypeid", detail.GetValue<string>("typeid", ""));
                    dbHelper.AddParameter("@dc", detail["dc"]);
                    dbHelper.AddParameter("@totalfrom", detail["totalfrom"]);
                    // express is stored lower-cased.
                    dbHelper.AddParameter("@express", detail["express"].ToString().ToLower());
                    dbHelper.AddParameter("@billtype", data["billtype"]);
                    // The return value serves as the detail id (AtdId) for this row's assist
                    // items; -1 means the detail insert failed.
                    int j2 = dbHelper.ExecuteReturnValueProcedure("Gp_InsertAuditing_Template_Detail");
                    if (j2 == -1)
                    {
                        dbHelper.RollbackTransaction();
                        AppUtils.CheckError(j2 == -1, "保存明细信息失败！");
                    }
                    //重新写入模板组辅助核算明细表
                    if (detail.ContainsKey("assitemdata"))
                    {
                        // Assist items are written only when assitemdata is present and non-null.
                        // It is cast to object[], so each element must be an IHashObject carrying
                        // ascids and nids.
                        if (detail["assitemdata"] != null)
                        {
                            object[] asses = (object[])detail["assitemdata"];
                            for (int k = 0; k < asses.Length; k++)
                            {
                                // Each item row binds the detail id j2, the header id i, and the
                                // item's ascids and nids converted to strings.
                                StringBuilder insertSql = new StringBuilder();
                                IHashObject obj = (IHashObject)asses[k];
                                insertSql.Append("INSERT INTO Ac_Auditing_Template_Detail_Assist_CheckItems(AtdId,Atid,ASCIDS,ASCIDSDETAILID)");
                                insertSql.Append("VALUES(@atdid,@atid,@ascids,@nids)");
                                dbHelper.AddParameter("@atdid", j2);
                                dbHelper.AddParameter("@atid", i);
                                dbHelper.AddParameter("@ascids", Convert.ToString(obj["ascids"]));
                                dbHelper.AddParameter("@nids", Convert.ToString(obj["nids"]));
                                dbHelper.ExecuteNonQuerySQL(insertSql.ToString());
                            }

                        }
                    }


                }
                dbHelper.CommitTransaction();
            }
            // Returns i, the header id from Gp_InsertAuditing_Template.
            return i;
        }
        /// <summary>
        /// check保存的数据的合法性
        /// </summary>
        /// <param name="data"></param>
        private void CheckExpress(IHashObject data)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // i is the 1-based row number shown in the message; e.g. the third detail reports
                // row 3.
                int i = 1;
                IHashObject detail;
                string sql;
                // The same "detail" value that save casts to IList is read here as object[], and
                // each item is taken as an IHashObject.
                foreach (var item in data.GetValue<object[]>("detail"))
                {
                    detail = item as IHashObject;
                    // A row's totalfrom must match a FullName in Ac_BillMoney_List for the bill's
                    // type. The query yields 1 on a match, and an ExecuteIntSQL result of 0 is the
                    // failure condition passed to CheckError.
                    dbHelper.AddParameter("@totalfrom", detail.GetValue<string>("totalfrom"));
                    sql = string.Format(@"SELECT TOP 1 1 FROM dbo.Ac_BillMoney_List WHERE BillType = {0} AND FullName = @totalfrom", data.GetValue<int>("billtype"));
                    AppUtils.CheckError(dbHelper.ExecuteIntSQL(sql) == 0, "行号【{0}】的模板明细金额来源无效，请重新选择！", i);
                    i++;
                }
            }
        }

        /// <summary>
        /// 模板明细中如果选择为手动选择，需要确保手动选择的科目必须有辅助核算
        /// </summary>
        /// <param name="atypeid"></param>
        /// <param name="stypeid"></param>
        /// <returns></returns>
        [WebMethod]
        public bool CheckAssist(string atypeid, string stypeid)
        {
            // Returns true when at least one assist check item is linked to subject atypeid under
            // stypeid; null arguments are bound as empty strings.
            StringBuilder sbSql = new StringBuilder();
            sbSql.Append(@"SELECT	a.AscIds,a.FullName FROM	Ac_Assist_CheckItems a ");
            sbSql.Append(@"INNER JOIN Ac_Account_Assist_CheckItems b ON a.AscIds = b.Ascids ");
            sbSql.Append(@"WHERE b.STypeId = @stypeid AND b.ATypeId = @atypeid");
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@stypeid", stypeid ?? "");
                dbHelper.AddParameter("@atypeid", atypeid ?? "");
                System.Data.DataTable dt = dbHelper.ExecuteSQL(sbSql.ToString());
                if (dt.Rows.Count != 0) return true;
                return false;
            }
        }

        #region 会计方式
        /// <summary>
        /// 查对方科目
        /// </summary>
        /// <returns></returns>
        [WebMethod, NeedSyncProxy]
        public IHashObject GetAccountIdentity(IHashObject data)
        {
            // identity starts as "*" and is cleared only when exactly one counterpart subject
            // matches; with zero or several matches, only "*" is returned.
            IHashObject hash = new HashObject();
            hash["identity"] = "*";
            using (var dbHelper = AppUtils.CreateDbHelper())
            {
                var list = VoucherBillUtils.GetAccountIdentity(dbHelper, data);
                // A null result from VoucherBillUtils is treated as an empty list, so the count
                // check below does not fail on null.
                if (list == null)
                {
                    list = new HashObjectList();
                }
                var asslist = list;
                if (asslist.Count == 1)
                {
                    hash["identity"] = "";
                    // The single match's fields are copied onto hash. Its typeid, together with
                    // the request's stypeid, then keys the assist item lookup.
                    asslist[0].CopyTo(hash);
                    var para2 = new HashObject();
                    para2["stypeid"] = data.GetValue<string>("stypeid");
                    para2["typeid"] = hash.GetValue<string>("typeid");
                    hash["asslist"] = VoucherBillUtils.GetAssistItems(dbHelper, para2);
                    return hash;
                }
                return hash;
            }
        }

        #endregion
    }
    #endregion



}
