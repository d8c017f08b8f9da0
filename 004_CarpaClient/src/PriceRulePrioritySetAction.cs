/*
 * Lets the user reorder price rules in a grid to set their priority for one branch, then saves
 * that order through the service proxy. The move handlers rearrange rows in place and set
 * isModify, and a successful save clears it. Switching branch and closing the page both check that
 * flag and offer to save first. Two other handlers open the selected rule or its price table in
 * separate pages.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Controls;
using System.Windows.Browser;
using Galbenia.Windows;
using Galbenia.Windows.Gaml;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Carpa.Net;

using CarpaClient.Vch;
using CarpaClient.Plug;
using CarpaClient.PriceProtect;


namespace CarpaClient
{
	public class PriceRulePrioritySetAction : PageAction<PriceRulePrioritySetForm, CarpaServer.Proxy.PriceRulePrioritySetServiceProxy>
	{
		
		public override void Initialize()
		{
			base.Initialize();
			// Print and export on the report control follow server-side switches read from
			// ServerContext.
			this.Form.acReport.AllowPrint = Convert.ToBoolean(ServerContext["PrintIsEnabled"]); 
			this.Form.acReport.AllowExport = Convert.ToBoolean(ServerContext["ExportIsEnabled"]);
		}
		
		public void doInitReportDetailList(object sender, ReportInitDetailListEventArgs e) {
		}
		
		public void doGetReportMasterData(object sender, ReportGetMasterDataEventArgs e) {
		}
		
		public void doLoadRule(object sender, EventArgs e) {
			IHashObject row = this.Form.grid.SelectedRowData;
			if (row == null) {
				MessageBox.Show("没有选中信息！");
			} else {
				// The selected row's priceruleid goes in as billindex and isPriority is set to 1
				// before the rule page opens modally.
				var action =ObjectFactory.Create<ComplexRuleForPriceAction>(typeof(ComplexRuleForPriceAction));
				action.PageParams["billindex"] = row.GetValue<string>("priceruleid");
				action.isPriority=1;
				action.ExecuteModal();
			}
		}
		
		public void doLoadPrice(object sender, EventArgs e) {
			IHashObject row = this.Form.grid.SelectedRowData;
			if (row == null) {
				MessageBox.Show("没有选中信息！");
			} else {
				// Opens the price table as an MDI page with the row's priceusercode and opertype
				// 1.
				var action =ObjectFactory.Create<PageAction>(typeof(PriceTableLineAction));
				action.PageParams["usercode"] = row.GetValue<string>("priceusercode");
				action.PageParams["opertype"] = 1;
				action.ExecuteMDI();
			}
		}
		
		public void doTopLevel(object sender, EventArgs e) {
			// An index below 1 leaves the grid as it is; otherwise a deep copy is taken before the
			// row is deleted and reinserted at 0, so row 3 becomes row 0 and rows 0 to 2 shift
			// down one.
			if ((this.Form.grid.SelectedRowIndex - 1) < 0) return;
			IHashObject row = this.Form.grid.SelectedRowData.Clone(true);
			this.Form.grid.DeleteSelectedRow();
			this.Form.grid.InsertRowData(0, row);
			isModify = true;
		}
		
		public void doUpLevel(object sender, EventArgs e) {
			// Swaps the selected row with the one above by overwriting each position with the
			// other's data, then moves the selection along with it: n=2 swaps rows 1 and 2 and
			// selects 1.
			int n = this.Form.grid.SelectedRowIndex;
			if ((n - 1) < 0) return;
			IHashObject row = this.Form.grid.GetRowData(n - 1);
			IHashObject row0 = this.Form.grid.GetRowData(n);
			this.Form.grid.ModifyRowData(n, row, true);
			this.Form.grid.ModifyRowData(n - 1, row0, true);
			this.Form.grid.SelectedRowIndex = n - 1;
			isModify = true;
		}
		
		public void doDownLevel(object sender, EventArgs e) {
			int n = this.Form.grid.SelectedRowIndex;
			// Stops when the selected row is already last; otherwise mirrors doUpLevel downward.
			if (!((n + 1) < this.Form.grid.RecordCount)) return;
			IHashObject row = this.Form.grid.GetRowData(n + 1);
			IHashObject row0 = this.Form.grid.GetRowData(n);
			this.Form.grid.ModifyRowData(n, row, true);
			this.Form.grid.ModifyRowData(n + 1, row0, true);
			this.Form.grid.SelectedRowIndex = n + 1;
			isModify = true;
		}
		
		public void doLowLevel(object sender, EventArgs e) {
			// Does nothing for the last row; otherwise a deep copy is appended at the end after
			// the original is deleted.
			if (!((this.Form.grid.SelectedRowIndex + 1) < this.Form.grid.RecordCount)) return;
			IHashObject row = this.Form.grid.SelectedRowData.Clone(true);
			this.Form.grid.DeleteSelectedRow();
			this.Form.grid.AppendRowData(row, true);
			isModify = true;
		}
		
		public void doSave(object sender, EventArgs e) {
			doSave();
		}
		
		private void doSave() {
			// An empty grid is refused with a message; otherwise the rows, in their current order,
			// go to the service with the branch id, and only a result above 0 counts as success
			// and clears isModify.
			IList listdata = this.Form.grid.SaveData();
			if (listdata.Count < 1) {
				MessageBox.Show("当前没有取价规则的相关数据，不能保存！");
			} else {
				string stypeid = this.Form.Stypeid.Value.ToString();
				this.Service.doSave(listdata, stypeid, delegate(int result) {
					if (result > 0) {
						MessageBox.Show("优先级设置保存成功！");
						isModify = false;
					}
					else MessageBox.Show("设置保存失败，请检查后重试！");
				});
			}
		}
		
		public void doChangeStype(object sender, EventArgs e) {
			// Without unsaved changes the branch picker opens at once; its OK stores the picked
			// branch id and name in PageParams and refreshes this form.
			if (isModify){
				// Answer 0 means "yes"; choosing "no" opens the branch picker without saving,
				// so the edits are discarded.
				MessageBox.Ask( "设置已被修改，是否需要保存？",new []{"是","否"},true, result =>{
					if (result == 0) {
						IList listdata = this.Form.grid.SaveData();
						if (listdata.Count < 1) {
							MessageBox.Show("当前没有取价规则的相关数据，不能保存！");
						} else {
							string stypeid = this.Form.Stypeid.Value.ToString();
							// The picker opens only after a successful save and once the success
							// message is dismissed; a failed save keeps the current branch and
							// leaves isModify set.
							this.Service.doSave(listdata, stypeid, result1 =>{;
								if (result1 > 0) {
									MessageBox.Show("优先级设置保存成功！",()=>{
										var action =ObjectFactory.Create<PriceRulePriorityStypeInputAction>(typeof(PriceRulePriorityStypeInputAction));
										action.PageParams["fromreport"]=1;
										action.Form.Ok+=(sender1,e1) =>{
											this.PageParams["stypeid"] = action.Form.Subsite.Value;
											this.PageParams["sfullname"] = action.Form.Subsite.Text;
											this.Form.Refresh();
										};
										action.ExecuteModal(Form);
										isModify = false;
									});
								}
								else MessageBox.Show("设置保存失败，请检查后重试！");
							});
						}
					}else {
						var action =ObjectFactory.Create<PriceRulePriorityStypeInputAction>(typeof(PriceRulePriorityStypeInputAction));
						action.PageParams["fromreport"]=1;
						action.Form.Ok+=(sender1,e1) =>{
							this.PageParams["stypeid"] = action.Form.Subsite.Value;
							this.PageParams["sfullname"] = action.Form.Subsite.Text;
							this.Form.Refresh();
						};
						action.ExecuteModal(Form);
						isModify = false;
					}
				});
			}
			else {
				var action =ObjectFactory.Create<PriceRulePriorityStypeInputAction>(typeof(PriceRulePriorityStypeInputAction));
				action.PageParams["fromreport"]=1;
				action.Form.Ok+=(sender1,e1) =>{
					this.PageParams["stypeid"] = action.Form.Subsite.Value;
					this.PageParams["sfullname"] = action.Form.Subsite.Text;
					this.Form.Refresh();
				};
				action.ExecuteModal(Form);
				isModify = false;
			}
		}
		
		public void doClosing(object sender, CancelEventArgs e) {
			// Closing is cancelled first because the answer arrives in a callback; the form is
			// closed again with Close(true) after a successful save or when the user declines to
			// save.
			if (isModify){
				e.Cancel = true;
				MessageBox.Ask( "设置已被修改，是否需要保存？",new []{"是","否"},true, result =>{
					if (result == 0) {
						IList listdata = this.Form.grid.SaveData();
						if (listdata.Count < 1) {
							MessageBox.Show("当前没有取价规则的相关数据，不能保存！");
						} else {
							string stypeid = this.Form.Stypeid.Value.ToString();
							this.Service.doSave(listdata, stypeid, result1 =>{
								if (result1 > 0) {
									MessageBox.Show("优先级设置保存成功！",()=>{
										isModify = false;
										this.Form.Close(true);
									});
								}
								else MessageBox.Show("设置保存失败，请检查后重试！");
							});
						}
					}else
						this.Form.Close(true);
				});
			}	
		}
		
		#region override pageaction
		
		/// <summary>
		/// Set by every move handler, cleared by a successful save or when the branch picker opens;
		/// it drives the save prompts in doChangeStype and doClosing.
		/// </summary>
		private bool isModify = false;
		public PriceRulePrioritySetAction(PriceRulePrioritySetForm form) : base(form)
		{
		}

		public PriceRulePrioritySetAction()
		{
		}

		protected override PriceRulePrioritySetForm CreateForm()
		{
			return GamlReader.LoadForm<PriceRulePrioritySetForm>("PriceRulePrioritySet.gaml");
		}
		
		#endregion
	}
}
