/*
 * Sets up and handles a payment voucher: the form's header fields, detail grid columns and
 * payment-account menu are built as lists of hash objects and stored in the page service context
 * under InfoHeadField, InfoGridField and InfoMenuField. A new bill starts with a fixed default
 * account. Loading a bill reads the account and amount back from the detail table. Saving writes
 * that account onto the voucher index row. Before saving, the menu list is rebuilt, and the chosen
 * account is checked against the bill's branch and the operator's permission range.
 */
using Galbenia.Web.Script;
using System;
using System.Data;
using System.Linq;
using System.Web;

namespace CarpaServer.vch
{
    /// <summary>
    /// 付款单
    /// </summary>
    public class MoneyBillService_35 : MoneyBillServiceBase
    {
        public MoneyBillService_35(Galbenia.Web.Ajax.PageService pgService, string strVchType)
            : base(pgService, strVchType)
        {
        }

        protected override void InitializeHead()
        {
            IHashObjectList headlist = new HashObjectList();
            //机构
            IHashObject head = new HashObject();
            head["name"] = "BCtype";
            head["datafield"] = "bctypeid";
            head["displayfield"] = "bcfullname";
            head["label"] = "机　　构：";
            // The select type depends on the operator kind. Etype, Dtype and Btype are listed
            // under CLEARCONTROL, so the fields that depend on the branch are tied to this
            // control.
            head["tag"] = "SELECTTYPE=" + (AppUtils.UserInfo.IsJmOperator ? "16" : "31") + "|CLEARCONTROL=Etype,Dtype,Btype";
            if (!AppUtils.UserInfo.IsJmOperator)
                head["sqlforwhere"] = " And selfhelp=0 ";   //公益机构不可选

            head["mustinput"] = "1";
            // This is read-only only for a Jm operator, and only when the branch field configured
            // for this voucher type is bctypeid, this control's datafield.
            head["isreadonly"] = AppUtils.UserInfo.IsJmOperator && VchServiceUtils_VchSet.GetJmBill_BranchDataFeild(Convert.ToInt32(this._VchType)) == head["datafield"].ToString();
            headlist.Add(head);

            //经手人
            head = new HashObject();
            head["name"] = "Etype";
            head["datafield"] = "etypeid";
            head["displayfield"] = "efullname";
            head["label"] = "经手　人：";
            // The handler is marked as needing the BCtype parent, so it depends on the branch
            // chosen above.
            head["tag"] = "PARENTCONTROL=BCtype|ISMUSTPARENT=1";
            head["mustinput"] = "1";
            headlist.Add(head);

            //部门
            head = new HashObject();
            head["name"] = "Dtype";
            head["datafield"] = "dtypeid";
            head["displayfield"] = "dfullname";
            head["label"] = "部　　门：";
            head["tag"] = "PARENTCONTROL=BCtype|ISMUSTPARENT=1";
            head["mustinput"] = "0";
            headlist.Add(head);


            // The context key is how the form side finds this list; the grid and menu methods
            // follow the same pattern.
            this._Service.Context["InfoHeadField"] = headlist;

        }

        /// <summary>
        /// 初始化选项设置
        /// </summary>
        protected override void InitializeGrid()
        {
            IHashObjectList gridlist = new HashObjectList();

            //费用项目编号
            IHashObject grid = new HashObject();
            // Type codes are 0 for text, 1 for remark and 2 for amount.
            grid["type"] = "0";//0文本；1备注；2金额
            grid["datafield"] = "usercode";
            grid["label"] = "费用项目编号";
            grid["tag"] = "";
            grid["visible"] = "1";
            grid["readonly"] = "0";
            grid["mustinput"] = "1";
            grid["width"] = 100;
            gridlist.Add(grid);

            //费用项目名称
            grid = new HashObject();
            grid["type"] = "0";//0文本；1备注；2金额
            grid["datafield"] = "fullname";
            grid["label"] = "费用项目名称";
            grid["tag"] = "";
            grid["visible"] = "1";
            grid["readonly"] = "0";
            grid["mustinput"] = "1";
            grid["width"] = 100;
            gridlist.Add(grid);

            //金额
            grid = new HashObject();
            grid["type"] = "2";
            grid["datafield"] = "total";
            grid["label"] = "金额";
            grid["tag"] = "";
            grid["visible"] = "1";
            grid["readonly"] = "0";
            grid["mustinput"] = "0";
            gridlist.Add(grid);

            //备注
            grid = new HashObject();
            grid["type"] = "1";
            grid["datafield"] = "comment";
            grid["label"] = "备注";
            grid["tag"] = "";
            grid["visible"] = "1";
            grid["readonly"] = "0";
            grid["mustinput"] = "0";
            gridlist.Add(grid);


            this._Service.Context["InfoGridField"] = gridlist;

        }


        /// <summary>
        /// 初始化选项设置
        /// </summary>
        protected override void InitializeMenu()
        {
            IHashObjectList menulist = new HashObjectList();
            //付款账户
            IHashObject menu = new HashObject();
            menu["name"] = "Bank";
            menu["datafield"] = "bankatypeid";
            menu["displayfield"] = "bankafullname";
            menu["label"] = "付款账户：";
            // The account choice is tied to BCtype as its parent, matching the branch check done
            // in CheckBackCash.
            menu["tag"] = "SELECTTYPE=1|PARENTCONTROL=BCtype|ISMUSTPARENT=1";

            menulist.Add(menu);
            menu = new HashObject();
            menu["name"] = "BankTotal";
            menu["datafield"] = "banktotal";
            menu["displayfield"] = "";
            menu["label"] = "付款金额：";
            // A minimum of 0 matches LoadBillIndex, which loads the amount as an absolute value.
            menu["minvalue"] = 0;

            menulist.Add(menu);

            this._Service.Context["InfoMenuField"] = menulist;
        }

        /// <summary>
        /// 新单
        /// </summary>
        /// <returns></returns>
        public override IHashObject NewBill()
        {
            IHashObject bill = base.NewBill();
            // The id and the display name are set as a pair so the shown name matches the stored
            // id. For a saved bill, LoadBillIndex replaces both.
            bill["bankatypeid"] = "000010000300001";
            bill["bankafullname"] = "基础现金";
            return bill;
        }

        /// <summary>
        /// 加载票据
        /// </summary>
        /// <param name="VchCode"></param>
        /// <param name="Bill"></param>
        /// <returns></returns>
        public override int LoadBillIndex(int VchCode, IHashObject Bill)
        {
            /*1.单据主表*/
            int ret = base.LoadBillIndex(VchCode, Bill);
            if (ret < 0)
                return ret;

            // A draft flag of "2" reads from dlya, and any other value reads from bakdly.
            string dlytable = Bill["draft"].ToString() == "2" ? "dlya" : "bakdly";
            string sqlstr = "";
            // abs() shows a stored -500 as 500, so the amount displays as positive whatever its
            // stored sign.
            sqlstr += "select abs(b.total) as banktotal, ";
            sqlstr += "a.typeid as bankatypeid,a.fullname as bankafullname ";
            sqlstr += "from " + dlytable + " b left join atype a on a.typeid=b.atypeid and a.BranchID = b.BranchID  ";
            // Only usedtype=2 detail rows of this voucher are read.
            sqlstr += "where vchcode= " + VchCode.ToString() + " and usedtype=2 ";
            sqlstr += "Order by dlyorder";
            DataTable dt;
            try
            {
                // Any query failure returns -1, the same negative signal as a failed base load.
                dt = _dbHelper.ExecuteSQL(sqlstr);

            }
            catch { return (-1); }

            // With no matching row, the bill keeps no bank fields and the call still returns 0.
            if (dt.Rows.Count == 0)
                return 0;
            foreach (DataColumn dc in dt.Columns)
            {
                // Only the first row is copied. Lower-cased column names become the keys
                // banktotal, bankatypeid and bankafullname, which match the menu datafields.
                Bill[dc.ColumnName.ToLower()] = dt.Rows[0][dc];
            }
            return 0;


        }



        /// <summary>
        /// 保存单据明细科目关系
        /// </summary>
        /// <param name="Bill"></param>
        public override void SaveBillDetail_Atype(IHashObject Bill)
        {
            base.SaveBillDetail_Atype(Bill);

            // The account is written only when both an account id and a nonzero amount are
            // present. For example, an account with banktotal 0 writes an empty AtypeId.
            string atypeid = (Bill.GetValue<string>("bankatypeid", "") != "" && Bill.GetValue<decimal>("banktotal", 0M) != 0M) ? Bill.GetValue<string>("bankatypeid") : "";

            // Placeholder {0} is the voucher code and {1} is the quote-escaped account id; the
            // statement updates the existing index row.
            string insertsql = @"Update DlyNdx Set AtypeId='{1}' Where VchCode={0}";
            insertsql = string.Format(insertsql, Bill.GetValue<int>("vchcode"), SqlText(atypeid));

            _dbHelper.ExecuteNonQuerySQL(insertsql);
        }

        /// <summary>
        /// 保存前检查单据
        /// </summary>
        public override void SaveCheckBillIndex(IHashObject Bill)
        {
            base.SaveCheckBillIndex(Bill);

            // The menu list is rebuilt here so the check reads a current InfoMenuField, whatever
            // was initialized earlier on this service.
            this.InitializeMenu();
            IHashObjectList menuList = (IHashObjectList)this._Service.Context["InfoMenuField"];
            if (menuList == null)
                return;

            //贷方科目
            foreach (IHashObject objMenu in menuList)
            {
                // Only the Bank entry is checked. BankTotal and any other entries fall through
                // with no action.
                switch (objMenu["name"].ToString())
                {
                    case "Bank"://现金
                        CheckBackCash(Bill, objMenu);
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// 现金检查
        /// </summary>
        /// <param name="bill"></param>
        /// <param name="objMenu"></param>
        private void CheckBackCash(IHashObject bill, IHashObject objMenu)
        {
            // The message label is derived from the menu's label, so the error text names the
            // field as the form shows it.
            string banklabel = VchServiceUtils_BillCheck.GetControlLabel(objMenu.GetValue<string>("label"));
            // The account id is read from the bill through the menu's datafield, which is
            // bankatypeid here.
            string AtypeId = bill.GetValue<string>(objMenu.GetValue<string>("datafield"));
            // The account must exist under the bill's own branch, not only as an id in another
            // branch.
            string sql = string.Format("select * from atype where typeid='{0}' and branchid='{1}'"
                        , SqlText(AtypeId), SqlText(bill.GetValue<string>("bctypeid")));
            IHashObject bankData = _dbHelper.SelectFirstRow(sql);
            // The checks run in order: the account exists, its deleted flag is 0, and its sonnum
            // is 0, so only leaf accounts pass.
            VchServiceUtils.CheckError(bankData == null || bankData.Count == 0, string.Format("{0}不存在！", banklabel));
            VchServiceUtils.CheckError(bankData.GetValue<int>("deleted") != 0, string.Format("{0}已被删除！", banklabel));
            VchServiceUtils.CheckError(bankData.GetValue<int>("sonnum") != 0, string.Format("{0}不是末级，选择无效！", banklabel));

            //权限检查
            sql = string.Format("select 1 from dbo.FN_GetPowerRangeAList('{0}','','{1}') where typeid='{2}'",
                AppUtils.UserInfo.UserID, SqlText(bill.GetValue<string>("bctypeid")), SqlText(AtypeId));
            // The permission query must return a row for this operator, branch and account;
            // otherwise the out-of-range message is used.
            bankData = _dbHelper.SelectFirstRow(sql);
            VchServiceUtils.CheckError((bankData == null || bankData.Count == 0), string.Format("{0}不在当前操作员权限范围内！", banklabel));
        }

        private static string SqlText(string value)
        {
            // Null becomes an empty string, and each single quote is doubled so the value can sit
            // inside a quoted SQL literal. For example, O'Neil becomes O''Neil.
            return value == null ? "" : value.Replace("'", "''");
        }


    }
}
