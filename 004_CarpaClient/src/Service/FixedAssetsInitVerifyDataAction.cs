/*
 * Warns that the fixed-asset cards' total net value differs from the account balance, showing both
 * values from ServerContext. The title depends on the product edition, and flag 3 in the page
 * parameters also shows the Ignore button.
 */
using System;
using CarpaServer.Service;
using CarpaServer.Service.Proxy;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;

using CarpaClient.Service;
namespace CarpaClient.Service
{
	public class FixedAssetsInitVerifyDataAction : ReportBasePager<FixedAssetsInitVerifyDataForm, FixedAssetsInitVerifyDataServiceProxy>
    {
		public override void Initialize()
		{
			base.Initialize();
			// Edition "V3" uses a general title; others name the branch from sfullname and include
			// its subordinate branches.
			if (AppUtilsClient.produceName.Equals("V3"))
				Form.Title = "固定资产卡片总净值与固定资产总净值科目余额不符";
			else
				Form.Title = "分支机构【" + ServerContext["sfullname"] + "】及其下辖分支机构的固定资产卡片总净值与固定资产总净值科目余额不符";
			Form.NetValue.Text = ServerContext["netvalue"].ToString();   
			Form.TotalValue.Text = ServerContext["totalvalue"].ToString();
			
			// Flag defaults to 0 when absent, so Ignore stays hidden unless the caller passes 3.
			int flag = PageParams.GetValue<int>("flag", 0);
			if (flag == 3)
				Form.Ignore.IsVisible = true;	
		}
		
		public void continueProc(object sender, EventArgs e)
		{
			// Continuing just confirms the form, leaving the decision to whoever opened it.
			Form.DoOk();
		}
		
		
		public FixedAssetsInitVerifyDataAction(FixedAssetsInitVerifyDataForm form) : base(form) { }
		public FixedAssetsInitVerifyDataAction() { }

		protected override FixedAssetsInitVerifyDataForm CreateForm()
		{
			return GamlReader.LoadForm<FixedAssetsInitVerifyDataForm>("Service/FixedAssetsInitVerifyData.gaml");
		}
	}
}
