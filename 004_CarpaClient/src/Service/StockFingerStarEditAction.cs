/*
 * Edits a batch stock entry made of batch number, quantity, price and total, then saves it through
 * the service. Initialize copies page parameters into form fields and hides panels according to
 * costing mode and edition. Without the cost-price permission it masks price and total. Three
 * change handlers keep quantity, price and total consistent with each other. doOk validates the
 * row, derives price from total over quantity and sends it; the form closes only after a
 * successful reply.
 */
using System;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using CarpaClient.Service;
using CarpaServer.Service.Proxy;
using Galbenia.Windows;
using Galbenia.Windows.Gaml;
using Carpa.Collections;
using SelneFen.Service;
namespace CarpaClient.Service
{
	/// <summary>
	/// GAML页面<see cref="StockFingerStarEditForm"/>的控制器。
	/// </summary>
	public class StockFingerStarEditAction: PageAction<StockFingerStarEditForm, StockFingerStarEditServiceProxy>
	{
		#region Action 事件处理

		/// <summary>
		/// 初始化 GamlAction。
		/// </summary>
		public override void Initialize()
		{
			base.Initialize();
			// A missing parameter becomes an empty string rather than null.
			Form.ptypeid.Value=PageParams.GetValue<string>("ptypeid","");
			Form.ktypeid.Value = PageParams.GetValue<string>("ktypeid","");
			Form.goodsOrder.Value = PageParams.GetValue<string>("goodsOrder","");
			SetCostingIsVisible(PageParams);
			Form.type.Value = PageParams.GetValue<string>("type", "");
			// The flag is stored on the form as "1" or "0" so doOk can read it back from the form
			// as a string.
			Form.allowNegativeStock.Value = SysData.AllowNegativeStock ? "1" : "0";
			// "****" covers price and total without the permission. doPriceChange and
			// doTotalChange clear ReplaceText, so editing either field unmasks both.
			Form.Ptypprice.ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
			Form.Ptyptotal.ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
			validdateCheck();
		}
		
		
		/// <summary>
		/// When Costing is 0, the production and valid date panels are hidden, and the batch number
		/// becomes read-only for type "M". A "showprice" parameter presets the price and hides both
		/// the price and total fields.
		/// </summary>
		private void SetCostingIsVisible(IHashObject PageParams)
		{
			
			if (SysData.Costing == 0)
			{
				Form.producedatePannel.IsVisible = false;
				Form.validdatePannel.IsVisible = false;
				Form.goodsnumber.IsReadOnly = PageParams.GetValue<string>("type", "") == "M";
			}
			if (PageParams.ContainsKey("showprice"))
			{
				Form.Ptypprice.Value = PageParams.GetValue<decimal>("showprice");
				Form.Ptypprice.IsVisible = false;
				Form.Ptyptotal.IsVisible = false;
			}
		}
		private void validdateCheck()
		{
			// The valid date panel is hidden only when produceName is "QP".
			if (AppUtilsClient.produceName != "QP") return;
			Form.validdatePannel.IsVisible = false;
		}
		#endregion
		
		#region Form 界面事件处理
		/// <summary>
		/// 处理 “确定" 的单击事件。
		/// </summary>
		public void doOk(object sender, EventArgs e)
		{
			UIUtils.CheckError(string.IsNullOrEmpty(Form.goodsnumber.Value.ToString()), "批号不能为空！");
			string allowNegativeStock = Form.allowNegativeStock.Value.ToString();
			var row = Form.SaveData();
			// Missing values default to "0" so the decimal checks below compare against zero
			// instead of reading null.
			if (row["qty"] == null) row["qty"] = "0";
			if (row["price"] == null) row["price"] = "0";
			if (row["total"] == null) row["total"] = "0";
			UIUtils.CheckError(row.GetValue<decimal>("qty") == 0, "必须录入数量且数量必须是不为0的数字！");
			// The negative checks on quantity, price and total apply only when negative stock is
			// disallowed; a negative price is checked again below in every case.
			if (allowNegativeStock == "0")
			{
				UIUtils.CheckError(row.GetValue<decimal>("qty") < 0, "系统不允许负库存，数量不能为负！");
				UIUtils.CheckError(row.GetValue<decimal>("price") < 0, "系统不允许负库存，单价不能为负！");
				UIUtils.CheckError(row.GetValue<decimal>("total") < 0, "系统不允许负库存，金额不能为负！");
			}
			UIUtils.CheckError(row.GetValue<decimal>("price") < 0, "系统不允许输入负的单价！\n请重新输入。");
			// Quantity and total must share a sign: qty -2 with total 10 is rejected, while a
			// total of 0 passes.
			if (row.GetValue<decimal>("qty") < 0 && row.GetValue<decimal>("total") > 0 || row.GetValue<decimal>("qty") > 0 && row.GetValue<decimal>("total") < 0) UIUtils.CheckError(true, "金额与数量必须同号！\n请重新输入。");
			// Price is recomputed as total divided by quantity, with roundTo applied at the 10000
			// scale and then to 4 places. For example, total 10 and qty 3 give 3.3333 when roundTo
			// keeps four places.
			row["price"] = Math.roundTo(Math.roundTo(row.GetValue<decimal>("total") / row.GetValue<decimal>("qty") * 10000, 4) / 10000, 4);//单价根据金额重新计算
			Service.StockFingerStarEditSave(row, DRow =>
			{
				// This tests "re" on the reply: the reply's message is always shown, and the form
				// closes only after a success and after the user dismisses the message.
				if (DRow.GetValue<int>("re") == 0) MessageBox.Show(DRow["msg"].ToString(), () =>
				{
					Form.DoOk();
				});
				else MessageBox.Show(DRow["msg"].ToString());
			});
		}

		/// <summary>
		/// 处理 “数量" 的更改事件。
		/// </summary>
		public void doQtyChange(object sender, EventArgs e)
		{
			// The total is derived from quantity and price, then price is re-derived from that
			// rounded total, so the pair shown always matches.
			var row = Form.SaveData(false,true);
			if (row["qty"] == null) row["qty"] = "0";
			if (row["price"] == null) row["price"] = "0";
			if (row["total"] == null) row["total"] = "0";
			// Total is computed at the 100 scale and rounded with 0 places, keeping cents: qty 3 ×
			// price 2.5 gives 750 / 100 = 7.5.
			row["total"] = Math.roundTo(row.GetValue<decimal>("qty") * row.GetValue<decimal>("price") * 100, 0) / 100;
			
			// Division is skipped when quantity is zero, and the previous price is kept.
			if (row.GetValue<decimal>("qty") != new decimal(0))
			{
			    row["price"] = Math.roundTo(row.GetValue<decimal>("total") / row.GetValue<decimal>("qty") * 10000, 4) / 10000;//单价根据金额重新计算
			}
			Form.Ptyptotal.Value = row["total"];
			Form.Ptypprice.Value = row["price"];
		}

		/// <summary>
		/// 处理 “单价" 的更改事件。
		/// </summary>
		public void doPriceChange(object sender, EventArgs e)
		{
			var row = Form.SaveData();
			if (row["qty"] == null) row["qty"] = "0";
			if (row["price"] == null) row["price"] = "0";
			if (row["total"] == null) row["total"] = "0";
			// A price change keeps the entered price and recalculates only the total.
			row["total"] = Math.roundTo(row.GetValue<decimal>("qty") * row.GetValue<decimal>("price") * 100, 0) / 100;
            // Editing price unlocks and unmasks both price and total, overriding the mask set in
            // Initialize.
            Form.Ptypprice.IsReadOnly = false;
            Form.Ptypprice.ReplaceText = null;
            Form.Ptyptotal.IsReadOnly = false;
            Form.Ptyptotal.ReplaceText = null;
			Form.Ptyptotal.Value = row["total"];
			Form.Ptypprice.Value = row.GetValue<decimal>("price");
		}

		/// <summary>
		/// 处理 “金额" 的更改事件。
		/// </summary>
		public void doTotalChange(object sender, EventArgs e)
		{
			var row = Form.SaveData();
			if (row["qty"] == null) row["qty"] = "0";
			if (row["price"] == null) row["price"] = "0";
			if (row["total"] == null) row["total"] = "0";

			// A total change keeps the total and derives the price. With qty 0 the price is left
			// unchanged.
			if (row.GetValue<decimal>("qty") !=new decimal(0))
		    {
			     row["price"] = Math.roundTo(row.GetValue<decimal>("total") / row.GetValue<decimal>("qty") * 10000, 4) / 10000;//单价根据金额重新计算
		    }

            Form.Ptypprice.IsReadOnly = false;
            Form.Ptypprice.ReplaceText = null;
            Form.Ptyptotal.IsReadOnly = false;
            Form.Ptyptotal.ReplaceText = null;
			Form.Ptypprice.Value = row["price"];
			Form.Ptyptotal.Value = row.GetValue<decimal>("total");

		}
		#endregion
		#region Construction 构造函数
		public StockFingerStarEditAction(StockFingerStarEditForm form)
				:base(form)
		{

		}

		public StockFingerStarEditAction()
		{

		}
		#endregion

		protected override StockFingerStarEditForm CreateForm()
		{
			return GamlReader.LoadForm<StockFingerStarEditForm>("Service/StockFingerStarEdit.gaml");
		}
	}
}
