/*
 * Serves the page for auditing and red-reversing a bill. Initialize reads the bill's unit name
 * from BillIndex joined to Stype. For the WX_ bill types listed, it also reads the contact, fault
 * and repair-person fields, then sets flags that say which of these the page shows. The web
 * methods each stand alone. RedWord delegates to PassVchRedWord, GetCheckeValue reads a bill's
 * checker, and UpdateBillIndexAtidAndCreate sets a bill's ATID, calls Gp_AutoCreate_Voucher and
 * turns its return code into a message.
 */
using System.Data;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using CarpaServer.Common;

namespace CarpaServer.Vch
{
    [NeedLogin]
    public class BillIndexAuditRedWordService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();

            //获取连接人、联系电话等信息
            string linkman = string.Empty, linktel = string.Empty,
                   linkaddr = string.Empty, errDes = string.Empty, wxman = string.Empty;
            BillType tmpBillType = (BillType) PageParams["billtype"];
           
            //是否显示往来单位辅助核算类型
            Context["ifstype"] = SysData.IfSType;

            string strSfullname = string.Empty;//增加往来单位名称  2006-11-13
            //增加往来单位名称 2006-11-13
            if (VchUtils.CheckExists(tmpBillType,
                    BillType.WX_JIEJIAN_VCHTYPE, BillType.WX_SELF_VCHTYPE,
                    BillType.WX_GETBACK_VCHTYPE, BillType.WX_REPLACE_VCHTYPE,
                    BillType.WX_CALL_VCHTYPE, BillType.WX_GOTO_VCHTYPE))
            {
                using (DbHelper dbHelper = AppUtils.CreateDbHelper())
                {
                    // billnumberid must be a boxed int, because this unboxing cast throws for any
                    // other type.
                    dbHelper.AddParameter("@billnumberid", (int)PageParams["billnumberid"]);
                    string getLinkManSql = "SELECT TOP 1 b.fullname as sfullname," +
                        "a.linkMan,a.linkTel,a.linkAddr,a.errDes,a.wxManID " +
                        "FROM BillIndex a INNER JOIN Stype b ON a.STypeID=b.TypeID WHERE a.BillNumberID=@billnumberid";
                    // The inner join means a bill whose STypeID has no Stype row gives no row
                    // here.
                    IHashObject objLink = dbHelper.SelectFirstRow(getLinkManSql);

                    linkman = (string)objLink["linkman"];
                    linktel = (string)objLink["linktel"];
                    linkaddr = (string)objLink["linkaddr"];
                    errDes = (string)objLink["errdes"];
                    strSfullname = (string)objLink["sfullname"];
                    // wxManID is turned into a name by AppUtils.GetBaseFullName over the Employee
                    // table.
                    wxman = AppUtils.GetBaseFullName("Employee", (string)objLink["wxmanid"]);
                }
            }
            else
            {
                using(DbHelper dbHelper=AppUtils.CreateDbHelper())
                {
                    dbHelper.AddParameter("@billnumberid",(int)PageParams["billnumberid"]);
                    string getLinkManSql = "SELECT TOP 1 b.fullname as sfullname FROM BillIndex a inner join stype b on a.stypeid=b.typeid WHERE a.BillNumberID=@billnumberid";
                    IHashObject objLink=dbHelper.SelectFirstRow(getLinkManSql);
                    // Outside the WX_ types only the unit name is read, and the contact fields
                    // keep their empty values.
                    strSfullname = (string)objLink["sfullname"];
                }
            }

            Context["sfullname"] = strSfullname;//增加往来单位名称 2006-11-13

            //是否显示联系人
            Context["disp_linkinfo"] = VchUtils.CheckExists(tmpBillType,
                BillType.WX_JIEJIAN_VCHTYPE, BillType.WX_GETBACK_VCHTYPE,
                BillType.WX_REPLACE_VCHTYPE, BillType.WX_CALL_VCHTYPE,
                BillType.WX_GOTO_VCHTYPE);

            Context["linkman"] = linkman;
            Context["linktel"] = linktel;
            Context["linkaddr"] = linkaddr;

            //显示部门
            Context["disp_department"] = VchUtils.CheckExists(tmpBillType,
                BillType.WX_JIEJIAN_VCHTYPE, BillType.WX_SELF_VCHTYPE, BillType.WX_GETBACK_VCHTYPE,
                BillType.WX_REPLACE_VCHTYPE, BillType.WX_SEND_VCHTYPE, BillType.WX_SENDBACK_VCHTYPE,
                BillType.WX_CALL_VCHTYPE, BillType.WX_GOTO_VCHTYPE, BillType.WX_IN_VCHTYPE,
                BillType.WX_OUT_VCHTYPE, BillType.WX_MOVE_VCHTYPE);
            //故障描述
            Context["disp_errdes"] = VchUtils.CheckExists(tmpBillType, BillType.WX_SELF_VCHTYPE, BillType.WX_GOTO_VCHTYPE);

            //维修人
            Context["wxman"] = wxman;
            // errDes is loaded for six WX_ types, but disp_errdes flags it for display only for
            // WX_SELF_VCHTYPE and WX_GOTO_VCHTYPE.
            Context["errdes"] = errDes;
        }

        //单据红冲
        [WebMethod]
        public IHashObject RedWord(HashObject paramObject)
        {
            // Type 0 is set before delegating and overrides any value the client sent.
            paramObject["type"] = 0;//红单标识类型
            PassVchRedWord passWord = new PassVchRedWord();
            return passWord.RedWordBill(paramObject);
        }

        //获取单据的审核人的EmployeeID
        [NeedSyncProxy]
        [WebMethod]
        public string GetCheckeValue(string nBillId)
        {
            string sChecke = string.Empty;
            using (DbHelper dbHeler = AppUtils.CreateDbHelper())
            {
                dbHeler.AddParameter("@nBillId",nBillId);
                // nBillId is passed as a parameter and compared with BillNumberId.
                DataRow dr = dbHeler.ExecuteFirstRowSQL("SELECT checke FROM BillIndex WHERE BillNumberId = @nBillId");
                // Returns an empty string when no bill has that id.
                if (dr != null)
                {
                    sChecke = dr["checke"].ToString();
                }
            }
            return sChecke;
        }

        /// <summary>
        /// 重新生成凭证
        /// </summary>
        [WebMethod]
        public string UpdateBillIndexAtidAndCreate(string billcode, int atid,string etypeid)
        {
            // Bills are matched by code only when RedWord = 2.
            string strSql = "SELECT BillNumberId FROM dbo.BillIndex WHERE BillCode = @billcode AND RedWord = 2";

            string msg = string.Empty;
            using (DbHelper dbHelper = AppUtils.CreateDbHelper()) {
                int billid;
                // A separate helper does the lookup and is disposed first, so its @billcode
                // parameter never reaches the commands run on dbHelper.
                using (DbHelper queryHelper = AppUtils.CreateDbHelper()) {
                    queryHelper.AddParameter("@billcode", billcode ?? string.Empty);
                    billid = queryHelper.ExecuteIntSQL(strSql);
                }
                // An atid of -1 is written to ATID as 0, but the procedure below still receives -1
                // as @AtId.
                string updatesql = string.Format("UPDATE dbo.BillIndex SET ATID = {0} WHERE BillNumberId = {1}", atid == -1 ? 0 : atid, billid);
                // The update runs before any parameter is added to dbHelper, and the four
                // procedure parameters are added after it.
                dbHelper.ExecuteNonQuerySQL(updatesql);
                dbHelper.AddParameter("@BillNumberId", billid);
                dbHelper.AddParameter("@szCheckMan", etypeid);
                dbHelper.AddParameter("@AtId", atid);
                dbHelper.AddOutputParameter("@szPID", string.Empty);
                IHashObject outputParams;
                // On success the message is the procedure's @szPID output. Otherwise it is mapped
                // from the return code, and a code not listed leaves the message empty.
                int returnValue = dbHelper.ExecuteOutputParameterProcedureAndReturnValue("Gp_AutoCreate_Voucher", out outputParams);
                if (returnValue != (int)DBApiReturnValue.Success)
                {
                    switch (returnValue)
                    {
                        case (int)DBApiReturnValue.AutoCreateVoucherError:
                            msg = "不存在默认模板，生成凭证失败！";
                            break;
                        case (int)DBApiReturnValue.VoucherSaveError:
                            msg = "凭证写入出错，生成凭证失败！";
                            break;
                        case (int)DBApiReturnValue.AutoFindKindError:
                            msg = "单据往来科目获取失败，凭证生成失败!";
                            break;
                        case (int)DBApiReturnValue.AutoTypeMisMatchBillTypeError:
                            msg = "模板中有会计科目外币核算与单据币种不符，生成凭证失败!";
                            break;
                        case (int)DBApiReturnValue.AmtAllZero:
                            msg = "模板对应单据金额全部为0，无法生成凭证！\n如单据金额字段不是全部为0，请检查模板后重新生成！\n模板中存在项目的请同时检查项目管理是否配置项目对应科目。";
                            break;
                        case (int)DBApiReturnValue.AssTypeNotFound:
                            msg = "辅助核算获取失败，生成凭证失败！";
                            break;
                        case (int)DBApiReturnValue.SaveVouNotAllowed:
                            msg = "凭证不符合保存规则，生成凭证失败，请检查模板！";
                            break;
                        case (int)DBApiReturnValue.NoSpecCateVchKindFound:
                            msg = "凭证字不存在，生成凭证失败！";
                            break;
                        case (int)DBApiReturnValue.VouLineWithNoDiget:
                            msg = "每行凭证分录必有摘要，模板不符，生成凭证失败！";
                            break;
                        case (int)DBApiReturnValue.NoSpecVouTypeFound:
                            msg = "模板不存在，生成凭证失败！";
                            break;
                        case (int)DBApiReturnValue.VouCashNotFound:
                            msg = "生成凭证要求录入现金流量，自动生成失败！";
                            break;
                        case (int)DBApiReturnValue.RelSubjectsCannotFound:
                            msg = "生成凭证科目不全，请检查项目设置！";
                            break;
                        case (int)DBApiReturnValue.LimitAddVou:
                            msg = "您使用的是试用版，凭证数量不能大于200";
                            break;
                    }
                }
                else
                {
                    msg = outputParams.GetValue<string>("@szPID");
                }
            }

            
            return msg;
        }
    }


}
