/*
 * Fills the page context with one business partner's details. Initialize reads btypeid and stypeid
 * from the page parameters. GetContent loads the leaf partner row with its credit limit for that
 * department, and SetBTypeContext copies each field into Context, choosing client or supplier
 * labels and rights from the typeid prefix. If no row comes back, none of the partner keys are
 * set.
 */
using System;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using System.Data;

namespace CarpaServer.QP.Vch
{
	/// <summary>
	/// 往来单位详细浏览界面的后台数据交互
	/// </summary>
	[NeedLogin]
	public class QP_AttempBillShowBtypeDetailService:PageService
    {
        /// <summary>
        /// 初始化往来单位详细浏览界面的后台数据交互
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            string btypeid = PageParams.GetValue<string>("btypeid");
            string stypeid = PageParams.GetValue<string>("stypeid");
            SetBTypeContext(btypeid, stypeid);
        }

        /// <summary>
        /// 设置往来单位属性
        /// </summary>
        /// <param name="btypeid">往来单位编号</param>
        /// <param name="stypeid">当前部门编号</param>
        private void SetBTypeContext(string btypeid, string stypeid)
        {
            string adress, tel, fax, fullname, userCode, linkman, bank, bcomment, postcode, taxnumber, btypeText;
            decimal arLimit;
            bool btypeIsVisible = false;
            btypeText = "";

            #region 取得往来单位信息
            // GetContent may return no row when the id is unknown or is not a leaf (sonnum=0); the
            // page is then left without partner details.
            DataRow dr = GetContent(btypeid, stypeid);
            if (dr == null)
            {
                return;
            }
            // usercode, fullname, comment and typeid are selected without isnull, so a DBNull in
            // any of them makes its string cast throw; the other text columns arrive as empty
            // strings at worst.
            userCode = (string)dr["usercode"];
            fullname = (string)dr["fullname"];
            tel = (string)dr["tt"];
            fax = (string)dr["fax"];
            adress = (string)dr["address"];
            linkman = (string)dr["linkman"];
            postcode = (string)dr["postcode"];
            bank = (string)dr["bank"];
            taxnumber = (string)dr["taxnumber"];
            bcomment = (string)dr["comment"];
            arLimit = Convert.ToDecimal(dr["arlimit"]);
            // btypeid is taken from the row, and its first five characters decide client or
            // supplier below: an id starting "00001" counts as a client, anything else as a
            // supplier.
            btypeid = (string)dr["typeid"];
            #endregion
            //判断是否显示往来单位信息
            Context["noHaveBtype"] = (!btypeIsVisible &&
                ((AppUtils.Left(btypeid, 5) == "00001") ? Limit.LIMIT_CLIENT_BASE : Limit.LIMIT_SUPPLY_BASE)) ;
            Context["btypeIsVisible"] = (btypeIsVisible &&
                    ((AppUtils.Left(btypeid, 5) == "00001") ? Limit.LIMIT_CLIENT_BASE : Limit.LIMIT_SUPPLY_BASE)) ;

            //客户/供应商
            Context["busercode"] = userCode ;
            Context["bfullname"] = fullname ;
            Context["postcode"] = postcode ;
            Context["tt"] = tel ;
            Context["fax"] = fax ;
            Context["address"] = adress ;
            Context["linkman"] = linkman ;
            Context["taxnumber"] =  taxnumber ;
            // Formatted with two decimals, so a limit of 1500 shows as "1500.00".
            Context["arlimit"] = arLimit.ToString("0.00") ;
            Context["bank"] = bank ;
            Context["bcomment"] = bcomment ;
            Context["btypeText"] = btypeText ;
            Context["btypeFullNameText"] =  (AppUtils.Left(btypeid, 5) == "00001" )?"客户全名":"供应商名" ;
            Context["btypeUserCodeText"] =  (AppUtils.Left(btypeid, 5) == "00001" )?"客户编号":"供应商码";
            
        }

        /// <summary>
        /// 读取往来单位信息
        /// </summary>
        /// <param name="typeid">往来单位编号</param>
        /// <returns>往来单位信息</returns>
        private DataRow GetContent(string typeid, string stypeid)
        {
            DataRow dr;
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // Null ids become empty strings before they are bound.
                dbHelper.AddParameter("@stypeid", stypeid ?? string.Empty);
                dbHelper.AddParameter("@typeid", typeid ?? string.Empty);
                // Phones are joined with single spaces even when some are empty, so tel1 "t1" with
                // tel2 and tel3 empty gives "t1  ". Linkman and bank join their two parts with "/"
                // only when both are non-empty: "A" and "B" give "A/B", "A" and "" give "A".
                // ARLimit sums Credit for this partner in the given department and is 0 when there
                // is none.
                dr = dbHelper.ExecuteFirstRowSQL("select typeid,usercode,fullname,isnull(postcode,'') as postcode,isnull(TelAndAddress,'') as address, isnull(fax,'') as fax, isnull(tel1,'')+' '+isnull(tel2,'')+' '+isnull(tel3,'') as tt,"
                + "case when isnull(linkman1,'')='' or isnull(linkman2,'') ='' then isnull(linkman1,'')+isnull(linkman2,'') else isnull(linkman1,'')+'/'+isnull(linkman2,'')  end as linkman,"
                + "ARLimit = (SELECT TOP 1 ISNULL(sum(Credit),0) FROM BType_Credit WHERE BTypeId = BType.TypeId AND STypeId = @stypeid),"
                + "isnull(taxnumber,'') as taxnumber,"
                + "case when isnull(Bank,'')='' or isnull(BankAndAcount,'')='' then isnull(Bank,'')+isnull(BankAndAcount,'') else isnull(Bank,'')+'/'+isnull(BankAndAcount,'') end as bank ,comment from btype where typeid=@typeid and sonnum=0");
                return dr;
            }
        }

	}
	
	
}
