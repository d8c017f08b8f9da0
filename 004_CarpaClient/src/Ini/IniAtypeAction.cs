/*
 * Lists opening balances per account for one branch. Initialize sets up the branch picker
 * according to the operator kind. doConfirm queries the grid with the chosen branch. doEdit runs
 * local checks on the selected row, asks the server whether opening values may still be changed,
 * and opens IniAtypeEditAction in a modal dialog, refreshing the grid when that dialog closes.
 */
using System;
using System.Windows.Controls;

using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Carpa.Net;

using CarpaClient.Ini;
using CarpaClient.Selector;
using CarpaServer.Ini;
using CarpaServer.Ini.Proxy;

namespace CarpaClient.Ini
{
    /// <summary>
    /// 总账期初
    /// </summary>
    public class IniAtypeAction : PageAction<IniAtypeForm, IniAtypeServiceProxy>
    {

        XWSelectorEdit Branch;
        BCGroupControl _BCGroup;
        public override void Initialize()
        {
            base.Initialize();
            // The form's current data supplies the operator's own branch id and name, used below
            // to preset the picker.
            IHashObject dataForm = Form.SaveData().Clone();
            string typeid = dataForm.GetValue<string>("ctypeid");
            string typename = dataForm.GetValue<string>("cfullname");
            _BCGroup = new BCGroupControl(this.Form, Form.BranchGroup, "BranchType", "Branch");
            // Selector index 1 only accepts leaf entries, so a branch group cannot be picked.
            _BCGroup.TCControl_SetIsSelectLeaf(1, true);
            Branch = Form.FindControl<XWSelectorEdit>("Branch");
            if (!AppUtils.IsJmOperator)
            {
                //如果是总部操作员就默认显示内部机构期初
                _BCGroup.TCControl_SetValueAndText("00001", "内部机构");
                // Head-office operators keep a free choice of branch, so the locks below are
                // skipped.
                return;
            }
            // Other operators are pinned to their own branch: the radio choice and selector are
            // disabled and preset with the id and name read above.
            _BCGroup.RdoControl_SetIsEnabled(false);
            _BCGroup.RdoControl_SetSelectIndex(1);
            _BCGroup.TCControl_SetIsEnabled(1, false);
            _BCGroup.TCControl_SetDefaultValue(1, typeid);
            _BCGroup.TCControl_SetDefaultText(1, typename);
        }
        internal void doEdit(object sender, EventArgs e)
        {
            bool result = false;

            result = Form.btnEdit.IsEnabled;

            // A double click or other trigger does nothing unless the edit button is both visible
            // and enabled.
            if (!Form.btnEdit.IsVisible || !result) return;
            // The branch comes from the parameters of the query that filled the grid, while mode
            // is read from the form as it is now.
            IHashObject QueryParams = Form.grid.Pager.QueryParams;
            string ctypeid = QueryParams.GetValue<string>("ctypeid", "");
            string mode = Form.SaveData().GetValue<string>("mode", "");
            IHashObject data = Form.grid.SelectedRowData;
            if (data == null) return;
            // Rows for branches with sub-branches or totals rows with children cannot be edited
            // directly.
            UIUtils.CheckError(data.GetValue<int>("branchsonnum") > 0, "不可修改一类分支机构的期初值！");
            UIUtils.CheckError(data.GetValue<int>("sonnum") > 0, "本行为合计值, 不能直接修改");
            string typeid = data.GetValue<string>("atypeid");
            Service.IniOver(ctypeid, delegate(int re) {
                
                
                // The server reply is a code: 1 means the books are already open, 2 and 3 mean the
                // operator may not edit that branch; any other value lets the edit go ahead.
                UIUtils.CheckError(re == 1, "系统已开账，不能修改期初值！");
                UIUtils.CheckError(re == 2, "总部操作员，不能修改数据独立的加盟机构的期初！");
                UIUtils.CheckError(re == 3, "加盟操作员，不能修改其它机构的期初！");
                // These account ids and the listed prefixes are refused because their amounts
                // cannot be edited directly.
                if (typeid == "0000100005"
                || typeid == "0000200001"
                || typeid == "0000100001"
                || typeid == "0000100888"
                || typeid == "0000200888"
                || typeid == "0000299999"
                || typeid == "0000200003"
                || typeid == "000020000500001"
                || typeid == "0000100008"
                || typeid == "0000100009"
                || typeid == "0000200003"
                || AppUtils.Left(typeid, 5) == "00003"
                || AppUtils.Left(typeid, 5) == "00004"
                || AppUtils.Left(typeid, 5) == "00005") UIUtils.CheckError(true, "本行金额不能直接的修改");
                PageAction action = new IniAtypeEditAction();
                action.PageParams["ctypeid"] = data["branchid"];
                action.PageParams["typeid"] = data["atypeid"];
                action.PageParams["mode"] = mode;
                action.ExecuteModal();
                // The grid page is reloaded when the edit dialog closes so that saved values
                // appear.
                action.Form.Closed += delegate(object sender2, EventArgs e2)
                {
                    Form.grid.Pager.RefreshPage();
                };
            
            });
            
        }
        internal void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            bool result = false;

            result = Form.btnEdit.IsEnabled;
            bool Visi = false;
            Visi = Form.btnEdit.IsVisible;
            if (result && Visi) { 
            // The hint appears only when editing is possible.
            e.Hint ="双击修改";
            }
        }
        internal void doConfirm(object sender, EventArgs e)
        {
            // The branch must have both text and a non-empty value before the grid is queried.
            if (Branch.Text == "" || Branch.Value == null || Branch.Value.ToString()=="")
            {
                MessageBox.Show("请先选择分支机构后再查询！");
                Branch.Focus();
            }
            else
            {
                IHashObject para = Form.SaveData();
                Form.grid.Pager.Refresh(para);
            }
        }
        public IniAtypeAction(IniAtypeForm form)
            : base(form)
        {
        }
        public IniAtypeAction()
        {
        }
        protected override IniAtypeForm CreateForm()
        {
            return GamlReader.LoadForm<IniAtypeForm>("Ini/IniAtype.gaml");
        }
    }
}
