/*
 * Defines the form and the payment-account handling for a settlement money bill whose lines are
 * fee items. The three Initialize methods each build a list of field definitions and store it in
 * _Service.Context under InfoHeadField, InfoGridField or InfoMenuField. LoadBillIndex copies the
 * payment account and amount from the bill's detail rows into the Bill hash, and
 * SaveBillDetail_Atype writes that account back onto the DlyNdx index row. SaveCheckBillIndex
 * rebuilds the menu list and checks the chosen account against the bill's institution and the
 * operator's permissions. Every step shares the Bill keys bankatypeid, banktotal and bctypeid.
 */
using System;
using System.Collections;
using System.Collections.Generic;
#region using

using Galbenia.Web.Script;
using Galbenia.Web.Ajax;

#endregion

namespace CarpaServer.vch
{
    /// <summary>
    /// 资金单36资金结算单
    /// </summary>
    public class MoneyBillService_36 : MoneyBillServiceBase
    {

        /// <summary>
        /// Passes both arguments to the base class unchanged and adds no state of its own.
        /// </summary>
        public MoneyBillService_36(PageService pgService, string strVchType)
            : base(pgService, strVchType)
        {
        }

        protected override void InitializeHead()
        {
            IHashObjectList fields = new HashObjectList();

            IHashObject objField = new HashObject();
            objField["name"] = "BCtype";
            objField["datafield"] = "bctypeid";
            objField["displayfield"] = "bcfullname";
            objField["label"] = "机　　构：";
            // The selection type depends on IsJmOperator. CLEARCONTROL names every control
            // declared with PARENTCONTROL=BCtype, including Bank from the menu, so changing the
            // institution clears the values that depend on it.
            objField["tag"] = "SELECTTYPE=" + (AppUtils.UserInfo.IsJmOperator ? "16" : "31") + "|CLEARCONTROL=Etype,Dtype,Btype,Bank";
            // Non-Jm operators also get an extra filter that excludes rows with selfhelp set.
            if (!AppUtils.UserInfo.IsJmOperator)
                objField["sqlforwhere"] = " And selfhelp=0 ";
            objField["mustinput"] = "1";
            // The institution is read-only only for a Jm operator, and only when the configured
            // branch field for this bill type is this field's datafield, bctypeid.
            objField["isreadonly"] = AppUtils.UserInfo.IsJmOperator && VchServiceUtils_VchSet.GetJmBill_BranchDataFeild(Convert.ToInt32(_VchType)) == objField["datafield"].ToString();
            fields.Add(objField);

            objField = new HashObject();
            objField["name"] = "Etype";
            objField["datafield"] = "etypeid";
            objField["displayfield"] = "efullname";
            objField["label"] = "经手　人：";
            objField["tag"] = "PARENTCONTROL=BCtype|ISMUSTPARENT=1";
            objField["mustinput"] = "1";
            fields.Add(objField);

            objField = new HashObject();
            objField["name"] = "Dtype";
            objField["datafield"] = "dtypeid";
            objField["displayfield"] = "dfullname";
            objField["label"] = "部　　门：";
            objField["tag"] = "PARENTCONTROL=BCtype|ISMUSTPARENT=1";
            objField["mustinput"] = "0";
            fields.Add(objField);

            objField = new HashObject();
            objField["name"] = "Btype";
            objField["datafield"] = "btypeid";
            objField["displayfield"] = "bfullname";
            objField["label"] = "往来单位：";
            objField["tag"] = "SELECTTYPE=111|PARENTCONTROL=BCtype|ISMUSTPARENT=1";
            // Each entry switches the counterparty selection type according to the id of the
            // parent control's current value, with "default" covering every other id.
            IList lstChangeSet = new List<IHashObject>();
            lstChangeSet.Add(new HashObject(
                        new string[] { "parentcontrolid", "selecttype" },
                        new object[] { "00004", "96" }));//虚单位（96）
            lstChangeSet.Add(new HashObject(
                        new string[] { "parentcontrolid", "selecttype" },
                        new object[] { "default", "15" }));//虚拟往来单位（15）
            // The switch list is attached to the field under changesetbyparentcontrolid.
            objField["changesetbyparentcontrolid"] = lstChangeSet;
            objField["mustinput"] = "1";
            fields.Add(objField);

            _Service.Context["InfoHeadField"] = fields;
        }

        protected override void InitializeGrid()
        {
            IHashObjectList fields = new HashObjectList();

            IHashObject objField = new HashObject();
            objField["type"] = "0";
            objField["datafield"] = "usercode";
            objField["label"] = "费用项目编号";
            objField["tag"] = "";
            objField["visible"] = "1";
            objField["readonly"] = "0";
            objField["mustinput"] = "1";
            // Only the two fee-item columns set a width.
            objField["width"] = 100;
            fields.Add(objField);

            objField = new HashObject();
            objField["type"] = "0";
            objField["datafield"] = "fullname";
            objField["label"] = "费用项目名称";
            objField["tag"] = "";
            objField["visible"] = "1";
            objField["readonly"] = "0";
            objField["mustinput"] = "1";
            objField["width"] = 100;
            fields.Add(objField);

            objField = new HashObject();
            objField["type"] = "2";
            objField["datafield"] = "total";
            objField["label"] = "金额";
            objField["tag"] = "";
            objField["visible"] = "1";
            objField["readonly"] = "0";
            objField["mustinput"] = "0";    //明细删除后 要保留一行空白行
            fields.Add(objField);


            objField = new HashObject();
            objField["type"] = "1";
            objField["datafield"] = "comment";
            objField["label"] = "备注";
            objField["tag"] = "";
            objField["visible"] = "1";
            objField["readonly"] = "0";
            objField["mustinput"] = "0";
            fields.Add(objField);

            _Service.Context["InfoGridField"] = fields;
        }

        protected override void InitializeMenu()
        {
            IHashObjectList menus = new HashObjectList();

            IHashObject objMenu = new HashObject();
            // The menu holds the header-level payment account (Bank) and its amount (BankTotal),
            // which are stored separately from the fee-item grid.
            objMenu["name"] = "Bank";
            objMenu["datafield"] = "bankatypeid";
            objMenu["displayfield"] = "bankafullname";
            objMenu["label"] = "付款账户：";
            objMenu["tag"] = "SELECTTYPE=3|PARENTCONTROL=BCtype|ISMUSTPARENT=1";
            menus.Add(objMenu);

            objMenu = new HashObject();
            objMenu["name"] = "BankTotal";
            objMenu["datafield"] = "banktotal";
            objMenu["displayfield"] = "";
            objMenu["label"] = "付款金额：";
            // The payment amount is declared with a lower bound of 0.
            objMenu["minvalue"] = 0;
            menus.Add(objMenu);

            _Service.Context["InfoMenuField"] = menus;
        }

        public override int LoadBillIndex(int VchCode, IHashObject Bill)
        {
            // A negative base result is passed straight back, and the bank fields are not loaded.
            int iResult = base.LoadBillIndex(VchCode, Bill);

            if (iResult < 0)
                return iResult;

            // A bill with draft equal to "2" reads its detail from dlya, and any other draft value
            // reads from bakdly.
            string dlytable = Bill["draft"].ToString() == "2" ? "dlya" : "bakdly";

            //以下子类自行扩充
            //1.代码书写规范：AS 都用小写，*。都取别名
            string sqlLookupField = "";
            // abs() makes banktotal positive whatever sign the stored total has, so a stored -500
            // is loaded as 500.
            sqlLookupField += "select abs(b.total) as banktotal, ";
            sqlLookupField += "a.typeid as bankatypeid,a.fullname as bankafullname ";
            sqlLookupField += $"from {dlytable} b left join atype a ";
            sqlLookupField += "on a.typeid=b.atypeid and a.BranchID = b.BranchID  ";
            // Only detail rows with usedtype=2 hold the bank entry. They are ordered by dlyorder,
            // and only the first row is used.
            sqlLookupField += $"where vchcode= {VchCode} and usedtype=2 ";
            sqlLookupField += "Order by dlyorder";

            System.Data.DataTable dtSel;
            try
            {
                dtSel = _dbHelper.ExecuteSQL(sqlLookupField);
            }
            catch { return -1; }
            // A bill with no bank row still loads successfully, and banktotal and bankatypeid are
            // simply left unset in Bill.
            if (dtSel.Rows.Count == 0)  //无分录
                return 0;


            //没有选择映射字段 自己加进Bill
            foreach (System.Data.DataColumn col in dtSel.Columns)
            {
                // Column names are lowercased so the keys match the menu datafields bankatypeid,
                // bankafullname and banktotal.
                Bill[col.ColumnName.ToLower()] = dtSel.Rows[0][col];
            }


            return 0;
        }

        public override void SaveBillDetail_Atype(IHashObject Bill)
        {
            base.SaveBillDetail_Atype(Bill);
            //特殊处理
            string atypeid = Bill.GetValue<string>("bankatypeid", "") != "" && Bill.GetValue<decimal>("banktotal", 0) != 0 ? Bill.GetValue<string>("bankatypeid") : "";

            // The account is written on every save. If the account is chosen but the amount is 0,
            // or no account is chosen, AtypeId is set to an empty string.
            string sql = @"Update DlyNdx Set AtypeId='{1}' Where VchCode={0}";
            sql = string.Format(sql, Bill.GetValue<int>("vchcode"), EscapeSql(atypeid));
            _dbHelper.ExecuteNonQuerySQL(sql);
        }

        public override void SaveCheckBillIndex(IHashObject Bill)
        {
            base.SaveCheckBillIndex(Bill);
            //校验菜单
            //获取明细菜单
            InitializeMenu();
            // The menu list is rebuilt just before this line, so the context holds it even if the
            // form was never initialised in this request.
            IHashObjectList menus = (IHashObjectList)_Service.Context["InfoMenuField"];
            if (menus == null)
                return;
            //校验
            foreach (IHashObject objMenu in menus)
            {
                // Only the Bank entry has a check. BankTotal has no case, so its minvalue is not
                // enforced here.
                switch (objMenu["name"].ToString())
                {
                    case "Bank":
                        {
                            CheckBackCash(Bill, objMenu);
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// 校验账户相关
        /// </summary>
        /// <param name="bill"></param>
        /// <param name="objMenu"></param>
        private void CheckBackCash(IHashObject bill, IHashObject objMenu)
        {
            // The menu label, run through GetControlLabel, names the field in every error message.
            string strLooklabelText = VchServiceUtils_BillCheck.GetControlLabel(objMenu.GetValue<string>("label"));
            string strTypeID = bill.GetValue<string>(objMenu.GetValue<string>("datafield"));

            // An empty account is allowed, because the save step then stores an empty AtypeId.
            if (string.IsNullOrEmpty(strTypeID))
                return;
            string strSql;
            IHashObject objTemp;
            // The account must exist under the bill's institution, since atype rows are matched by
            // branchid equal to the bill's bctypeid.
            strSql = string.Format("select * from atype where typeid='{0}' and branchid='{1}'", EscapeSql(strTypeID), EscapeSql(bill.GetValue<string>("bctypeid")));
            objTemp = _dbHelper.SelectFirstRow(strSql);
            // Each of these conditions and its message is handed to CheckError: the account is
            // missing, marked deleted, or has child accounts (sonnum not zero), which makes it not
            // a leaf.
            VchServiceUtils.CheckError(objTemp == null || objTemp.Count == 0, string.Format("{0}不存在！", strLooklabelText));
            VchServiceUtils.CheckError(objTemp.GetValue<int>("deleted") != 0, string.Format("{0}已被删除！", strLooklabelText));
            VchServiceUtils.CheckError(objTemp.GetValue<int>("sonnum") != 0, string.Format("{0}不是末级，选择无效！", strLooklabelText));

            // The account must also appear in the list that FN_GetPowerRangeAList returns for the
            // current user and institution.
            strSql = string.Format("select 1 from dbo.FN_GetPowerRangeAList('{0}','','{1}') where typeid='{2}'", EscapeSql(AppUtils.UserInfo.UserID), EscapeSql(bill.GetValue<string>("bctypeid")), EscapeSql(strTypeID));
            objTemp = _dbHelper.SelectFirstRow(strSql);
            VchServiceUtils.CheckError(objTemp == null || objTemp.Count == 0, string.Format("{0}不在当前操作员权限范围内！", strLooklabelText));
        }

        private static string EscapeSql(object value)
        {
            // Null becomes an empty string, and each single quote is doubled, so O'Brien becomes
            // O''Brien inside the quoted SQL literal.
            return value == null ? "" : value.ToString().Replace("'", "''");
        }
    }
}
