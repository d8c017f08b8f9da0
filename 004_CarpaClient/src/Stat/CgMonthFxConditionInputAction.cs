/*
 * Condition page for a monthly analysis report in four variants, chosen by the queryType and flag
 * page parameters. A queryType of p picks goods and any other value trading units; a flag of sale
 * picks sales and any other value purchasing. Initialize sets inputtype from both parameters, then
 * fills titles, selector types and default dates. On confirm it checks the dates and optionally
 * registers the default scheme. It then copies the form data into the page parameters of
 * CgMonthListAction or CgMonthFxAction, opens that page in the MDI area and closes itself.
 */
using System;
using System.Collections.Generic;
using System.Windows.Controls;

using Carpa;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using CarpaServer.Stat.Proxy;
using CarpaClient.Plug;
namespace CarpaClient.Stat {
	public class CgMonthFxConditionInputAction : ReportBasePager<CgMonthFxConditionInputForm, CgMonthFxConditionInputServiceProxy> {
		public override void Initialize() {
			// Set before base.Initialize runs; for example, queryType p and flag sale give psale.
			inputtype = PageParams.GetValue<string>("queryType", string.Empty) + PageParams.GetValue<string>("flag", string.Empty);
			base.Initialize();
			Ini();
		}
		private void Ini() {
			string querytype = PageParams["queryType"].ToString();
			Form.queryType.Value = PageParams["queryType"].ToString();
			Form.flag.Value = PageParams["flag"].ToString();
            string flag = PageParams["flag"].ToString();//buy采购   sale销售
            
			string tle = string.Empty;
			if(querytype == "p")//判断商品还是往来单位
				tle = "商品";
			else
				tle = "单位";
			if (flag == "sale")
				tle += "销售";
			else
				tle += "采购";
		    Form.Title = tle +"月分析";
			Form.lblTitle.Text=tle +"月分析";
			// With BtypeAll set, both unit selectors use rmbtype. Otherwise a flag of buy selects
			// rmgtype and any other flag selects rmjtype.
			if(UserConfig.BtypeAll)
			{
				Form.btype.TypeName = "rmbtype";
				Form.dealbtype.TypeName = "rmbtype";
			}
			else
			{
				Form.btype.TypeName = flag == "buy" ? "rmgtype" : "rmjtype";
				Form.dealbtype.TypeName = flag == "buy" ? "rmgtype" : "rmjtype";
			}
			Form.startDate.Text = SysData.MothFirstDay;
			Form.endDate.Text = SysData.CruDate;
			
			// The goods selector type also follows queryType: sfavptype for p, mfavptype
			// otherwise.
			Form.ptype.TypeName = querytype == "p" ? "sfavptype" : "mfavptype";
			Form.flag.Value = flag;
			Form.queryType.Value = querytype;
			Form.stypePanel.IsVisible = SysData.IfSType;

		}
		public void doConfirm(object sender, EventArgs e) {
			IHashObject form = Form.SaveData();
			int iStartyear=0;
			int iEndyear=0;
			// A missing or null date leaves its year at 0, and the year-difference check below
			// uses that 0.
			if(form.ContainsKey("startDate") && form["startDate"]!=null)
				iStartyear= form.GetValue<DateTime>("startDate").Year;
			if (form.ContainsKey("endDate") && form["endDate"] != null)
				iEndyear=form.GetValue<DateTime>("endDate").Year;
			// Only years are compared. An end year 10 above the start year passes and 11 above is
			// rejected, whatever the months and days.
			if(iEndyear-iStartyear>10){
				MessageBox.Show("年份相差不能超过10年！", delegate {Form.startDate.Focus();});
			}
				
			else{
				if(form.GetValue<DateTime>("startDate").CompareTo(form.GetValue<DateTime>("endDate"))>0){
					UIUtils.CheckError(true, "开始日期不能大于截止日期");
					Form.endDate.Focus();
				}
				if (UserConfig.saveinput)
				{
				    schemeEvent.DefaultSchemeRegClick(true);
				}
				PageAction actionObj;
				// Only the sale plus p combination goes to CgMonthListAction; the other three
				// combinations go to CgMonthFxAction.
				if(PageParams["flag"].ToString()=="sale" && PageParams["queryType"].ToString()=="p"){
					actionObj=ObjectFactory.Create<PageAction>(typeof(CgMonthListAction));
				}
				else{
					actionObj=ObjectFactory.Create<PageAction>(typeof(CgMonthFxAction));
				}
				form.CopyTo(actionObj.PageParams);//将 form 的数据复制到 actionObj.PageParams
				actionObj.ExecuteMDI();
				Form.Close();
			}
		}
		public void doBillSelectSelected(object sender, SelectorSelectedEventArgs e){
			new BillTypeSelectorSelectedTraveler().doBillDataSelectorSelected(sender,e);
		}
		/// <summary>
		/// Before the selector opens, it is given the form's current billType and the page's flag
		/// as parameters, and its target page is taken from the control's Tag.
		/// </summary>
		public void doBillSelect(object sender, EventArgs e){
			IHashObject pageParams=Form.PageParams;
			SelectorEdit ed = (SelectorEdit)sender;
			IHashObject form=Form.SaveData();
			IHashObject billType=new HashObject();
			billType["billType"]=form["billType"];
			billType["type"]=pageParams["flag"];
			ed.SelectorPageParams = billType;
			ed.SelectorPage =ed.Tag.ToString();
		}
		public CgMonthFxConditionInputAction()
        {
        }

		public CgMonthFxConditionInputAction(CgMonthFxConditionInputForm form)
			: base(form) {
		}

		protected override CgMonthFxConditionInputForm CreateForm() {
			return GamlReader.LoadForm<CgMonthFxConditionInputForm>("Stat/CgMonthFxConditionInput.gaml");
		}
	}
}
