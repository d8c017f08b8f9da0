/*
 * Backs a login-only line list of goods member settings. Initialize exposes the data source, a
 * show flag and a permission flag. DelVipCard deletes by nid through Gp_DelVipCardNo and returns
 * the procedure's return value. The data source defaults ptypeid and blanks the code and name
 * filters. Its helper calls Web_nVipGoodsSign and then adds five string display columns to every
 * row.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

namespace CarpaServer.Nvip {
	[NeedLogin]
	public class VipSpXxSetLineService: PageService {
		public override void Initialize() {
			base.Initialize();
			Context["VipSpXxSetLineDataSource"] = new VipSpXxSetLineDataSource(PageParams);
            // show is true only when the text of ptypeinfo is exactly "1".
            Context["show"] = PageParams["ptypeinfo"].ToString() == "1";
            Context["showmod"] = Limit.LIMIT_VIPGOODSINFO_EDIT ? true : false;//商品权限,多人行,编辑会员商品信息权限设置

            Context["repname"] = AppUtils.productName == "V3"? "商品会员信息线性表": "商品会员信息线性表";
		}
        [WebMethod]
        public int DelVipCard(string nid) {
            int result = 0;
            using (DbHelper dbHelper = AppUtils.CreateDbHelper()) {
                dbHelper.AddParameter("@nid", nid);
                try {
                    // result is passed by ref and receives the procedure's return value, which the
                    // method then returns.
                    dbHelper.ExecuteProcedureAndReturnValue("Gp_DelVipCardNo", ref result);
                }
                catch (Exception) {
                    // Any database error is replaced by a fixed message, so the original exception
                    // details never reach the caller.
                    throw new Exception("执行算法出错！");
                }

            }
            return result;
        }
	}

	[Serializable]
	public class VipSpXxSetLineDataSource: XWDbPagerDataSource {
		public VipSpXxSetLineDataSource(IHashObject pageParams)
			: base(UserInfo.ConnectionString) {
			this.queryParams = pageParams;
			AppUtils.setDefaultValue(queryParams, "ptypeid", UserInfo.PublicManPty);
			// usercode and fullname are always overwritten with empty strings, so values sent for
			// them never reach the query.
			queryParams["usercode"] = "";
			queryParams["fullname"] = "";
		}

		protected override DataTable DoQuery(DbHelper dbHelper) {
			VipSpXxSetLineDataSourceHelper helper = new VipSpXxSetLineDataSourceHelper(dbHelper);
			
            return helper.DoQuery(queryParams);
		}
	}

	public class VipSpXxSetLineDataSourceHelper {
		DbHelper dbHelper;
		public VipSpXxSetLineDataSourceHelper(DbHelper dbHelper) {
			this.dbHelper = dbHelper;
		}

		public DataTable DoQuery(IDictionary<string, object> queryParams) {
			return GetResultDataTable(dbHelper.ExecuteProcedure("Web_nVipGoodsSign", UserInfo.UserID, queryParams["ptypeid"],
            queryParams["usercode"], queryParams["fullname"],0));
		}
        public DataTable GetResultDataTable(DataTable dt) {
            // The n-prefixed columns are strings so that they can hold an empty string, which a
            // decimal column cannot.
            dt.Columns.Add("nvipdiscount1", typeof(string));
            dt.Columns.Add("nvipdiscount2", typeof(string));
            dt.Columns.Add("nvipdiscount3", typeof(string));
            dt.Columns.Add("nvipdiscount4", typeof(string));
            dt.Columns.Add("nvipprice", typeof(string));
            foreach (DataRow dr in dt.Rows) {
                // An empty title is replaced with a fixed label.
                if (dr["title"].ToString() == "") {
                    dr["title"] = "不积分";
                }
                // -1 marks a value that should display as blank. For example, vipdiscount1 = -1
                // gives nvipdiscount1 = "", while 0.85 is copied as it is. A DBNull here makes
                // Convert.ToDecimal throw, so the procedure must return numbers in these columns.
                if (Convert.ToDecimal(dr["vipdiscount1"]) == -1) {
                    dr["nvipdiscount1"] = "";
                }
                else {
                    dr["nvipdiscount1"] = dr["vipdiscount1"];
                }
                if (Convert.ToDecimal(dr["vipdiscount2"]) == -1) {
                    dr["nvipdiscount2"] = "";
                }
                else {
                    dr["nvipdiscount2"] = dr["vipdiscount2"];
                }
                if (Convert.ToDecimal(dr["vipdiscount3"]) == -1) {
                    dr["nvipdiscount3"] = "";
                }
                else {
                    dr["nvipdiscount3"] = dr["vipdiscount3"];
                }
                if (Convert.ToDecimal(dr["vipdiscount4"]) == -1) {
                    dr["nvipdiscount4"] = "";
                }
                else {
                    dr["nvipdiscount4"] = dr["vipdiscount4"];
                }
                if (Convert.ToDecimal(dr["vipprice"]) == -1) {
                    dr["nvipprice"] = "";
                }
                else {
                    // Zero is written as the literal "0" instead of being copied. A decimal 0.00
                    // would otherwise turn into the text "0.00", while 12.50 is still copied as
                    // "12.50".
                    if (Convert.ToDecimal(dr["vipprice"]) == 0) dr["nvipprice"] = "0";
                    else dr["nvipprice"] = dr["vipprice"];
                }
            }

            return dt;
        }
	}
}
