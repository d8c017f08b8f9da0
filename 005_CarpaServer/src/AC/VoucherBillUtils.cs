/*
 * Reads accounting periods, currencies, account trees and assist check items from the database for
 * the accounting pages. Most methods build one query on a DbHelper that the caller supplies. Any
 * parameters are added to that helper just before the query that uses them. Several lookups turn a
 * missing result into an empty HashObject or HashObjectList, so callers can read fields without a
 * null check. The two tree builders hang rows as TreeNodeData children under a new root node whose
 * Text is not set. GetAccountIdentity is used by Ac_BankLineEditService, which follows a single
 * match with GetAssistItems.
 */
using System;
using System.Text;
using System.Data;
using System.Collections.Generic;

using Galbenia.Web.Script;
using CarpaServer.Vch;

namespace CarpaServer.AC
{
    public class VoucherBillUtils
    {

        /// <summary>
        /// 取得当前日期的会计期间
        /// </summary>
        /// <param name="dbHelper"></param>
        /// <param name="dtime"></param>
        /// <returns></returns>
        public static IHashObjectList GetTopOneAcPeriod(DbHelper dbHelper, DateTime dtime)
        {
            // The date is sent as its short date string, so the time of day is dropped. The period
            // chosen is one whose FBegin..FEnd range contains that date, with both bounds
            // inclusive.
            dbHelper.AddParameter("@dtime",dtime .ToShortDateString());
            string sql = @"SELECT TOP 1 periodid,fyear,fmonth,isnature,naturecount,fperiod,fbegin,fend,deleted  FROM Ac_Period WHERE FBegin<=@dtime AND FEnd >=@dtime";
            IHashObjectList periodList = dbHelper.Select(sql);
            // A null result becomes an empty list, so a date that no period covers gives Count 0
            // rather than null.
            if (periodList == null)
                periodList = new HashObjectList();
            return periodList ;
        }
        /// <summary>
        /// 取得当前日期的会计期间
        /// </summary>
        /// <param name="dbHelper"></param>
        /// <returns></returns>
        public static IHashObjectList GetCurrMonthPro(DbHelper dbHelper)
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            // First try: the undeleted period whose FPeriod equals the FPeriod value stored in
            // sysdata. It is marked hasperiod '1'.
            sb.Append(" SELECT TOP 1 p.periodid,p.fyear,p.fmonth,p.isnature,p.naturecount,p.fperiod,p.fbegin,p.fend,p.deleted,'1' AS hasperiod ");
            sb.Append(" FROM Ac_Period p INNER JOIN (SELECT TOP 1 SubValue FROM sysdata where SubName='FPeriod') m ON p.FPeriod=m.SubValue ");
            sb.Append(" WHERE p.Deleted=0 ");
            IHashObjectList periodList = dbHelper.Select(sb.ToString());
            if (periodList == null || periodList.Count < 1)
            {
                System.Text.StringBuilder sb1 = new System.Text.StringBuilder();
                sb1.Append(" DECLARE @MAX INT ");
                sb1.Append(" SELECT @MAX =  MAX(periodid) FROM Ac_Period  ");
                // The fallback builds a projected next period from the last one. fperiod, fyear
                // and fmonth come from sysdata, periodid is the highest periodid plus one, and the
                // other columns are copied from that last row, marked hasperiod '0'. Example: if
                // the highest periodid is 12, the row returned has periodid 13 with period 12's
                // fbegin and fend. If Ac_Period is empty, @MAX is NULL and no row comes back.
                sb1.Append(" SELECT (SELECT TOP 1 SubValue FROM sysdata where SubName='FPeriod') AS fperiod,(SELECT TOP 1 SubValue FROM sysdata where SubName='fyear') AS fyear,(SELECT TOP 1 SubValue FROM sysdata where SubName='fmonth') AS fmonth,p.isnature,p.naturecount,(p.periodid + 1) AS periodid,p.fbegin,p.fend,p.deleted,'0' AS hasperiod  ");
                sb1.Append(" FROM Ac_Period p  ");
                sb1.Append(" WHERE p.periodid = @MAX ");
                periodList = dbHelper.Select(sb1.ToString());
            }
            return periodList;
        }

        /// <summary>
        /// Unlike the other helpers, this is an instance method. It reads the FPeriod setting from
        /// sysdata as an int.
        /// </summary>
        public int GetFPeriod(DbHelper dbHelper)
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            sb.Append(" SELECT TOP 1 subvalue FROM sysdata where SubName='FPeriod'");
            IHashObject row = dbHelper.SelectFirstRow(sb.ToString());
            if (row == null)
            {
                // When the row is missing, an empty HashObject stands in, so GetValue falls back
                // to the default 0.
                row = new HashObject();
            }
            return row.GetValue<int>("subvalue", 0);
        }
        /// <summary>
        /// 取得币别
        /// </summary>
        /// <param name="dbHelper"></param>
        /// <returns></returns>
        public static IHashObjectList GetAccountCurrency(DbHelper dbHelper)
        {
            // Only undeleted currencies are returned, with the highest cid first.
            return dbHelper.Select("SELECT cid,usercode,fullname,Sysrow,basistype,rate FROM ac_currency WHERE Deleted = 0 order by CID desc");
        }
        /// <summary>
        /// 取得系统默认本位币
        /// </summary>
        /// <param name="dbHelper"></param>
        /// <returns></returns>
        public static IHashObject GetSysBaseAccountCurrency(DbHelper dbHelper)
        {
            // The base currency is the row flagged Sysrow=1. With none, an empty HashObject is
            // returned; with several, only the first is used.
            IHashObjectList list = dbHelper.Select("SELECT distinct cid,usercode,fullname,basistype,Sysrow,rate FROM ac_currency where Sysrow=1");
            if(list.Count==0)
                return new HashObject();
            else
                return list[0];
        }
        /// <summary>
        /// 取得币别 根据币别标识
        /// </summary>
        /// <param name="dbHelper"></param>
        /// <param name="cid"></param>
        /// <returns></returns>
        public static IHashObject GetAccountCurrencyByCID(DbHelper dbHelper, int cid)
        {
            // Returns the first row for the given cid, or an empty HashObject when there is none.
            IHashObjectList list = dbHelper.Select("SELECT distinct cid,usercode,fullname,basistype,Sysrow,rate FROM ac_currency where cid=" + cid);
            if (list.Count == 0)
                return new HashObject();
            else
                return list[0];
        }
        /// <summary>
        /// 获取汇率，本位币标示
        /// </summary>
        /// <param name="cid"></param>
        /// <returns></returns>
        public static IHashObject GetAccountRateAndSysrow(DbHelper dbHelper, string cid)
        {
            dbHelper.AddParameter("@cid", cid);
            IHashObjectList list = dbHelper.Select("SELECT rate,basistype,sysrow FROM ac_currency where CID = @cid");
            
            // The first row is returned directly, so the caller is expected to pass a cid that
            // exists in ac_currency.
            return list[0];
        }
       
        /// <summary>
        /// Builds a one-level tree of the top-level accounts (ParId '00000') of the given stypeid.
        /// Each child carries its account row as Data and the row's fullname as Text, so fullname
        /// must not be null.
        /// </summary>
        public static TreeNodeData GetAccountParentList(DbHelper dbHelper, string stypeid)
        {
            dbHelper.AddParameter("@stypeid", stypeid);
            IHashObjectList List = dbHelper.Select("SELECT FullName,TypeId FROM  Ac_Account WHERE stypeid=@stypeid AND ParId='00000'");
            TreeNodeData topNode = new TreeNodeData();
            //父级结点
            for (int i = 0; i < List.Count; i++)
            {
                IHashObject row = List[i];
                //父结点
                row["checklist"] = (i == 0 ? true : false);
                TreeNodeData TopNode = new TreeNodeData();
                TopNode.Data = row;
                TopNode.Text = row["fullname"].ToString();
                topNode.AddChild(TopNode);
            }
            return topNode;
        }
        /// <summary>
        /// Same tree shape as GetAccountParentList, but built from six fixed categories. Their
        /// typename codes B, G, E, F, C and L match the codes Ac_ItemsListLineService.GetPageName
        /// turns into titles. Only B, cash and bank, starts checked.
        /// </summary>
        public static TreeNodeData GetItemsParentList()
        {
            IHashObjectList List = new HashObjectList();
            List.Add(new HashObject(new string[] { "fullname", "typename", "checklist" }, new object[] { "现金银行", "B", true }));
            List.Add(new HashObject(new string[] { "fullname", "typename", "checklist" }, new object[] { "收入", "G", false }));
            List.Add(new HashObject(new string[] { "fullname", "typename", "checklist" }, new object[] { "支出/费用", "E", false }));
            List.Add(new HashObject(new string[] { "fullname", "typename", "checklist" }, new object[] { "固定资产", "F", false }));
            List.Add(new HashObject(new string[] { "fullname", "typename", "checklist" }, new object[] { "资产", "C", false }));
            List.Add(new HashObject(new string[] { "fullname", "typename", "checklist" }, new object[] { "负债", "L", false }));

            TreeNodeData topNode = new TreeNodeData();
            //父级结点
            foreach (IHashObject row in List)
            {
                //父结点
                TreeNodeData TopNode = new TreeNodeData();
                TopNode.Data = row;
                TopNode.Text = row["fullname"].ToString();
                topNode.AddChild(TopNode);
            }
            return topNode;
        }
        public static IHashObjectList GetVoucherPeriod(DbHelper db)
        {
            return db.Select("SELECT * FROM Ac_Period ORDER BY periodid");
        }
        public static IHashObjectList GetVoucherGroup(DbHelper db)
        {
            return db.Select("SELECT * FROM Ac_Voucher_Group ");
        }

        /// <summary>
        /// Lists the distinct assist check items linked to one account: the row's stypeid must
        /// match STypeId and its typeid must match ATypeId in Ac_Account_Assist_CheckItems.
        /// </summary>
        public static IHashObjectList GetAssistItems(DbHelper db, IHashObject row)
        {
            System.Text.StringBuilder sql = new System.Text.StringBuilder();
            
            sql.Append(" SELECT distinct a.ascids,a.usercode,a.fullname FROM AC_ASSIST_CHECKITEMS a  ");
            sql.Append(" INNER JOIN Ac_Account_Assist_CheckItems  i ON a.AscIds=i.Ascids ");

            sql.Append(" WHERE i.STypeId=@stypeid AND i.ATypeId=@atypeid");

            // Missing values become empty strings, so both parameters are always bound.
            db.AddParameter("@stypeid", row.GetValue<string>("stypeid") ?? "");
            db.AddParameter("@atypeid", row.GetValue<string>("typeid") ?? "");
            return db.Select(sql.ToString());
        }
        #region 辅助核算项目
        /// <summary>
        /// 核算项目标识简单查找
        /// </summary>
        /// <param name="_params"></param>
        /// <returns></returns>
        public static IHashObjectList GetAccountIdentity(DbHelper db, IHashObject _params)
        {
            // stypeid gets an empty default through CheckSetValue before it is read. filter and
            // datafield are passed as found, and typeid is always an empty string, alongside the
            // current user's id.
            _params.CheckSetValue("stypeid", "");
            db.AddParameter("@chvOperatorID", UserInfo.UserID);
            db.AddParameter("@stypeid", _params["stypeid"]);
            db.AddParameter("@filter", _params["filter"]);
            db.AddParameter("@datafield", _params["datafield"]);
            db.AddParameter("@typeid","");
            
            return db.ProcedureSelect("Web_SearchAccount_Identity");
        }
        #endregion
    }
}
