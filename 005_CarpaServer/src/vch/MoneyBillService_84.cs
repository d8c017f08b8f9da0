/*
 * Builds the layout for another money voucher type and loads its saved payment account.
 * InitializeHead, InitializeGrid and InitializeMenu each fill a list of HashObject field
 * descriptions and store it in _Service.Context under InfoHeadField, InfoGridField or
 * InfoMenuField. BCtype in the header is the parent of Etype, Dtype, Btype and the menu's Bank
 * picker, and its CLEARCONTROL lists all four. LoadBillIndex runs the base load, then reads one
 * payment line for the voucher and copies it into Bill under the banktotal, bankatypeid and
 * bankafullname keys that the menu fields use as datafields.
 */
using System;
using System.Data;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;

namespace CarpaServer.vch
{
    public class MoneyBillService_84 : MoneyBillServiceBase
    {
        public MoneyBillService_84(PageService pgService, string strVchType)
            : base(pgService, strVchType)
        {
        }

        protected override void InitializeHead()
        {
            IHashObjectList listHeadField = new HashObjectList();
            IHashObject hashObject = new HashObject();
            #region 机构
            hashObject["name"] = "BCtype";
            hashObject["datafield"] = "bctypeid";
            hashObject["displayfield"] = "bcfullname";
            hashObject["label"] = "机　　构：";
            // Here SELECTTYPE is fixed whatever IsJmOperator is. CLEARCONTROL also names Bank,
            // which is a menu field with BCtype as its parent.
            hashObject["tag"] = "SELECTTYPE=15|CLEARCONTROL=Etype,Dtype,Bank,Btype";
            if (!AppUtils.UserInfo.IsJmOperator)
                hashObject["sqlforwhere"] = " And selfhelp=0 ";
            hashObject["mustinput"] = "1";
            // True only for a JM operator whose configured branch field for this voucher type is
            // bctypeid. Because of the short-circuit, _VchType is parsed only in that case.
            hashObject["isreadonly"] = AppUtils.UserInfo.IsJmOperator && VchServiceUtils_VchSet.GetJmBill_BranchDataFeild(Convert.ToInt32(_VchType)) == hashObject["datafield"].ToString();
            listHeadField.Add(hashObject);
            #endregion
            #region 经手人
            hashObject = new HashObject();
            hashObject["name"] = "Etype";
            hashObject["datafield"] = "etypeid";
            hashObject["displayfield"] = "efullname";
            hashObject["label"] = "经手　人：";
            hashObject["tag"] = "PARENTCONTROL=BCtype|ISMUSTPARENT=1";
            hashObject["mustinput"] = "1";
            listHeadField.Add(hashObject);
            #endregion
            #region 部门
            hashObject = new HashObject();
            hashObject["name"] = "Dtype";
            hashObject["datafield"] = "dtypeid";
            hashObject["displayfield"] = "dfullname";
            hashObject["label"] = "部　　门：";
            hashObject["tag"] = "PARENTCONTROL=BCtype|ISMUSTPARENT=1";
            hashObject["mustinput"] = "0";
            listHeadField.Add(hashObject);
            #endregion
            #region 往来单位
            hashObject = new HashObject();
            hashObject["name"] = "Btype";
            hashObject["datafield"] = "btypeid";
            hashObject["displayfield"] = "bfullname";
            hashObject["label"] = "往来单位：";
            hashObject["tag"] = "SELECTTYPE=111|PARENTCONTROL=BCtype|ISMUSTPARENT=1";
            IList list = new List<IHashObject>();
            list.Add(new HashObject(new string[] { "parentcontrolid", "selecttype" }, new object[] { "00004", "96" }));
            // The default selecttype depends on the voucher type string: _VchType "84" gives "1",
            // and any other value, such as "85", gives "3".
            list.Add(new HashObject(new string[] { "parentcontrolid", "selecttype" }, new object[] { "default", _VchType == "84" ? "1" : "3" }));
            hashObject["changesetbyparentcontrolid"] = list;
            hashObject["mustinput"] = "1";
            listHeadField.Add(hashObject);
            #endregion

            _Service.Context["InfoHeadField"] = listHeadField;
        }

        protected override void InitializeGrid()
        {
            IHashObjectList listGridField = new HashObjectList();
            IHashObject hashObject = new HashObject();
            #region 固定资产项目编号
            hashObject["type"] = "0";
            hashObject["datafield"] = "usercode";
            hashObject["label"] = "固定资产项目编号";
            hashObject["tag"] = "";
            hashObject["visible"] = "1";
            hashObject["readonly"] = "0";
            hashObject["mustinput"] = "1";
            hashObject["width"] = 100;
            listGridField.Add(hashObject);
            #endregion
            #region 固定资产项目名称
            hashObject = new HashObject();
            hashObject["type"] = "0";
            hashObject["datafield"] = "fullname";
            hashObject["label"] = "固定资产项目名称";
            hashObject["tag"] = "";
            hashObject["visible"] = "1";
            hashObject["readonly"] = "0";
            hashObject["mustinput"] = "1";
            hashObject["width"] = 100;
            listGridField.Add(hashObject);
            #endregion
            #region 金额
            hashObject = new HashObject();
            hashObject["type"] = "2";
            hashObject["datafield"] = "total";
            hashObject["label"] = "金额";
            hashObject["tag"] = "";
            hashObject["visible"] = "1";
            hashObject["readonly"] = "0";
            hashObject["mustinput"] = "0";
            listGridField.Add(hashObject);
            #endregion
            #region 备注
            hashObject = new HashObject();
            hashObject["type"] = "1";
            hashObject["datafield"] = "comment";
            hashObject["label"] = "备注";
            hashObject["tag"] = "";
            hashObject["visible"] = "1";
            hashObject["readonly"] = "0";
            hashObject["mustinput"] = "0";
            listGridField.Add(hashObject);
            #endregion

            _Service.Context["InfoGridField"] = listGridField;
        }

        protected override void InitializeMenu()
        {
            IHashObjectList listMenuField = new HashObjectList();
            IHashObject hashObject = new HashObject();
            #region 付款账户
            hashObject["name"] = "Bank";
            hashObject["datafield"] = "bankatypeid";
            hashObject["displayfield"] = "bankafullname";
            hashObject["label"] = "付款账户：";
            hashObject["tag"] = "SELECTTYPE=3|PARENTCONTROL=BCtype|ISMUSTPARENT=1";
            listMenuField.Add(hashObject);
            #endregion
            #region 付款金额
            hashObject = new HashObject();
            hashObject["name"] = "BankTotal";
            hashObject["datafield"] = "banktotal";
            hashObject["displayfield"] = "";
            hashObject["label"] = "付款金额：";
            // BankTotal has no picker or tag. LoadBillIndex fills it through abs, so a stored
            // total of -250 shows as 250 and stays within this minimum of 0.
            hashObject["minvalue"] = 0;
            listMenuField.Add(hashObject);
            #endregion
            _Service.Context["InfoMenuField"] = listMenuField;
        }

        public override int LoadBillIndex(int VchCode, IHashObject Bill)
        {
            //bank, banktotal
            int iResult = base.LoadBillIndex(VchCode, Bill);
            // A negative result from the base load is passed straight back, and the payment query
            // is skipped.
            if (iResult < 0) return iResult;

            // ToString is called on Bill["draft"], so that key must be present. A value of "2"
            // reads from dlya; any other value, such as "0", reads from bakdly.
            string billtable = Bill["draft"].ToString() == "2" ? "dlya" : "bakdly";
            string strSql = "";
            #region 加载单据付款账户信息
            strSql += "select abs(b.total) as banktotal, ";
            strSql += "a.typeid as bankatypeid,a.fullname as bankafullname ";
            // The left join keeps the payment line even when no account matches on both typeid and
            // BranchID; the account columns then come back as DBNull.
            strSql += "from " + billtable + " b left join atype a on a.typeid=b.atypeid  and a.BranchID = b.BranchID ";
            strSql += "where vchcode= " + VchCode.ToString() + " and usedtype=2 ";
            strSql += "Order by dlyorder";
            #endregion
            DataTable bankDT;
            try
            {
                bankDT = _dbHelper.ExecuteSQL(strSql);
            }
            catch
            {
                // Any query failure is reported as -1, leaving Bill as the base load filled it.
                return -1;
            }
            // Having no usedtype=2 line is not an error: the result is 0 and the bank keys in Bill
            // stay unset.
            if (bankDT.Rows.Count == 0) return 0;
            // Only the first row is copied, which is the lowest dlyorder. Column names are
            // lowercased so they land on the same keys as the menu datafields.
            foreach (DataColumn column in bankDT.Columns)
            {
                Bill[column.ColumnName.ToLower()] = bankDT.Rows[0][column];
            }

            return 0;
        }
    }
}
