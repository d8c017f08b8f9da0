/*
 * Query-input page for coupon branch allotment. It defaults the range to SysData.MothFirstDay
 * through SysData.CruDate with no branch chosen. On confirm it either hands back to its caller or
 * opens the allotment list with the entered values.
 */
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Coupon.Proxy;

namespace CarpaClient.Coupon {
	/// <summary>
	/// 优惠券配送分店分配 分店分配输入查询--操作类
	/// </summary>
	public class CouponStypeAllotFhInputAction : ReportBasePager<CouponStypeAllotFhInputForm, CouponStypeAllotFhInputServiceProxy> {

		public CouponStypeAllotFhInputAction(CouponStypeAllotFhInputForm form) : base(form) {
		}

		public CouponStypeAllotFhInputAction() {
		}

		protected override CouponStypeAllotFhInputForm CreateForm() {
			return GamlReader.LoadForm<CouponStypeAllotFhInputForm>("Coupon/CouponStypeAllotFhInput.gaml");
		}

		#region Override Methods
		public override void Initialize() {
			base.Initialize();
			this.Form.startdate.Text = SysData.MothFirstDay;
			this.Form.enddate.Text = SysData.CruDate;
			this.Form.stypeIn.Value = "";
			this.Form.stypeIn.Text = "";
		}
		#endregion

		/// <summary>
		/// 查询
		/// </summary>
		internal void doConfirm(object sender, System.EventArgs e) {
			var frmData = this.Form.SaveData(false, true);
			// When the user config keeps input, the entries are saved as the default scheme before
			// the page moves on.
			if (UserConfig.saveinput) {
				schemeEvent.DefaultSchemeRegClick(true);
			}
			//先判断弹出还是替换
			if (this.PageParams.GetValue<string>("OpenType", "0") == "1") {
				this.Form.DoOk();
			} else {
				PageAction action = ObjFty.New<CouponStypeAllotFhListAction>();
				frmData.CopyTo(action.PageParams);
				action.ExecuteMDI();
				this.Form.Close();
			}
		}
	}
}
