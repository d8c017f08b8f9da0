/*
 * Builds the subsidiary-ledger report page. Initialize loads the account tree for the requested
 * filters, picks a default account from that tree, queries the ledger rows for it, and fills
 * Context with the tree, a currency column map and header texts for unit, period, currency and
 * bill dates. GetTreeList both returns the tree and sets the defaultAccount field, and Initialize
 * reads that field afterwards, so the tree must be built first. GetDataSource, GetVgid and
 * GetFperiodByDate are also web methods the page can call later, and each opens its own DbHelper
 * in a using block.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using System;
using System.Collections.Generic;
using System.Data;

namespace CarpaServer.Account
{
    [NeedLogin]
    public class SubsidiaryLedgerService : PageService
    {
        /// <summary>
        /// 显示账表页面，对页面参数的处理
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            
            //对页面参数的处理
            Context["treelist"] = GetTreeList(GetPageParams());
            Context["dyncol"] = GetDynCols();
            
            // defaultAccount is assigned only inside GetTreeList, so the tree must be built before
            // this check. An atypeid of -1 means the tree gave no account to show. It is stored as
            // a number and compared through its text, and in that case the ledger list is left
            // null instead of running the query.
            if (!defaultAccount["atypeid"].ToString().Equals("-1"))
            {
                // defaultAccount is a copy of PageParams plus atypeid, not the GetPageParams
                // result, so it carries no chvOperatorID; GetDataSource sets Flag on it itself.
                Context["list"] = GetDataSource(defaultAccount);
                Context["atypeid"] = defaultAccount["atypeid"].ToString();
            }

            else
                Context["list"] = null;


            // BindData runs last and reads PageParams directly; it also rebuilds cidDic through
            // GetCidName.
            BindData();
        }

        /// <summary>
        /// Page parameters plus the chosen atypeid; a new object is created on every GetTreeList
        /// call, and the field is null before the first one.
        /// </summary>
        private IHashObject defaultAccount;

        /// <summary>
        /// Maps currency cid text to its display name, including the extra keys 0 and -1; rebuilt
        /// by GetCidName on each BindData.
        /// </summary>
        private Dictionary<string, string> cidDic;

        /// <summary>
        /// 获取页面参数
        /// </summary>
        /// <returns>返回经过处理的参数</returns>
        private IHashObject GetPageParams()
        {
            IHashObject o = new HashObject();
            PageParams.CopyTo(o);
            // The operator id is added only to this copy, which feeds the tree procedure;
            // PageParams itself keeps no chvOperatorID.
            o["chvOperatorID"] = UserInfo.UserID;
            //当期 = 1  累计 = 2
            if (o.GetValue<bool>("period"))
            {
                o["Flag"] = 1;
            }
            else
            {
                o["Flag"] = 2;
            }

            return o;
        }

        /// <summary>
        /// 获取树的数据源  这本质就是个TREE数据表
        /// </summary>
        /// <param name="o"></param>
        /// <returns></returns>
        private object GetTreeList(IHashObject o)
        {
            using (DbHelper dbh = AppUtils.CreateDbHelper())
            {
                // The procedure receives every page parameter plus chvOperatorID and Flag as
                // inputs.
                DataTable dt = dbh.ExecuteProcedure("WEB_QueryACTree", o);
                // Recreated on each call so that atypeid reflects only this query's rows.
                defaultAccount = new HashObject();
                PageParams.CopyTo(defaultAccount);
                // Detail view is chosen when isdetail reads "true" in any letter case or when
                // isdetail1 is true; isdetail1 also turns on the skipping of five-character rows
                // in AddChild.
                if (o.GetValue<string>("isdetail").ToLower().Equals("true") || o.GetValue<bool>("isdetail1", false))
                {
                    // In detail view the tree is a fixed six-category root, and each queried row
                    // becomes a flat child of the category its typeid begins with. The first row
                    // becomes the default account, or -1 when the result is empty.
                    TreeNodeData root = GetDetailRootTree();
                    IHashObjectList list = DataTableToObjectList(dt);
                    if (list.Count > 0)
                        defaultAccount["atypeid"] = list[0]["typeid"];
                    else
                        defaultAccount["atypeid"] = -1;
                    foreach (TreeNodeData tnd in root.ChildNodes)
                        AddChild(tnd, list, o.GetValue<bool>("isdetail1", false));

                    return root;
                }
                else
                {
                    //由于传过来的参数可能是所有科目所有币种，所以经过查询得到的转出的tree数据表是个展开状态
                    if (dt.Rows.Count > 6)
                    {
                        // Only results of more than six rows get a default account here: the first
                        // leaf row (sonnum=0) if there is one, otherwise the first row. Six or
                        // fewer rows leave atypeid at -1.
                        DataRow[] rows = dt.Select("sonnum=0 ");
                        if (rows.Length > 0)
                            defaultAccount["atypeid"] = rows[0]["typeid"];
                        else
                            defaultAccount["atypeid"] = dt.Rows[0]["typeid"];
                    }
                    else
                        defaultAccount["atypeid"] = -1;
                    // The flat table goes to DbTreeDataSource with fullname as text, typeid as key
                    // and parid as parent, rooted at typeid "00000".
                    return new DbTreeDataSource(dt, "fullname", "typeid", "parid", "00000");
                }
            }
        }

        /// <summary>
        /// 如果是详细视图，获取根节点上挂的树
        /// </summary>
        /// <returns></returns>
        private TreeNodeData GetDetailRootTree()
        {
            IHashObjectList list = new HashObjectList();
            // All categories hang off parent "00000". List order sets the display order, so code
            // 00006 appears third and 00003 last. Each node's Data is the five-character code
            // string that AddChild matches against.
            list.Add(new HashObject(new string[] { "fullname", "typeid", "parid" }, new object[] { "资产", "00001", "00000" }));
            list.Add(new HashObject(new string[] { "fullname", "typeid", "parid" }, new object[] { "负债", "00002", "00000" }));
            list.Add(new HashObject(new string[] { "fullname", "typeid", "parid" }, new object[] { "共同", "00006", "00000" }));
            list.Add(new HashObject(new string[] { "fullname", "typeid", "parid" }, new object[] { "权益", "00005", "00000" }));
            list.Add(new HashObject(new string[] { "fullname", "typeid", "parid" }, new object[] { "成本", "00004", "00000" }));
            list.Add(new HashObject(new string[] { "fullname", "typeid", "parid" }, new object[] { "损益", "00003", "00000" }));
            TreeNodeData root = new TreeNodeData();
            foreach (IHashObject o in list)
            {
                TreeNodeData tnd = new TreeNodeData();
                tnd.Text = o["fullname"].ToString();
                tnd.Data = o["typeid"].ToString();
                root.AddChild(tnd);
            }
            return root;
        }

        /// <summary>
        /// 将DataTable转成IHashObjectList 因为TREE的数据源是IHashObjectList
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        private IHashObjectList DataTableToObjectList(DataTable dt)
        {
            // A null table gives null; otherwise the list holds one HashObject per row, in row
            // order.
            if (dt == null) return null;
            IHashObjectList list = new HashObjectList();
            foreach (DataRow dr in dt.Rows)
                list.Add(DataRowToHashObject(dr));
            return list;
        }

        private IHashObject DataRowToHashObject(DataRow dr)
        {
            if (dr == null) return null;
            IHashObject o = new HashObject();
            foreach (DataColumn dc in dr.Table.Columns)
                o[dc.Caption] = dr[dc.Caption] is DBNull ? null : dr[dc.Caption];
            return o;
        }

        private void AddChild(TreeNodeData tnd, IHashObjectList list, Boolean isChuantou)
        {
            // A category node's Data is its five-character code, for example "00001".
            string typeid = tnd.Data.ToString();
            foreach (IHashObject o in list)
            {
                // When isChuantou is true, rows whose typeid is exactly five characters are
                // skipped; these are the category-level rows. Otherwise such a row matches its own
                // code and is listed as a child of its category.
                if (isChuantou && o.GetValue<string>("typeid").Length == 5)
                    continue;
                // Rows are matched on the first five characters of typeid: "0000100003" gives
                // "00001" and lands under that category. A typeid shorter than five characters
                // makes Substring throw ArgumentOutOfRangeException.
                string Oid = o.GetValue<string>("typeid").Substring(0, 5);
                if (typeid.Equals(Oid))
                {
                    string nodeText = o.GetValue<string>("fullname");
                    // Child nodes keep the whole row as Data, while category nodes keep only the
                    // code string.
                    TreeNodeData ctnd = new TreeNodeData() { Text = nodeText, Data = o };
                    tnd.AddChild(ctnd);
                }
            }
        }

       

        /// <summary>
        /// 供特色代理调用
        /// </summary>
        /// <param name="o"></param>
        /// <returns></returns>
        [WebMethod, NeedSyncProxy]
        public DataTable GetDataSource(IHashObject o)
        {
            using (DbHelper dbh = AppUtils.CreateDbHelper())
            {
                int cid = o.GetValue<int>("cid");
                // Flag is derived here too, because this method receives parameter sets that never
                // went through GetPageParams, such as defaultAccount; the passed object is
                // modified in place.
                if (o.GetValue<bool>("period"))
                    o["Flag"] = 1;
                else
                    o["Flag"] = 2;
                // cid 0 and -1 are the two extra currency choices GetCidName adds, and both use
                // the all-currency procedure; any real currency id uses the single-currency one.
                if (cid == 0 || cid == -1)
                    return dbh.ExecuteProcedure("Web_SubsidiaryLedgerAllQuery", o);
                else
                    return dbh.ExecuteProcedure("Web_SubsidiaryLedgerQuery", o);
            }
        }

        /// <summary>
        /// 显示列信息-币种 
        /// </summary>
        /// <returns></returns>
        private static IHashObject GetDynCols()
        {
            using (DbHelper dbh = AppUtils.CreateDbHelper())
            {
                // Reads every currency row with no deleted filter, unlike GetCidName. Keys are
                // display names and values are user codes; when a name repeats, the last row's
                // code is kept.
                DataTable dt = dbh.ExecuteSQL("select usercode,fullname from ac_currency");
                IHashObject o = new HashObject();
                foreach (DataRow dr in dt.Rows)
                    o[dr["fullname"].ToString()] = dr["usercode"];
                return o;
            }
        }

        /// <summary>
        /// 页面绑定数据
        /// </summary>
        private void BindData()
        {
            //单位
            Context["branch"] = PageParams["sfullname"];
            //绑定期间
            string ps = PageParams["fperiodstart"].ToString();
            string pe = PageParams["fperiodend"].ToString();
            string year = PageParams["year"].ToString();
            // Equal start and end give a single period, such as year + "年第3期"; otherwise a range
            // such as year + "年第1-3期".
            if (ps.Equals(pe))
                Context["period"] = year + "年第" + ps + "期";
            else
                Context["period"] = year + "年第" + ps + "-" + pe + "期";
            // cidDic must be filled before the lookup below; a cid that is not in it makes the
            // dictionary indexer throw KeyNotFoundException.
            GetCidName();
            //绑定币种
            Context["currency"] = cidDic[PageParams["cid"].ToString()];
            //绑定单据日期
            Context["billdatetime"] = PageParams.GetValue<DateTime>("billdatestart").ToString("yyyy-MM-dd") + "至" + PageParams.GetValue<DateTime>("billdateend").ToString("yyyy-MM-dd");
        }

        private void GetCidName()
        {
            // A new dictionary on each call, so repeated calls do not collide with keys added
            // earlier.
            cidDic = new Dictionary<string, string>();
            using (DbHelper dbh = AppUtils.CreateDbHelper())
            {
                DataTable dt = dbh.ExecuteSQL("SELECT FULLNAME,CID FROM AC_CURRENCY WHERE DELETED=0");
                foreach (DataRow dr in dt.Rows)
                {
                    {
                        cidDic.Add(dr["cid"].ToString(), dr["fullname"].ToString());
                    }
                }
            }
            // The extra keys are added after the query. A table row whose cid text is already "0"
            // or "-1" would make Add throw ArgumentException, as would any repeated cid.
            cidDic.Add("0", "所有币种");
            cidDic.Add("-1", "综合本位币");
        }

        /// <summary>
        /// 根据vgid的名称，查出vgid的数值
        /// </summary>
        /// <param name="vgidName">凭证类型名称</param>
        /// <returns></returns>
        [WebMethod,NeedSyncProxy]
        public string GetVgid(string vgidName)
        {
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                db.AddParameter("@vgidName", vgidName);
                // The name is sent as a parameter. When the scalar comes back null, the caller
                // gets an empty string rather than null.
                object o = db.ExecuteScalerSQL("SELECT vgid FROM dbo.Ac_Voucher_Group where fullname=@vgidName");
                if (o == null)
                    return string.Empty;
                else
                    return o.ToString();
            }
        }

        /// <summary>
        /// 根据日期找期间
        /// </summary>
        /// <param name="date">日期 yyyy-MM-dd</param>
        /// <returns>期间</returns>
        [WebMethod,NeedSyncProxy]
        public int GetFperiodByDate(string date)
        {
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                db.AddParameter("@date", date);
                // A period matches when the date lies within FBegin..FEnd inclusive, and with no
                // match the result is 0. The database compares the date string, so it must be in a
                // form the database can convert, such as yyyy-MM-dd.
                object o = db.ExecuteScalerSQL("SELECT FPeriod FROM dbo.Ac_Period WHERE FBegin<=@date AND FEnd>=@date ");
                if (o != null)
                    return int.Parse(o.ToString());
                return 0;
            }
        }
    }
}
