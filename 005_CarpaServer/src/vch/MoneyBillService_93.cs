/*
 * Builds the head, grid and menu field descriptors for a 收入单 voucher, and fills in bank account
 * and amount values when a bill is loaded. InitializeHead, InitializeGrid and InitializeMenu each
 * build a HashObjectList of HashObject descriptors. They store it in _Service.Context under
 * InfoHeadField, InfoGridField and InfoMenuField. LoadBillIndex runs the base load first, then
 * reads the first detail row with usedtype=2. It copies that row into Bill under the keys
 * banktotal, bankatypeid and bankafullname, which are the names the Bank and BankTotal menu fields
 * use as datafield and displayfield. The BCtype tag's CLEARCONTROL list names the menu's Bank
 * field along with the head fields.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Data;

using System.Web.Services;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace CarpaServer.vch
{
    /// <summary>
    /// 收入单 9-3
    /// </summary>
    public class MoneyBillService_93 : MoneyBillServiceBase
    {
        public MoneyBillService_93(PageService pgService, string strVchType)
            : base(pgService, strVchType)
        {
        }

        protected override void InitializeHead()
        {
            //加载可录入表头字段

            IHashObjectList listHeadField = new HashObjectList();

            //机构
            {
                IHashObject hashField = new HashObject();
                hashField["name"] = "BCtype";
                hashField["datafield"] = "bctypeid";
                hashField["displayfield"] = "bcfullname";
                hashField["label"] = "机　　构：";
                // Same tag scheme as the other head fields, except that CLEARCONTROL also lists
                // Bank, the menu field built in InitializeMenu. With IsJmOperator false this gives
                // SELECTTYPE=31|CLEARCONTROL=Etype,Dtype,Btype,Bank.
                hashField["tag"] = "SELECTTYPE=" + (AppUtils.UserInfo.IsJmOperator ? "16" : "31")
                                 + "|CLEARCONTROL=Etype,Dtype,Btype,Bank";
                if (!AppUtils.UserInfo.IsJmOperator)
                    hashField["sqlforwhere"] = " And selfhelp=0 ";
                hashField["mustinput"] = "1";
                // True only when the user IsJmOperator and GetJmBill_BranchDataFeild returns
                // "bctypeid" for this voucher type. _VchType must parse as an int, or
                // Convert.ToInt32 throws.
                hashField["isreadonly"] = AppUtils.UserInfo.IsJmOperator
                    && VchServiceUtils_VchSet.GetJmBill_BranchDataFeild(Convert.ToInt32(_VchType)) == hashField["datafield"].ToString();
                listHeadField.Add(hashField);
            }
            //经手人
            {
                IHashObject hashField = new HashObject();
                hashField["name"] = "Etype";
                hashField["datafield"] = "etypeid";
                hashField["displayfield"] = "efullname";
                hashField["label"] = "经手　人：";
                hashField["tag"] = "PARENTCONTROL=BCtype|ISMUSTPARENT=1";
                hashField["mustinput"] = "1";
                listHeadField.Add(hashField);
            }
            //部门
            {
                IHashObject hashField = new HashObject();
                hashField["name"] = "Dtype";
                hashField["datafield"] = "dtypeid";
                hashField["displayfield"] = "dfullname";
                hashField["label"] = "部　　门：";
                hashField["tag"] = "PARENTCONTROL=BCtype|ISMUSTPARENT=1";
                hashField["mustinput"] = "0";
                listHeadField.Add(hashField);
            }
            //往来单位
            {
                IHashObject hashField = new HashObject();
                hashField["name"] = "Btype";
                hashField["datafield"] = "btypeid";
                hashField["displayfield"] = "bfullname";
                hashField["label"] = "往来单位：";
                hashField["tag"] = "SELECTTYPE=111|PARENTCONTROL=BCtype|ISMUSTPARENT=1";
                // Each entry pairs a parentcontrolid value with the selecttype to use for it: a
                // specific id first, then a "default" entry.
                IList fatherChildSel = new List<IHashObject>();
                fatherChildSel.Add(new HashObject(
                    new string[] { "parentcontrolid", "selecttype" },
                    new object[] { "00004", "96" }
                    ));
                fatherChildSel.Add(new HashObject(
                    new string[] { "parentcontrolid", "selecttype" },
                    new object[] { "default", "15" }
                    ));
                hashField["changesetbyparentcontrolid"] = fatherChildSel; ;
                hashField["mustinput"] = "1";
                listHeadField.Add(hashField);
            }
            this._Service.Context["InfoHeadField"] = listHeadField;
        }

        /// <summary>
        /// Each call replaces the list under InfoGridField. Width is set only on the code and name
        /// columns, and all flag values are the strings "1" or "0".
        /// </summary>
        protected override void InitializeGrid()
        {
            //加载可录入表体字段
            IHashObjectList listDetailField = new HashObjectList();


            //（收入项目编码）
            {
                IHashObject hashField = new HashObject();
                hashField["type"] = "0";
                hashField["datafield"] = "usercode";
                hashField["label"] = "收入项目编号";
                hashField["tag"] = "";
                hashField["visible"] = "1";	//1可见，0不可见
                hashField["readonly"] = "0";	//1只读，0可读写
                hashField["mustinput"] = "1";	//必输
                hashField["width"] = 100;	//宽度
                listDetailField.Add(hashField);
            }
            //（收入项目名称）
            {
                IHashObject hashField = new HashObject();
                hashField["type"] = "0";
                hashField["datafield"] = "fullname";
                hashField["label"] = "收入项目名称";
                hashField["tag"] = "";
                hashField["visible"] = "1";	//1可见，0不可见
                hashField["readonly"] = "0";	//1只读，0可读写
                hashField["mustinput"] = "1";	//必输
                hashField["width"] = 100;	//宽度
                listDetailField.Add(hashField);
            }

            {
                IHashObject hashField = new HashObject();
                hashField["type"] = "2";
                hashField["datafield"] = "total";
                hashField["label"] = "收入金额";
                hashField["tag"] = "";
                hashField["visible"] = "1";	//1可见，0不可见
                hashField["readonly"] = "0";	//1只读，0可读写
                hashField["mustinput"] = "0";
                listDetailField.Add(hashField);
            }

            {
                IHashObject hashField = new HashObject();
                hashField["type"] = "1";
                hashField["datafield"] = "comment";
                hashField["label"] = "备注";
                hashField["tag"] = "";
                hashField["visible"] = "1";	//1可见，0不可见
                hashField["readonly"] = "0";	//1只读，0可读写
                hashField["mustinput"] = "0";
                listDetailField.Add(hashField);
            }

            this._Service.Context["InfoGridField"] = listDetailField;
        }

        /// <summary>
        /// Menu field names matter elsewhere: BCtype's CLEARCONTROL refers to Bank, and
        /// LoadBillIndex writes to the datafield names used here.
        /// </summary>
        protected override void InitializeMenu()
        {
            //加载可录入菜单字段

            IHashObjectList listMenuField = new HashObjectList();

            {
                IHashObject hashField = new HashObject();
                hashField["name"] = "Bank";
                hashField["datafield"] = "bankatypeid";
                hashField["displayfield"] = "bankafullname";
                hashField["label"] = "收款账户：";
                // Bank depends on BCtype through PARENTCONTROL. Its datafield and displayfield
                // equal the column aliases selected in LoadBillIndex.
                hashField["tag"] = "SELECTTYPE=3|PARENTCONTROL=BCtype|ISMUSTPARENT=1";
                listMenuField.Add(hashField);
            }
            {
                IHashObject hashField = new HashObject();
                hashField["name"] = "BankTotal";
                hashField["datafield"] = "banktotal";
                hashField["displayfield"] = "";
                hashField["label"] = "收款金额：";
                // LoadBillIndex fills banktotal with abs(b.total), so a stored total of -500 loads
                // as 500, which is not below this minvalue of 0.
                hashField["minvalue"] = 0;
                listMenuField.Add(hashField);
            }

            this._Service.Context["InfoMenuField"] = listMenuField;
        }

        /// <summary>
        /// Returns the base result unchanged when it is negative, and -1 when the query throws.
        /// Otherwise it returns 0, including when no matching row exists, in which case Bill gets
        /// none of the three keys.
        /// </summary>
        public override int LoadBillIndex(int VchCode, IHashObject Bill)
        {
            int result = base.LoadBillIndex(VchCode, Bill);

            if (result < 0) return result;

            // A draft value of "2" reads from dlya and any other value from bakdly. The test
            // compares string forms, so a numeric 2 matches as well.
            string tableName = Bill["draft"].ToString() == "2" ? "dlya" : "bakdly";
            string dlyQuery = "";
            dlyQuery += "select abs(b.total) as banktotal, ";
            dlyQuery += "a.typeid as bankatypeid,a.fullname as bankafullname ";
            // The left join keeps the detail row when no atype row matches on both typeid and
            // BranchID; bankatypeid and bankafullname are then DBNull.
            dlyQuery += "from " + tableName + " b left join atype a on a.typeid=b.atypeid and a.BranchID = b.BranchID ";
            // Ordering by dlyorder decides which row is used, because only the first returned row
            // is copied into Bill.
            dlyQuery += "where vchcode= " + VchCode.ToString() + " and usedtype=2 ";
            dlyQuery += "Order by dlyorder";

            DataTable tabPayment;
            try
            {
                tabPayment = _dbHelper.ExecuteSQL(dlyQuery);
            }
            catch
            {
                // Any exception from the query ends up here and is reported as -1, a negative
                // value like the failing base results returned above.
                return -1;
            }

            if (tabPayment.Rows.Count == 0)
                return 0;

            //添加查询结果到Bill
            foreach (DataColumn tcol in tabPayment.Columns)
            {
                // Only row 0, the lowest dlyorder, is copied. Lower-casing the column names keeps
                // the keys matching banktotal, bankatypeid and bankafullname whatever case the
                // database returns them in.
                Bill[tcol.ColumnName.ToLower()] = tabPayment.Rows[0][tcol];
            }
            return 0;
        }
    }
}
