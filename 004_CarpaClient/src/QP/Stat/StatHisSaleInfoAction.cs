/*
 * Runs a paged grid query over history records filtered by date range, ptype, btype and stype.
 * Initialize sets control visibility, price masking and the btype selector from SysData, Limit and
 * UserConfig. doFormLoaded clears the stype selector when the page was opened without a stype.
 * doQuery merges the form's current inputs into a copy of the pager's existing query parameters
 * and refreshes the grid. Bill display and row tooltips are handed to traveler helpers, which
 * receive the grid or the raw event.
 */
using Galbenia.Common;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Carpa.Net;
using CarpaClient.Plug;
using CarpaServer.QP.Stat;
using CarpaServer.QP.Stat.Proxy;
using Galbenia.Windows.Common;
using CarpaServer.Common;
using CarpaClient.QP;

namespace CarpaClient.QP.Stat
{
	public class StatHisSaleInfoAction : PageAction<StatHisSaleInfoForm, StatHisSaleInfoServiceProxy>
	{
		#region 生命周期
		public override void Initialize()
		{
			base.Initialize();
            // The stype selector and the grid's stypeid column are shown or hidden together, and
            // both follow SysData.IfSType.
            Form.stypeFullName.IsVisible = SysData.IfSType;
            Form.grid.Columns["stypeid"].IsVisible = SysData.IfSType;
	        // Without the LIMIT_GOODS_BASEUNITPRICE right, the price column gets "****" as its
	        // replacement text.
	        Form.grid.Columns["price"].ReplaceText = Limit.LIMIT_GOODS_BASEUNITPRICE?"":"****";
            // UserConfig.BtypeAll picks the lookup type of the btype selector: "rsbtype" when it
            // is set, "rsjtype" otherwise.
            Form.btypeFullName.TypeName = UserConfig.BtypeAll ? "rsbtype" : "rsjtype";
		}
		#endregion

		#region 事件执行

        public void doQuery(object sender, System.EventArgs e)
        {
			IHashObject param = Form.SaveData();
            // Cloning keeps every other key the pager already uses, and the overlay below changes
            // only the copy, not the pager's own QueryParams object.
            IHashObject rParams = Form.grid.Pager.QueryParams.Clone();
			// Both dates are sent as strings formatted by DateUtils rather than as the raw values
			// from SaveData.
			rParams["startdate"] = DateUtils.DateToStr(param["startdate"]);
            rParams["enddate"] = DateUtils.DateToStr(param["enddate"]);
			rParams["ptypeid"] = param["ptypeid"];
			rParams["btypeid"] = param["btypeid"];
	        // stypeid comes straight from the selector's Value, not from the SaveData result.
	        rParams["stypeid"] = Form.stypeFullName.Value;
            Form.grid.Pager.Refresh(rParams);
        }

        public void doShowBill(object sender, System.EventArgs e)
        {
            ShowBillTraveler showBillTraveler = new ShowBillTraveler(EShowBillModel.AuditBill);
            showBillTraveler.ShowBill(Form.grid,0);
        }

        public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            SetTipDetailTraveler setModel = new SetTipDetailTraveler();
            // SetTipDetailTraveler fills the row tooltip detail from the untouched sender and
            // event args.
            setModel.Set(sender, e);
        }


        #endregion 事件分发

        #region 抽象方法实现
        protected override StatHisSaleInfoForm CreateForm()
        {
            return GamlReader.LoadForm<StatHisSaleInfoForm>("QP/Stat/StatHisSaleInfo.gaml");
        }

        #endregion

        #region 构造函数

        public StatHisSaleInfoAction(StatHisSaleInfoForm form)
			: base(form)
		{
		}

        public StatHisSaleInfoAction()
            : base()
        {
        }

		#endregion 构造函数

        public void doFormLoaded(object sender, System.EventArgs e)
        {
            if (string.IsNullOrEmpty(PageParams["stypeid"].ToString()))
            {
                // Both Value and Text are cleared, so the selector neither keeps a stale id nor
                // shows a leftover name.
                Form.stypeFullName.Value = "";
                Form.stypeFullName.Text = "";
            }
        }
    }
}
