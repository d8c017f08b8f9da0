/*
 * Sets up the line-style stock page. Initialize stores a StockStatusLineDataSource built on the
 * page parameters in Context, together with visibility flags for the page. Most of these flags
 * combine the operator's stockStatus field rights from OperatorBillAuthority with settings such as
 * double-unit mode and the showkcinfo switch.
 */
using System;
using Galbenia.XiWa.Script;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using CarpaServer.Service;

namespace CarpaServer.Stock {
	/// <summary>
	/// 联系线形查询页面请求处理程序
	/// </summary>
	[NeedLogin]	
	public class StockStatusLineService : PageService {
		/// <summary>
		/// 设置初始化待绑定的数据源
		/// </summary>
		public override void Initialize() {
			base.Initialize();
            // The data source gets the same PageParams object, so the defaults it writes land in
            // this page's parameters.
            Context["StockStatusLineDataSource"] = new StockStatusLineDataSource(this.PageParams);
            Context["IsVisibleDetail"] = Limit.LIMIT_GOODS_SEARCH_DETAIL_QUERY;
            Context["btnSerialShow"] = AppUtils.CheckCanSerial() && Limit.LIMIT_SERIAL_DEAL;
            // True only when showkcinfo is "1" and AppUtils.productName equals one of the two
            // listed names. It controls the jj, jc and sjczkc flags below.
            Context["showOtherJc"] = this.PageParams["showkcinfo"].ToString() == "1" && (AppUtils.productName == "V3" || AppUtils.productName == "A8");//仅限V3，A8启用
            Context["gridSort"] = !UserConfig.DoubleUnit;
            OperatorBillAuthority billAuth = new OperatorBillAuthority(UserInfo.UserID, "stockStatus");
            Context["qtyVisible"] = billAuth.CanShow("qty");
            // kunitrate needs its own right and the qty right, and is shown only in double-unit
            // mode.
            Context["kunitrateVisible"] = billAuth.CanShow("kunitrate") && billAuth.CanShow("qty") && UserConfig.DoubleUnit;
            Context["jjVisible"] = billAuth.CanShow("jj") && Convert.ToBoolean(Context["showOtherJc"]);
            Context["jcVisible"] = billAuth.CanShow("jc") && Convert.ToBoolean(Context["showOtherJc"]);
            Context["sjczkcVisible"] = billAuth.CanShow("sjczkc") && Convert.ToBoolean(Context["showOtherJc"]);
            Context["priceVisible"] = billAuth.CanShow("price");
            Context["totalVisible"] = billAuth.CanShow("total");
            // These three flags use ShowOther instead of showOtherJc, so they do not depend on the
            // product name but do need ktypeid to be empty.
            Context["stwjsVisible"] = billAuth.CanShow("stwjs") && ShowOther;
            Context["wtwjsVisible"] = billAuth.CanShow("wtwjs") && ShowOther;
            Context["sjyykcVisible"] = billAuth.CanShow("sjyykc") && ShowOther;
            Context["ifDoubleUnitAndQty"] = UserConfig.DoubleUnit && billAuth.CanShow("qty");
            Context["ifDoubleUnitAndDwgx"] = UserConfig.DoubleUnit && billAuth.CanShow("dwgx") && UserConfig.IfUsePUnitRate;
        }

        /// <summary>
        /// True when showkcinfo is "1" and ktypeid is an empty string. For example, any non-empty
        /// ktypeid hides the stwjs, wtwjs and sjyykc columns.
        /// </summary>
        public bool ShowOther
        {
            get
            {
                return this.PageParams["showkcinfo"].ToString() == "1" && this.PageParams["ktypeid"].ToString() == "";
            }
        }
	}
}
