/*
 * Edits one opening stock entry. Initialize copies the negative-stock setting into a form field
 * and sets whether the OK button and rate list can be used from ServerContext. A unit change
 * rescales the quantity by the old and new unit rates, with ptypeunits holding the rate of the
 * unit the quantity is currently in. doOk checks the account and the sign of the quantity, then
 * sends the form data merged with PageParams to the service.
 */
using System;
using System.Collections.Generic;
using CarpaServer.Service;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Carpa.Collections;
using CarpaClient.Utils;

namespace CarpaClient.Service
{
	/// <summary>
	/// 仓库客户端处理逻辑
	/// </summary>
	public class PhysicalStockEdit1Action : PageAction<PhysicalStockEdit1Form, CarpaServer.Service.Proxy.PhysicalStockEdit1ServiceProxy>
	{
		public override void Initialize()
		{
			base.Initialize();
			// Stored as "1" or "0" because doOk compares against the string "0" to decide whether
			// negative quantities are refused.
			this.Form.allowNegativeStock.Value = SysData.AllowNegativeStock ? "1" : "0";
			this.FormEnable();
		}

		/// <summary>
		/// 窗体控件是否可编辑
		/// </summary>
		private void FormEnable()
		{
			// Convert.ToBoolean gives false for a null entry, so the OK button and rate list are
			// disabled when the flag is absent.
			bool isEnable =Convert.ToBoolean(this.ServerContext["IsEnabled"]);
			this.Form.btnOk.IsEnabled = isEnable;
			this.Form.ddlRate.IsEnabled = isEnable;
		}


		
		internal void doPTypeUnitsChange(object sender, EventArgs e)
		{
			decimal c = decimal.Parse(this.Form.ddlRate.Value.ToString()).ToExchangeRate();       //要转换的比率
			decimal d = decimal.Parse(this.Form.ptypeunits.Value.ToString()).ToExchangeRate();        //下拉框默认比率

			// With an empty quantity, total is cleared in the saved data and no conversion is
			// done.
			IHashObject data = Form.SaveData();
			if (string.IsNullOrEmpty(data.GetValue<string>("qty")))
				data["total"] = null;
			else
			{
				if (this.Form.Ptypqty.Value != null)
				{
					// Converts through the rates: 24 in a unit of rate 1, switched to a unit of
					// rate 12, gives 24 * 1 / 12 = 2.
					this.Form.Ptypqty.Value = (decimal.Parse(this.Form.Ptypqty.Value.ToString()) * d / c).ToQty();
				}
			}

			// The new rate becomes the current one, so the next change converts from it.
			this.Form.ptypeunits.Value = this.Form.ddlRate.Value;
		}

		internal void CalFloatNum(object sender, EventArgs e)
		{
			if (this.Form.nqty.IsVisible)
			{
				string psTypeID = this.Form.ptypeId.Value.ToString();
				// The rate is fetched from the service on each call, and nqty shows this rate
				// times the entered quantity, for example 0.5 * 4 = 2.
				decimal rate = this.Service.GetFolatRate(psTypeID);
				// Nothing is calculated if the quantity box is empty or not a number.
				decimal pTypeQty;//编辑框数量
				if (!decimal.TryParse(((EditBase)Form.Ptypqty).Text, out pTypeQty))
					return;
				this.Form.nqty.Text = (rate * (pTypeQty)).toString();
			}
		}


		internal void doOk(object sender, EventArgs e)
		{
			//检测分支机构是否进行过业务操作
			UIUtils.CheckError(this.Service.Account(this.PageParams.GetValue<string>("ktypeid", "")), "该分支机构已经开账");
			IHashObject dataset = Form.SaveData();
			this.PageParams.CopyTo(dataset);
			// A blank quantity is saved as 0, so the decimal read below and the service both get a
			// number.
			if (dataset["qty"] == null)
				dataset["qty"] = "0";
			string allowNegativeStock = this.Form.allowNegativeStock.Value.ToString();
			if( allowNegativeStock == "0")
			{
				UIUtils.CheckError(dataset.GetValue<decimal>("qty") < 0,"系统不允许负库存，数量不能为负！");
			}

			this.Service.SaveDate(dataset,(int  result) =>
			    {
			        // A non-negative result counts as success, and the form closes only once the
			        // message box is dismissed.
			        if (result >=0)
			        {
			            string p ="期初保存成功";
			             MessageBox.Show(p, () => this.Form.DoOk());
			        }
			        else
			        {
			            UIUtils.CheckAlert(true, "未保存成功！");
			        }
			    });
		}
		#region 构造函数

		/// <summary>
		/// 构造函数
		/// </summary>
		/// <param name="form">客户端窗体对象</param>
		public PhysicalStockEdit1Action(PhysicalStockEdit1Form form) : base(form) { }
		/// <summary>
		/// 构造函数
		/// </summary>
		public PhysicalStockEdit1Action() { }

		/// <summary>
		/// 创建客户端窗体对象
		/// </summary>
		protected override PhysicalStockEdit1Form CreateForm()
		{
			return GamlReader.LoadForm<PhysicalStockEdit1Form>("Service/PhysicalStockEdit1.gaml");
		}

		#endregion
	}
}
