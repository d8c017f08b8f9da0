/*
 * Database lookups for VIP card bills. They load a card with its customer, vehicle, employee,
 * Stype and department, and load a saved bill with its card and account names. They also resolve
 * an employee's department and Stype and assign a new bill code. GetVipDetail and GetBill add
 * parameters to the DbHelper passed to the constructor and run their query on it, so that helper's
 * parameter list is shared state. GetDepartment and GetNewBillcode open and dispose a helper of
 * their own.
 */
namespace CarpaServer.QP.Nvip
{
    using CarpaServer.QP;
    using CarpaServer.Vch;
    using Galbenia.Web.Script;
    using System;
    using System.Data;
    using System.Text;

    public class VipAddMoneyTimesHelper
    {
        /// <summary>
        /// Supplied by the caller and not disposed here; GetVipDetail and GetBill add their
        /// parameters to it immediately before running their query.
        /// </summary>
        private DbHelper dbHelper;

        public VipAddMoneyTimesHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }

        public IHashObject GetVipDetail(string vipcarid)
        {
            this.dbHelper.AddParameter("@vipcardcode", vipcarid);
            // A null user id is sent as an empty string.
            this.dbHelper.AddParameter("@operatorid", UserInfo.UserID ?? "");
            StringBuilder builder = new StringBuilder();
            builder.Append(" SELECT TOP 1 a.vipcardid,a.vipcardcode,a.ratypeid,a.bname,a.canwashtimes,a.iswashtimes,a.iscz,a.czyemoney as vipczmoney,a.czyemoney as vipczhmoney,a.createdate,e.typeid as etypeid,e.fullname as efullname,s.typeid as stypeid,s.fullname as sfullname,d.typeid as dtypeid,d.fullname as dfullname,");
            // deleted values 0, 2 and 3 are mapped to display text in state, and any other value
            // gives an empty string; the raw deleted value is returned as well.
            builder.Append(" CASE a.deleted WHEN 0 THEN '启用' WHEN 2 THEN '停用' WHEN 3 THEN '挂失' ELSE '' END AS state,a.deleted,a.enddate,A.BtypeID,B.FullName AS bfullname,c.PlateNumber");
            builder.Append(" FROM  nVipCardSign A ");
            builder.Append(" LEFT JOIN Btype B ON A.Btypeid=B.TypeID");
            builder.Append(" LEFT JOIN dbo.QP_RepairAutoInfo c ON a.RATypeID=c.TypeID");
            // Employee, Stype and Department are reached through the customer's etypeid, not the
            // card's own. All joins are left joins, so a missing link yields nulls rather than
            // dropping the card.
            builder.Append(" LEFT JOIN Employee E ON E.typeid=b.etypeid");
            builder.Append(" LEFT JOIN Stype S ON S.typeid=e.stypeid");
            builder.Append(" LEFT JOIN Department d ON d.Typeid=e.dtypeid");
            builder.Append(" WHERE vipcardcode=@vipcardcode");
            // Only cards whose Etypeid is in the operator's F_BaseGetManDetailEType set are
            // returned, so a code outside that set gives the same result as an unknown code.
            builder.Append(" AND A.Etypeid IN (SELECT * FROM F_BaseGetManDetailEType(@operatorid))");
            return this.dbHelper.SelectFirstRow(builder.ToString());
        }

        public IHashObject GetBill(string billnumberid)
        {
            // The inner join on nvipcardsign means a bill with no matching VIP card returns no
            // row. vipczhmoney is TotalMoney plus vipCZMoney and vipczhcs is wxtotal plus
            // vipczmoney; for example, 100 and 20 give 120.
            string cmdString = "select b.billnumberid,b.billtype,b.billdate,b.billcode,b.billtype,b.comment,b.explain,b.atypeid as nid,b.stypeid,b.preferencemoney,b.cid,ac.fullname,ac.rate,\r\n\t\t                    afullname=(select fullname from ac_items where nid=b.atypeid),\r\n                            makebill=(select fullname from employee where typeid=checke),\r\n                            b.dtypeid,dfullname=(select fullname from department where typeid=b.dtypeid),\r\n\t                        b.etypeid,efullname=(select fullname from employee where typeid=b.etypeid),\r\n                            v.enddate,\r\n                            b.btypeid,\r\n                            bt.fullname as bfullname,\r\n                            st.fullname as sfullname,\r\n                            b.atypeid1,\r\n                            c.fullname AS atypeid1name,\r\n\t                        b.VipCardID,b.TotalInMoney as nTotalInMoney,b.PreferenceMoney,b.wxtotal,b.TotalMoney,b.vipCZMoney,b.TotalMoney+b.vipCZMoney as vipczhmoney,v.vipcardcode,v.bname,b.wxtotal+b.vipczmoney as vipczhcs ,\r\n                            b.nTotalInMoney,b.nPreferenceMoney,b.nTotalMoney,\r\n                            case v.deleted when 0 then '启用' when 2 then '停用' when 3 then '挂失' else '' end as state  \r\n                            from billindex b \r\n                            inner join nvipcardsign v on b.vipcardid=v.vipcardid\r\n                            left join btype bt on b.btypeid=bt.typeid \r\n                            left join stype st on b.stypeid=st.typeid\r\n                            left join Ac_Currency ac on ac.cid=b.cid\r\n                            LEFT JOIN  dbo.Ac_Account c ON b.atypeid1=c.typeId AND b.StypeId=c.StypeId\r\n                            where b.billnumberid=@billnumberid";
            this.dbHelper.AddParameter("@billnumberid", billnumberid);
            return this.dbHelper.SelectFirstRow(cmdString.ToString());
        }

        /// <summary>
        /// Looks up the department and Stype of the non-deleted employee whose typeid is obj. A
        /// deleted department or Stype leaves its fields null because the deleted test sits in the
        /// join condition. An empty obj skips the query.
        /// </summary>
        public IHashObject GetDepartment(string obj)
        {
            IHashObject obj2 = new HashObject();
            DataRow objectInfo = null;
            if (obj != "")
            {
                StringBuilder builder = new StringBuilder();
                builder.Append(" SELECT D.typeid as dtypeid,D.usercode as dusercode,D.fullname as dfullname,s.typeid as stypeid,s.usercode as susercode,s.fullname as sfullname ");
                builder.Append(" FROM employee E  ");
                builder.Append(" LEFT JOIN Department  D ON E.dtypeid =D.typeid AND D.deleted=0");
                builder.Append(" LEFT JOIN Stype  s ON E.stypeid =s.typeid AND s.deleted=0");
                builder.Append(" where E.typeid=@etypeid and e.deleted=0");
                // Uses a helper of its own, so parameters pending on the constructor's DbHelper
                // are left alone.
                using (DbHelper helper = AppUtils.CreateDbHelper())
                {
                    helper.AddParameter("@etypeid", obj ?? "");
                    objectInfo = helper.ExecuteFirstRowSQL(builder.ToString());
                }
            }
            // With no matching employee, objectInfo stays null and an empty hash object is
            // returned, the same as for an empty argument.
            if (objectInfo != null)
            {
                obj2["dtypeid"] = objectInfo["dtypeid"];
                obj2["dusercode"] = objectInfo["dusercode"];
                obj2["dfullname"] = objectInfo["dfullname"];
                obj2["stypeid"] = objectInfo["stypeid"];
                obj2["susercode"] = objectInfo["susercode"];
                obj2["sfullname"] = objectInfo["sfullname"];
            }
            return obj2;
        }

        /// <summary>
        /// Fills bill["billcode"] in place and returns the same object; nothing changes when
        /// UserConfig.IfBillCode is false.
        /// </summary>
        public IHashObject GetNewBillcode(IHashObject bill)
        {
            using (DbHelper helper = AppUtils.CreateDbHelper())
            {
                // billtype must convert to a 16-bit integer; a non-numeric string throws and a
                // value above 32767 overflows.
                int num = Convert.ToInt16(bill["billtype"]);
                string chvEtypeID = string.Empty;
                string chvBtypeID = string.Empty;
                string stypeid = bill.GetValue<string>("stypeid", "");
                string strBillDate = bill.GetValue<string>("billdate");
                if (!UserConfig.IfBillCode)
                {
                    return bill;
                }
                if (BillUtils.IfAutoBillCode(helper, num))
                {
                    // billcode is cleared before the new code is requested.
                    bill["billcode"] = "";
                    chvEtypeID = bill.GetValue<string>("efullname", "");
                    chvBtypeID = bill.GetValue<string>("kfullname", "");
                    // kfullnameout, when the key exists, replaces kfullname.
                    if (bill.ContainsKey("kfullnameout"))
                    {
                        chvBtypeID = bill.GetValue<string>("kfullnameout", "");
                    }
                    // For bill type 0xa1, kfullnamein wins over both kfullname and kfullnameout
                    // because it is checked last; if that key is missing, the name becomes an
                    // empty string.
                    if (num == 0xa1)
                    {
                        chvBtypeID = bill.GetValue<string>("kfullnamein", "");
                    }
                    // Turns a null name into an empty string before GetBillCode is called.
                    if (string.IsNullOrEmpty(chvEtypeID))
                    {
                        chvEtypeID = "";
                    }
                    if (string.IsNullOrEmpty(chvBtypeID))
                    {
                        chvBtypeID = "";
                    }
                    // The bill date, read without a default, and stypeid, defaulting to empty, are
                    // passed through together with AppUtils.CheckBillInfo(num, 2, 1).
                    bill["billcode"] = BillUtils.GetBillCode(helper, num, chvEtypeID, chvBtypeID, AppUtils.CheckBillInfo(num, 2, 1), strBillDate, stypeid);
                    return bill;
                }
                // Without automatic codes, the month and day of the server clock take the place of
                // the two names, unpadded; for example, 7 March gives "3" and "7".
                bill["billcode"] = BillUtils.GetBillCode(helper, num, Convert.ToString(DateTime.Now.Month), Convert.ToString(DateTime.Now.Day), AppUtils.CheckBillInfo(num, 2, 1), strBillDate, stypeid);
                return bill;
            }
        }

        /// <summary>
        /// Copies each column of the row into a new hash object keyed by column name, with values,
        /// DBNull included, copied as they stand.
        /// </summary>
        public static IHashObject ConvertHashFromRow(DataRow dr)
        {
            IHashObject obj2 = new HashObject();
            for (int i = 0; i < dr.Table.Columns.Count; i++)
            {
                obj2.Add(dr.Table.Columns[i].ColumnName, dr[i]);
            }
            return obj2;
        }
    }
}
