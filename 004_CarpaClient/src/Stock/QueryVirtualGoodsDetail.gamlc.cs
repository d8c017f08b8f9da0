/*
 * A query page for the data shown in a DataGrid named "grid", filtered by a branch and by mKtype.
 * Initialize fills eight attribute selectors from the server context and seeds mKtype from the
 * page parameters. It also sets the grid display mode and subscribes to branch changes, which
 * clear mKtype. ShowKtypeTC opens the "K" selector limited to the chosen branch and writes the
 * picked row back into mKtype. ShowData and the draft-configuration dialog both refresh the grid
 * pager with the form's saved values.
 */
using System;
using System.Collections;
using Carpa.Collections;
using Galbenia.Windows;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Stock.Proxy;
using System.Windows.Controls;
using CarpaClient.Controls;
using CarpaClient.Selector;
using DataGrid = Galbenia.Windows.Controls.DataGrid;

namespace CarpaClient.Stock
{
	public class QueryVirtualGoodsDetailAction : PageAction<QueryVirtualGoodsDetailForm, QueryVirtualGoodsDetailServiceProxy>
	{
		#region form events
		public override void Initialize()
		{
			base.Initialize();

			// InitAttribType reads entries 0 through 7 of the server's "AssisttypeList", so that
			// list must hold at least eight entries before the page opens.
			InitAttribType();
			Form.mKtype.Value = PageParams.GetValue<string>("ktypeid");
			Form.mKtype.Text = PageParams.GetValue<string>("kfullname");
			// The radio value is set first, and the grid mode is then read back from it through an
			// Enum cast, the same conversion DoChangeDisplayMode uses.
			Form.rblDisplayMode.Value = DressDisplayMode.Standard;
			Form.grid.DisplayMode = (CarpaClient.Controls.DressDisplayMode)(Enum)Form.rblDisplayMode.Value;

			// Adds the condition "and selfhelp = 0" to the branch selector's lookup.
			CarpaClient.Selector.SelectorUtils.SetSelectorSqlForWhere(Form.Branch, "and selfhelp = 0");
			// mKtype is picked under the current branch, because ShowKtypeTC passes the branch as
			// "parentcontrolid", so any branch change empties it.
			Form.Branch.Change += Branch_Change;

		}

		void Branch_Change(object sender, EventArgs e)
		{
			Form.mKtype.Value = "";
			Form.mKtype.Text = "";
		}

		/// <summary>
		/// Clears mKtype after a branch is picked from the selector, matching Branch_Change.
		/// </summary>
		internal void doBranchSelectedPress(object sender, EventArgs e, IHashObject objReturn)
		{
			Form.mKtype.Value = "";
			Form.mKtype.Text = "";
		}

		internal void doKtypeClick(object sender, EventArgs e)
		{
			ShowKtypeTC();
		}

		internal void ShowKtypeTC()
		{
			// A null branch becomes the empty string, so CheckError reports the message both when
			// no branch is set and when the branch value is empty.
			string branch = "";
			if (Form.Branch.Value != null)
				branch = Form.Branch.Value.ToString();
			UIUtils.CheckError(string.IsNullOrEmpty(branch), "请先选择“机构全名”后继续");

			var selectParams = new HashObject();
			selectParams["selecttype"] = "15";
			selectParams["isonlylist"] = false;
			// Limits the selector's list to children of the chosen branch.
			selectParams["parentcontrolid"] = branch;
			selectParams["hastransferstock"] = 1;

			SelectorUtils.NoControlCallSelector(delegate(object sender1, EventArgs e1, IHashObject selecteddata)
			{
				if (selecteddata != null && selecteddata.GetValue<int>("returndatacount") > 0)
				{
					// Each returned row overwrites mKtype, so when two rows come back, the second
					// row's id and name remain.
					foreach (IHashObject item in selecteddata.GetValue<IList>("returndata"))
					{
						Form.mKtype.Value = item.GetValue<string>("ktypeid");
						Form.mKtype.Text = item.GetValue<string>("kfullname");
					}
				}
			}, "K", selectParams);
		}

		private void InitAttribType()
		{
			IList list = ServerContext["AssisttypeList"] as IList;
			IHashObject attribType1 = (IHashObject)list[0];
			IHashObject attribType2 = (IHashObject)list[1];
			IHashObject attribType3 = (IHashObject)list[2];
			IHashObject attribType4 = (IHashObject)list[3];
			IHashObject attribType5 = (IHashObject)list[4];
			IHashObject attribType6 = (IHashObject)list[5];
			IHashObject attribType7 = (IHashObject)list[6];
			IHashObject attribType8 = (IHashObject)list[7];
			// Each selector's IsEnabled is taken directly from its entry's "readonly" value, which
			// must be a boxed bool for the cast to succeed.
			Form.sOtype1.IsEnabled = (bool)attribType1["readonly"];
			Form.sOtype2.IsEnabled = (bool)attribType2["readonly"];
			Form.sOtype3.IsEnabled = (bool)attribType3["readonly"];
			Form.sOtype4.IsEnabled = (bool)attribType4["readonly"];
			Form.sOtype5.IsEnabled = (bool)attribType5["readonly"];
			Form.sOtype6.IsEnabled = (bool)attribType6["readonly"];
			Form.sOtype7.IsEnabled = (bool)attribType7["readonly"];
			Form.sOtype8.IsEnabled = (bool)attribType8["readonly"];
			Form.sOtype1.Label = attribType1["fullname"].ToString();
			Form.sOtype2.Label = attribType2["fullname"].ToString();
			Form.sOtype3.Label = attribType3["fullname"].ToString();
			Form.sOtype4.Label = attribType4["fullname"].ToString();
			Form.sOtype5.Label = attribType5["fullname"].ToString();
			Form.sOtype6.Label = attribType6["fullname"].ToString();
			Form.sOtype7.Label = attribType7["fullname"].ToString();
			Form.sOtype8.Label = attribType8["fullname"].ToString();
			// The "typeid" is stored in the matching otypeParentId field and is also set as the
			// parent id of the selector, so the selector lists entries under that type.
			Form.otypeParentId1.Value = attribType1["typeid"].ToString();
			Form.otypeParentId2.Value = attribType2["typeid"].ToString();
			Form.otypeParentId3.Value = attribType3["typeid"].ToString();
			Form.otypeParentId4.Value = attribType4["typeid"].ToString();
			Form.otypeParentId5.Value = attribType5["typeid"].ToString();
			Form.otypeParentId6.Value = attribType6["typeid"].ToString();
			Form.otypeParentId7.Value = attribType7["typeid"].ToString();
			Form.otypeParentId8.Value = attribType8["typeid"].ToString();
			SelectorUtils.SetSelectorEditParentId(Form.sOtype1, attribType1["typeid"].ToString());
			SelectorUtils.SetSelectorEditParentId(Form.sOtype2, attribType2["typeid"].ToString());
			SelectorUtils.SetSelectorEditParentId(Form.sOtype3, attribType3["typeid"].ToString());
			SelectorUtils.SetSelectorEditParentId(Form.sOtype4, attribType4["typeid"].ToString());
			SelectorUtils.SetSelectorEditParentId(Form.sOtype5, attribType5["typeid"].ToString());
			SelectorUtils.SetSelectorEditParentId(Form.sOtype6, attribType6["typeid"].ToString());
			SelectorUtils.SetSelectorEditParentId(Form.sOtype7, attribType7["typeid"].ToString());
			SelectorUtils.SetSelectorEditParentId(Form.sOtype8, attribType8["typeid"].ToString());
		}

		/// <summary>
		/// Applies the same write-back as the anonymous callback in ShowKtypeTC: the last returned
		/// row sets mKtype.
		/// </summary>
		private void OnKtypeSelected(object sender1, EventArgs e1, IHashObject selecteddata)
				{
					if (selecteddata != null && selecteddata.GetValue<int>("returndatacount") > 0)
					{
						foreach (IHashObject item in selecteddata.GetValue<IList>("returndata"))
						{
							Form.mKtype.Value = item.GetValue<string>("ktypeid");
							Form.mKtype.Text = item.GetValue<string>("kfullname");
						}
					}
				}

		internal void ShowData(object sender, EventArgs e)
		{
			// The "_stat" marker is added to a clone, leaving the object returned by SaveData
			// unchanged, and the clone is passed to the pager as its query values.
			var stat = Form.SaveData().Clone();
			stat["_stat"] = true;
			Form.GetControl<DataGrid>("grid").Pager.Refresh(stat);
		}

		private void DraftConfig_Ok(object sender1, System.ComponentModel.CancelEventArgs e1)
		
		{
			// Refreshes with the plain saved values and without the "_stat" marker that ShowData
			// adds.
			var stat = Form.SaveData();
			Form.GetControl<DataGrid>("grid").Pager.Refresh(stat);
		}

		internal void DoChangeDisplayMode(object sender, EventArgs e)
		{
			Form.grid.DisplayMode =  (CarpaClient.Controls.DressDisplayMode)(Enum)Form.rblDisplayMode.Value;
		}
		internal void DraftConfig(object sender, EventArgs e)
		{
			// Opens VirDraftSetAction modally and hooks its form's Ok event to DraftConfig_Ok,
			// which re-queries the grid.
			PageAction action1 = new CarpaClient.Service.VirDraftSetAction();
			action1.ExecuteModal();
			Form form1 = action1.Form;
			form1.Ok += new EventHandler<System.ComponentModel.CancelEventArgs>(DraftConfig_Ok);
		}

		internal void DoDressGridShowTotal(object sender, EventArgs e)
		{
			Form.grid.ShowTotal = Form.DressGridShowTotal.IsChecked;
		}
		#endregion

		#region construction
		public QueryVirtualGoodsDetailAction(QueryVirtualGoodsDetailForm form)
			: base(form)
		{
		}
		public QueryVirtualGoodsDetailAction()
		{
		}
		protected override QueryVirtualGoodsDetailForm CreateForm()
		{
			return GamlReader.LoadForm<QueryVirtualGoodsDetailForm>("Stock/QueryVirtualGoodsDetail.gaml");
		}
		#endregion
	}
}
