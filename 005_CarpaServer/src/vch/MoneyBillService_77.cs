/*
 * Defines a money bill with a header (branch, handler, department), a grid of items, and a bank
 * account and amount. Its field lists go into the page context under "InfoHeadField",
 * "InfoGridField" and "InfoMenuField". LoadBillIndex reads the bill's account line back into the
 * bill using the same keys the menu binds (bctypeid2, bankatypeid, bankafullname, banktotal).
 * SaveBillDetail_Atype turns the cash, bank and ticket amounts into up to three rows through the
 * FZInsertBakDly procedure. NewBill mirrors the branch into bctypeid2 for IsJmOperator users, and
 * the save step prefers that key for the branch.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using SqlParameter = System.Data.SqlClient.SqlParameter;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;

namespace CarpaServer.vch
{
    public class MoneyBillService_77 : MoneyBillServiceBase
    {
        public MoneyBillService_77(Galbenia.Web.Ajax.PageService pgService, string strVchType)
            : base(pgService, strVchType) { }

        protected override void InitializeHead()
        {
            IHashObjectList InfoHeadField = new HashObjectList();
            IHashObject infoField = null;

            //0
            infoField = new HashObject();
            infoField["name"] = "BCtype";
            infoField["datafield"] = "bctypeid";
            infoField["displayfield"] = "bcfullname";
            infoField["label"] = "机　　构：";
            // The SELECTTYPE differs by user kind (16 for IsJmOperator, 23 otherwise), but both
            // variants clear Etype, Dtype and Bank when the branch changes.
            if (AppUtils.UserInfo.IsJmOperator)
                infoField["tag"] = "SELECTTYPE=16|CLEARCONTROL=Etype,Dtype,Bank";
            else
                infoField["tag"] = "SELECTTYPE=23|CLEARCONTROL=Etype,Dtype,Bank";
            // Only users who are not IsJmOperator get the extra " And selfhelp=0 " filter on the
            // branch list.
            if (!AppUtils.UserInfo.IsJmOperator)
                infoField["sqlforwhere"] = " And selfhelp=0 ";
            infoField["mustinput"] = "1";
            // The branch is read-only only for IsJmOperator users whose voucher type's configured
            // branch field is exactly "bctypeid". Convert.ToInt32 throws if _VchType is not
            // numeric text.
            infoField["isreadonly"] = AppUtils.UserInfo.IsJmOperator && VchServiceUtils_VchSet.GetJmBill_BranchDataFeild(Convert.ToInt32(_VchType)) == infoField["datafield"].ToString();
            InfoHeadField.Add(infoField);

            infoField = new HashObject();
            infoField["name"] = "Etype";
            infoField["datafield"] = "etypeid";
            infoField["displayfield"] = "efullname";
            infoField["label"] = "经手　人：";
            infoField["tag"] = "PARENTCONTROL=BCtype|ISMUSTPARENT=1";
            infoField["mustinput"] = "1";
            InfoHeadField.Add(infoField);

            //2
            infoField = new HashObject();
            infoField["name"] = "Dtype";
            infoField["datafield"] = "dtypeid";
            infoField["displayfield"] = "dfullname";
            infoField["label"] = "部　　门：";
            infoField["tag"] = "PARENTCONTROL=BCtype|ISMUSTPARENT=1";
            infoField["mustinput"] = "0";
            InfoHeadField.Add(infoField);
            
            _Service.Context["InfoHeadField"] = InfoHeadField;
        }

        /// <summary>
        /// The grid has four columns: item code, item name, amount and remark. Only the code and
        /// name are required.
        /// </summary>
        protected override void InitializeGrid()
        {
            IHashObjectList InfoGridField = new HashObjectList();
            IHashObject infoField = null;

            infoField = new HashObject();
            infoField["type"] = "0";
            infoField["datafield"] = "usercode";
            infoField["label"] = "收款项目编号";
            infoField["tag"] = "";
            infoField["visible"] = "1";
            infoField["readonly"] = "0";
            infoField["mustinput"] = "1";
            // Only the two item columns set a width; the amount and remark columns leave it unset.
            infoField["width"] = 100;

            InfoGridField.Add(infoField);

            infoField = new HashObject();
            infoField["type"] = "0";
            infoField["datafield"] = "fullname";
            infoField["label"] = "收款项目名称";
            infoField["tag"] = "";
            infoField["visible"] = "1";
            infoField["readonly"] = "0";
            infoField["mustinput"] = "1";
            infoField["width"] = 100;

            InfoGridField.Add(infoField);

            infoField = new HashObject();
            infoField["type"] = "2";
            infoField["datafield"] = "total";
            infoField["label"] = "收款金额";
            infoField["tag"] = "";
            infoField["visible"] = "1";
            infoField["readonly"] = "0";
            infoField["mustinput"] = "0";

            InfoGridField.Add(infoField);
            
            infoField = new HashObject();
            infoField["type"] = "1";
            infoField["datafield"] = "comment";
            infoField["label"] = "备注";
            infoField["tag"] = "";
            infoField["visible"] = "1";
            infoField["readonly"] = "0";
            infoField["mustinput"] = "0";

            InfoGridField.Add(infoField);

            _Service.Context["InfoGridField"] = InfoGridField;
        }

        protected override void InitializeMenu()
        {
            IHashObjectList InfoMenuField = new HashObjectList();
            IHashObject infoField = null;
            infoField = new HashObject();
            // "bankatypeid" and "bankafullname" match the column aliases selected in
            // LoadBillIndex, and SaveBillDetail_Atype reads "bankatypeid" together with
            // "banktotal".
            infoField["name"] = "Bank";
            infoField["datafield"] = "bankatypeid";
            infoField["displayfield"] = "bankafullname";
            infoField["label"] = "付款账户：";
            // For IsJmOperator users the account list depends on BCtype; for others it also
            // depends on BCtype, the branch defined in this page's header.
            if(AppUtils.UserInfo.IsJmOperator)
                infoField["tag"] = "SELECTTYPE=3|PARENTCONTROL=BCtype|ISMUSTPARENT=1";
            else
                infoField["tag"] = "SELECTTYPE=3|PARENTCONTROL=BCtype|ISMUSTPARENT=1";
            InfoMenuField.Add(infoField);

            infoField = new HashObject();
            infoField["name"] = "BankTotal";
            infoField["datafield"] = "banktotal";
            infoField["displayfield"] = "";
            infoField["label"] = "付款金额：";
            // A minimum of 0 fits LoadBillIndex, which loads banktotal through abs(), so a
            // reloaded amount is never negative.
            infoField["minvalue"] = 0;
            InfoMenuField.Add(infoField);

            _Service.Context["InfoMenuField"] = InfoMenuField;
        }

        /// <summary>
        /// Returns the base result unchanged when it is negative. It returns -1 if the account
        /// query fails and 0 otherwise, including when no account row exists.
        /// </summary>
        public override int LoadBillIndex(int VchCode, IHashObject Bill)
        {
            int res = base.LoadBillIndex(VchCode, Bill);
            if (res < 0) return res;

            // Bills whose "draft" value is "2" are read from dlya; all others come from bakdly.
            string strTableName = Bill["draft"].ToString() == "2" ? "dlya" : "bakdly";
            string strSql = "";
            // The aliases are chosen so the lower-cased column names land directly on the bill
            // keys the menu and header bind to.
            strSql += "select b.branchid as bctypeid2,(select fullname from branch where branchid=b.branchid) bcfullname2, abs(b.total) as banktotal, ";
            strSql += "a.typeid as bankatypeid,a.fullname as bankafullname ";
            // Because this is a left join on both type id and branch, a line whose account is
            // missing in that branch still loads, with null bankatypeid and bankafullname.
            strSql += "from " + strTableName + " b left join atype a on a.typeid=b.atypeid  and a.BranchID = b.BranchID ";
            // usedtype=2 matches the value SaveBillDetail_Atype writes, so only the account lines
            // saved by that method are found.
            strSql += "where vchcode= " + VchCode.ToString() + " and usedtype=2 ";
            strSql += "Order by dlyorder";

            DataTable dt;
            try
            {
                dt = _dbHelper.ExecuteSQL(strSql);
            }
            catch
            {
                return -1;
            }

            // With no rows, the bill keeps whatever values base.LoadBillIndex set.
            if (dt.Rows.Count == 0)
                return 0;
            
            // Only the first row by dlyorder is copied; any further account lines are ignored.
            foreach (DataColumn DtCol in dt.Columns)
            {
                Bill[DtCol.ColumnName.ToLower()] = dt.Rows[0][DtCol];
            }
            return 0;
        }

        /// <summary>
        /// Builds one entry per non-zero amount. For example, cash 50, bank 0 and ticket 20 produce
        /// two entries, cash then ticket, each saved as its own row with usedtype 2.
        /// </summary>
        public override void SaveBillDetail_Atype(IHashObject Bill)
        {
            IHashObjectList objList = new HashObjectList();
            IHashObject obj = null;
            if (Bill.GetValue<decimal>("cash", 0) != 0)
            {
                obj = new HashObject();
                obj.Add("typeid", VchServiceUtils_BillAtypeId.DF_Cash);
                obj.Add("total", Bill.GetValue<decimal>("cash"));
                obj.Add("msg", "现金");
                objList.Add(obj);
            }

            // The bank entry needs both a non-empty account id and a non-zero amount; an amount
            // without an account is dropped.
            if (Bill.GetValue<string>("bankatypeid", "") != "" 
                && Bill.GetValue<decimal>("banktotal", 0) != 0)
            {
                obj = new HashObject();
                obj.Add("typeid", Bill.GetValue<string>("bankatypeid"));
                obj.Add("total", Bill.GetValue<decimal>("banktotal"));
                obj.Add("msg", "账户");
                objList.Add(obj);
            }
            
            if (Bill.GetValue<decimal>("ticket", 0) != 0)
            {
                obj = new HashObject();
                obj.Add("typeid", VchServiceUtils_BillAtypeId.DF_Ticket);
                obj.Add("total", Bill.GetValue<decimal>("ticket"));
                obj.Add("msg", "代金券");
                objList.Add(obj);
            }
            
            // The full parameter set is added again for each entry. Only atypeid and total differ
            // between the rows of one bill.
            foreach (HashObject item in objList)
            {
                try
                {
                    _dbHelper.AddParameter("vchcode", Bill.GetValue<int>("vchcode"));
                    _dbHelper.AddParameter("atypeid", item.GetValue<string>("typeid"));
                    // The branch is taken from bctypeid2; bctypeid is used only when bctypeid2 is
                    // missing or empty.
                    _dbHelper.AddParameter("branchid", string.IsNullOrEmpty(Bill.GetValue<string>("bctypeid2")) ? Bill.GetValue<string>("bctypeid") : Bill.GetValue<string>("bctypeid2"));
                    // Empty or missing btypeid and etypeid are passed as "" rather than null.
                    _dbHelper.AddParameter("btypeid", string.IsNullOrEmpty(Bill.GetValue<string>("btypeid")) ? "" : Bill.GetValue<string>("btypeid"));
                    _dbHelper.AddParameter("etypeid", string.IsNullOrEmpty(Bill.GetValue<string>("etypeid")) ? "" : Bill.GetValue<string>("etypeid"));
                    _dbHelper.AddParameter("ktypeid", "");
                    _dbHelper.AddParameter("ktypeid2", "");
                    _dbHelper.AddParameter("ptypeid", "");
                    _dbHelper.AddParameter("qty", 0);
                    _dbHelper.AddParameter("discount", 0);
                    _dbHelper.AddParameter("discountprice", 0);
                    _dbHelper.AddParameter("costtotal", 0);
                    _dbHelper.AddParameter("costprice", 0);
                    _dbHelper.AddParameter("blockno", "");
                    _dbHelper.AddParameter("goodsno", "");
                    _dbHelper.AddParameter("price", 0);
                    _dbHelper.AddParameter("total", item.GetValue<decimal>("total"));
                    _dbHelper.AddParameter("prodate", "");
                    _dbHelper.AddParameter("taxprice", 0);
                    _dbHelper.AddParameter("taxtotal", 0);
                    _dbHelper.AddParameter("comment", "");
                    // The bill's own date is used only when the key exists and passes CheckIsDate;
                    // otherwise today's date is written.
                    _dbHelper.AddParameter("date", Bill.ContainsKey("date") && VchServiceUtils_BillCheck.CheckIsDate(Bill["date"]) ? AppUtils.DateToStr(Bill.GetValue<DateTime>("date")) : AppUtils.DateToStr(DateTime.Today));
                    _dbHelper.AddParameter("usedtype", 2);
                    _dbHelper.AddParameter("period", 1);
                    _dbHelper.AddParameter("tax_total", 0);
                    _dbHelper.AddParameter("tax", 0);
                    _dbHelper.AddParameter("discounttotal", 0);
                    _dbHelper.AddParameter("ncostmode", 0);
                    _dbHelper.AddParameter("vchtype", Bill.GetValue<string>("vchtype"));
                    _dbHelper.AddParameter("unit", 0);
                    _dbHelper.AddParameter("nordercode", 0);
                    _dbHelper.AddParameter("norderdlycode", 0);
                    _dbHelper.AddParameter("deptid", Bill.GetValue<string>("dtypeid"));
                    _dbHelper.AddParameter("colorid", 0);
                    _dbHelper.AddParameter("vipdiscount", 0);
                    _dbHelper.AddParameter("convert", 0);
                    _dbHelper.AddParameter("roworder", 0);
                    _dbHelper.AddParameter("bargaintotal", 0);
                    _dbHelper.AddParameter("ifsupply", 0);
                    _dbHelper.AddParameter("marketdiscount", 0);
                    _dbHelper.AddParameter("marketdiscount1", 0);
                    _dbHelper.AddParameter("salemoney", 0);
                    _dbHelper.ExecuteReturnValueProcedure("FZInsertBakDly");
                }
                catch (Exception e)
                {
                    // The entry's "msg" text is inserted into the error message, so the report
                    // names which row (cash, account or voucher) failed.
                    VchServiceUtils.CheckSystemExceptionError(true, e, "单据{0}保存错误！", item["msg"].ToString());
                }
            }
        }
        
        public override IHashObject NewBill()
        {
            if (AppUtils.UserInfo.IsJmOperator)
            {
                IHashObject obj = base.NewBill();
                // Copying bctypeid into bctypeid2 gives the save step, which prefers bctypeid2,
                // the user's own branch. Missing values become "" rather than null.
                obj["bctypeid2"] = obj.GetValue<string>("bctypeid", "");
                obj["bcfullname2"] = obj.GetValue<string>("bcfullname", "");
                return obj;
            }
            else
                return base.NewBill();
        }
    }
}
