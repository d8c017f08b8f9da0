/*
 * Copies one branch's credit settings to other branches. The user picks a source branch in the
 * Stype field, which refreshes the grid, and selects target rows. save checks both choices, joins
 * the target ids into one string and calls CopyCredit, showing an alert only on success.
 */
using System;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using CarpaServer.Base.Proxy;
using CarpaClient.Base;

namespace CarpaClient.Base
{
	public class BtypeCreditCopyAction : PageAction<BtypeCreditCopyForm, BtypeCreditCopyServiceProxy>
	{
		public override void Initialize()
		{
			base.Initialize();
			// The source branch starts empty, so save rejects the request until one is picked.
			this.Form.Stype.Value = "";
			this.Form.Stype.Text = "";
		}

		public void showFilter(object sender, EventArgs e)
		{
			FilterTraveler ft = new FilterTraveler("stype");
			ft.Filter(this.Form.grid);
		}

	    public void save(object sender, EventArgs e)
		{
			IHashObject requestpars = new HashObject();
			IHashObject hashobject = this.Form.SaveData();
			UIUtils.CheckError(hashobject.GetValue<string>("stypeid", "") == "", "请选择被复制的分支机构!");
			UIUtils.CheckError(this.Form.grid.SelectedItems.Count == 0, "请选择需要复制的分支机构!");
			requestpars["stypeid"] = hashobject["stypeid"];
			string stypeids = "";
			foreach (IHashObject iho in this.Form.grid.SelectedItems)
			{
				// Each id is followed by a comma, so targets a and b become "a,b," with a trailing
				// comma.
				stypeids = stypeids +  iho.GetValue<string>("stypeid") + ",";
			}
			requestpars["stypeid1"] = stypeids;
			this.Service.CopyCredit(requestpars, OnCopyCreditSucceeded);
		}

		public void doStypeChange(object sender, EventArgs e)
		{
			IHashObject filter = this.Form.SaveData();
			// The whole form data is used as the pager filter.
			this.Form.grid.Pager.Refresh(filter);
		}

	    public BtypeCreditCopyAction(BtypeCreditCopyForm form) : base(form)
		{
		}

		public BtypeCreditCopyAction()
		{
		}

		protected override BtypeCreditCopyForm CreateForm()
		{
			return GamlReader.LoadForm<BtypeCreditCopyForm>("Base/BtypeCreditCopy.gaml");
		}

		private void OnCopyCreditSucceeded(bool result)
		{
			if (result)
			{
				ShowAlertMessage shis = new ShowAlertMessage(0, "0", "信用额度复制成功");
				shis.doShowMessageDelegateOkCancel(0, this.Form, true, false);
			}
		}
	}
}
