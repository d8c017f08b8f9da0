/*
 * Drives a lend bill voucher form: it fills default values into new detail rows, turns editing of
 * header controls and the grid on or off from a hidden read-only field, checks the header and then
 * the detail lines before saving, opens a modal dialog for uploading attachments, and copies a
 * chosen currency's rate into the exchange-rate box. Save checks run the base check first and stop
 * at the first step that fails.
 */
using CarpaClient.QP.Vch;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Browser;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using CarpaClient.Plug;
using SelneFen.QP.Vch;
using CarpaServer.Vch;
using CarpaServer.Vch.Proxy;
using CarpaServer.Common.Proxy;
using CarpaServer.Plug;
using CarpaClient.Vch;
using CarpaClient;
namespace SelneFen.Vch
{
	public class LendBillAction:GoodsBillAction<LendBillForm, LendBillServiceProxy>
	{
		public override void Initialize()
		{
			base.Initialize();
		}

		/// <summary>
		/// Defaults for a new detail row: the first unit, a unit rate of 1, and no serial numbers.
		/// </summary>
		protected override void _initDetailData(IHashObject data)
		{
			data["isunittwo"]=0;
			data["unitrate"]=1;
			data["ifserial"]=0;
			data["serial"]="";
			data["unitone"]="";
			data["unittwo"]="";
			data["serialcount"]=0;
		}

		public override void _refreshUI()
		{
			LendBillForm form=Form;
			string ReadOnlyValue=form.hdnGridReadOnly.Value.ToString();
			// The flag is true for any value other than "1". That true value enables the listed
			// controls, hides the audit button and leaves the grid editable. The value "1" does
			// the reverse.
			bool isReadOnly=ReadOnlyValue!="1";
			
			IControl[] Controls=new IControl[]{
				form.Btype,
				form.BillDate,
				form.BillCode,
				form.Employee,
				form.Subsite,
				form.Department,
				form.Stock,
				form.Explain,
				form.Comment,
				form.ShowHeadDetail,
				
				form.UserCodeOrFullName,
				form.QueryFilter,
				form.QueryPtype,
				form.btnSendMessage,
				form.LoadDraft,
				form.VaildataDraft,
				form.btnClose,
				form.VaildataSave
			};
			BatchEnabled(Controls,isReadOnly);
			form.auditBill.IsVisible=!isReadOnly;
			// The close button is also in the batch list, so this later assignment decides its
			// final state.
			form.btnClose.IsEnabled=!isReadOnly;
			form.Grid.IsReadOnly=!isReadOnly;
		}
		protected override bool doSaveCheck(CarpaClient.Vch.Bill data)
		{
			// The && operators stop at the first false result, so the detail checks run only once
			// the header is valid.
			return base.doSaveCheck(data)&&CheckHeadData(data)&&CheckDetailsData(data);
		}
		
		private bool CheckHeadData(CarpaClient.Vch.Bill data)
		{
			// The checks run in order: dealing unit, then stock, then at least one detail line.
			// The first one that fails returns the cursor helper's result for the control it
			// concerns.
			if(UIUtils.CheckAlert(string.IsNullOrEmpty(data.dealbtypeid),"往来单位不能为空！"))return CursorControl.CheckControl(Form.Btype);
			if(UIUtils.CheckAlert(string.IsNullOrEmpty(data.ktypeid),"仓库不能为空！"))return CursorControl.CheckControl(Form.Stock);
			if(UIUtils.CheckAlert(data.details==null||data.details.Count==0,"没有填写商品！"))return CursorControl.CheckPtype(Form.Grid);
			return true;
		}
		
		private bool CheckDetailsData(CarpaClient.Vch.Bill data)
		{
			return CursorControl.CheckQtyAndUnitrate(data,Form.Grid);
		}
		
		public void DoUpFile(object sender,System.EventArgs e)
		{
			// Does nothing if the upload button is hidden or disabled.
			if(!Form.btnUpFile.IsVisible || !Form.btnUpFile.IsEnabled)return;
			var paramsData=new HashObject();
			paramsData["readonly"]=Form.hdnGridReadOnly.Value.ToString();
			paramsData["billtype"]=Form.BillType.Value;
			paramsData["billindextype"]=0;
			paramsData["billnumberid"]=Form.BillNumberId.Value;
			paramsData["guid"]=Pack.BillGuid;

			var upAction=ObjectFactory.Create<QP_BillUpFileAction>(typeof(QP_BillUpFileAction));
			paramsData.CopyTo(upAction.PageParams);

			upAction.ExecuteModal();
			upAction.Form.Ok+=
				(s1,e1)=>{
					// The attachment popup is cleared on every Ok. It is rebuilt, and the form
					// marked changed, only when the upload reports a count above zero.
					FloatingControlImplement.ClearInCludeFilePopup(Form);
					var result=upAction.GetUpData;
					var count=result.GetValue<int>("count",0);
					if(count>0)
					{
						doFormChange(this.Form,null);
						FloatingControlImplement.CreatePopupIncludeFile(Pack.Form,CarpaServer.Common.Proxy.BillState.Change);
					}
				};
		}
		//当前汇率改变时
		public void CurrencyChange(object sender, System.EventArgs e)
		{
			var item=(Carpa.Collections.IHashObject)Form.Currency.SelectedItem;
			if(item!=null)
			{
				// If nothing is selected, the current exchange-rate text is left unchanged.
				Form.ExchangeRate.Text=item["rate"].ToString().Trim();
			}
		}
		public LendBillAction(LendBillForm form):base(form)
		{
		}

		public LendBillAction()
		{
		}

		protected override LendBillForm CreateForm()
		{
			return Galbenia.Windows.Gaml.GamlReader.LoadForm<LendBillForm>("Vch/LendBill.gaml");
		}
	}
}
