/*
 * Sets up and runs a page of opening receivable and payable balances per branch. Initialize builds
 * the branch group control, which stays open for ordinary operators; for operators where
 * AppUtils.IsJmOperator is true, it is locked to the branch stored in the form data. doConfirm
 * requires a chosen branch, then reloads the grid from the current form values. doEdit checks the
 * edit button, the selected row and the server's IniOver answer before it opens IniArApEditAction
 * modally, and it refreshes the grid page when that form closes.
 */
using System;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;

using CarpaClient.Selector;
using CarpaServer.Ini.Proxy;

namespace CarpaClient.Ini
{
	/// <summary>
	/// 加盟商期初应收应付[Ini]
	/// </summary>
	public class IniArApAction : PageAction<IniArApForm, IniArApServiceProxy>
	{
        /// <summary>
        /// Looked up in Initialize and read by doConfirm, so Initialize must run before the confirm
        /// handler fires.
        /// </summary>
        private XWSelectorEdit Branch;	

        //分支机构选择框
		private BCGroupControl _BCGroup;

        public IniArApAction()
        {
        }

        public IniArApAction(IniArApForm form) : base(form)
        {
        }

        protected override IniArApForm CreateForm()
        {
            return GamlReader.LoadForm<IniArApForm>("Ini/IniArAp.gaml");
        }

        public override void Initialize()
		{
			base.Initialize();

            // A cloned snapshot of the form data, taken before the group control exists; its
            // ctypeid and cfullname become the fixed default branch for join operators below.
            IHashObject data = this.Form.SaveData().Clone();
            string ctypeid = data.GetValue<string>("ctypeid");
            string cfullname = data.GetValue<string>("cfullname");

			_BCGroup = new BCGroupControl
				(
					this.Form,
					this.Form.BranchGroup,
					"BranchType",
					"Branch"
				);
			// Only leaf nodes can be picked in the second tree selector (index 1).
			_BCGroup.TCControl_SetIsSelectLeaf(1, true);

            Branch = this.Form.FindControl<XWSelectorEdit>("Branch");

			// Ordinary operators get a preset value and text. Join operators get the radio
			// disabled and forced to index 1, and that selector disabled and defaulted to their
			// own ctypeid and cfullname.
			if (!AppUtils.IsJmOperator)
			{
				_BCGroup.TCControl_SetValueAndText("00001", "内部机构");
			}
			else
			{
				_BCGroup.RdoControl_SetIsEnabled(false);
				_BCGroup.RdoControl_SetSelectIndex(1);
				_BCGroup.TCControl_SetIsEnabled(1, false);
                _BCGroup.TCControl_SetDefaultValue(1, ctypeid);
                _BCGroup.TCControl_SetDefaultText(1, cfullname);
			}
		}

		internal void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
		{
            SetTipBaseTraveler setTip = new SetTipBaseTraveler(true);
            setTip.SetTipBase(sender, e); 
		}

        internal void doEdit(object sender, EventArgs e)
        {
            bool bright = false;
            // The enabled state of the edit button serves as the edit permission, so this handler
            // does nothing when the button is disabled.
            bright = this.Form.btnEdit.IsEnabled; //“修改”权限控制
            if (!bright)
            {
                return;
            }
			
			// ctypeid comes from the pager's query parameters, so it is the branch of the last
			// query, not whatever the form shows now.
			IHashObject pageParams = ((DataGrid)this.Form.grid).Pager.QueryParams;
			string ctypeid = pageParams.GetValue<string>("ctypeid", "");

			string mode = this.Form.SaveData().GetValue<string>("mode", "");
			IHashObject data = ((DataGrid)this.Form.grid).SelectedRowData;
			if (data == null) return;

            // Three rows are refused before the server is asked: rows with sub-branches
            // (branchsonnum > 0), total rows (sonnum > 0), and rows whose btypeid is "00004".
            UIUtils.CheckError(data.GetValue<int>("branchsonnum") > 0, "不可修改一类分支机构的期初值！");
            UIUtils.CheckError(data.GetValue<int>("sonnum") > 0, "本行为合计值, 不能直接修改！");
            UIUtils.CheckError(data.GetValue<string>("btypeid") == "00004", "系统暂无加盟机构，不能修改加盟商期初！");

			// The server answers with a code: 1 means the books are already open, 2 means a
			// head-office operator facing an independent join branch, and 3 means a join operator
			// facing another branch. Each is reported through CheckError; any other value goes on
			// to open the editor.
			this.Service.IniOver(ctypeid,
				delegate(int re)
				{
					UIUtils.CheckError(re == 1, "系统已开账，不能修改期初值！");
                    UIUtils.CheckError(re == 2, "总部操作员，不能修改数据独立的加盟机构的期初！");
					UIUtils.CheckError(re == 3, "加盟操作员，不能修改其它机构的期初！");

                    PageAction action = new IniArApEditAction();
                    // The row's branchid is passed to the edit page as its ctypeid, and btypeid as
                    // its typeid.
                    action.PageParams["ctypeid"] = data["branchid"];
					action.PageParams["typeid"] = data["btypeid"];
					action.PageParams["mode"] = mode;
				    action.ExecuteModal();

					// Once the edit form closes, the current grid page is reloaded so the changed
					// balance shows.
					action.Form.Closed += delegate(object sender2, EventArgs e2)
					{
                        ((DataGrid)this.Form.grid).Pager.RefreshPage();
					};
				}
			);
        }

        //加载
        internal void doConfirm(object sender, EventArgs e)
        {
            // Three cases count as no branch: empty text, a null value, and a value whose string
            // is empty.
            if (Branch.Text == "" || Branch.Value == null || Branch.Value.ToString() == "")
            {
                MessageBox.Show("请先选择分支机构后再查询！");
                Branch.Focus();
                return;
            }

            // The grid is cleared first, then the pager queries again with a clone of the current
            // form data.
            this.Form.GetControl<XWGrid>("grid").Clear();
            IHashObject pageParams = this.Form.SaveData().Clone();
            this.Form.grid.Pager.Refresh(pageParams);
        }
	}
}
