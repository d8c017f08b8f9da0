/*
 * Collects each grid row's subject code and debit/credit flag, bundles them with the selected
 * software type and sends them to the service's Save. The form closes with DoOk once the save
 * callback runs. After data binding, every row gets a hover hint explaining the checkbox. Save
 * refuses to send when exactly one of the rows keyed "33" and "35" has a blank subject code.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaServer.Account.Proxy;
using Carpa.Net;
using Galbenia.Windows.Gaml;

namespace CarpaClient.Account
{
	public class AccountMaintainceAction : PageAction<AccountMaintainceForm, AccountMaintainceServiceProxy>
	{
		public override void Initialize()
		{
			base.Initialize();
		}
        
		/// <summary>
		/// Applies the same hint to each row counted at the moment this handler runs.
		/// </summary>
		public void doAfterDataBind(object sender, EventArgs e)
		{
			var count = base.Form.grid.RecordCount;
			for (var i = 0; i < count; i+=1)
			{
				base.Form.grid.SetRowHint(i, "鼠标点击复选框即可切换借贷关系，选中即为“借”，否则为“贷”");
			}
		}
        
		public void Save(object sender, EventArgs e)
		{
            var count = base.Form.grid.RecordCount;
			var num = (( base.Form.softType.Value).ToString());
			// Outer hash keyed by each row's typeid string, so a repeated typeid keeps only the
			// later row's values.
			var jsonData = new HashObject();
			var i = 0;
			while (i < count)
            {
                var toDic = base.Form.grid.GetRowData(i);
				var jsonData2 = new HashObject();
                jsonData2["subjectcode"] = toDic["subjectcode"];
				jsonData2["j_d"] = toDic["j_d"];
                jsonData[toDic["typeid"].ToString()] = jsonData2;
				i++;
			}
			var data = new HashObject();
            data["softType"] = num;
			data["accountData"] = jsonData;
			var sss = ((HashObject)((HashObject)data["accountData"])["33"])["subjectcode"].ToString().Trim();
			var ddd = ((HashObject)((HashObject)data["accountData"])["35"])["subjectcode"].ToString().Trim();
			// Passes when both codes are blank or both are filled; for example "" and "1122"
			// raises the alert and nothing is sent.
			if ((sss == "" && ddd != "") || (sss != "" && ddd == ""))
				UIUtils.CheckAlert(true, "『应收款合计』、『应付账款合计』必须同时维护！");
			else
				base.Service.Save(data, () => 
				{
					 base.Form.DoOk();
				});
		}

		public AccountMaintainceAction(AccountMaintainceForm form)
			: base(form)
		{
		}

		public AccountMaintainceAction()
		{
		}

		protected override AccountMaintainceForm CreateForm()
		{
			return GamlReader.LoadForm<AccountMaintainceForm>("Account/AccountMaintaince.gaml");
		}

		private void emz()
		{
			base.Form.DoOk();
		}
	}
}
