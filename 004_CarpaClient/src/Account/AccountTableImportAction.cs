/*
 * Lets the user pick an account-table template from a dropdown, preview its rows in a grid and
 * import the selected rows. Initialize and every dropdown change call RefreshGrid, which loads the
 * rows for the chosen subid and selects every row with a non-empty typeid. Ticking a row spreads
 * the choice to related rows through SelectRelatedRows, using typeid prefixes. doImport asks for
 * confirmation and calls setIsUse; only in that call's callback does ImportAccount validate the
 * rows, send the import request and, on success, run the optional item import chosen by the four
 * checkboxes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;

using CarpaClient.Account;
using CarpaClient.Plug;
using CarpaServer.Account.Proxy;

using Galbenia.Windows.Gaml;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows;
using Galbenia.Windows.Common;
using CarpaServer.Account;

namespace CarpaClient.Account
{
    public class AccountTableImportAction : PageAction<AccountTableImportForm, AccountTableImportServiceProxy>
    {
        /// <summary>
        /// Sent as the stypeid of every import request built by ImportAccount.
        /// </summary>
        private const string STYPE_ALL = "00000"; //全科目

        public override void Initialize()
        {
            base.Initialize();
            // When SysData.IfSType is true, the panel is hidden and all four options are
            // unchecked, so listItem in ImportAccount stays empty and the second Import call is
            // skipped.
            this.Form.importpanel.IsVisible = !SysData.IfSType;
            this.Form.selectedItem1.IsChecked = !SysData.IfSType;
            this.Form.selectedItem2.IsChecked = !SysData.IfSType;
            this.Form.selectedItem3.IsChecked = !SysData.IfSType;
            this.Form.selectedItem4.IsChecked = !SysData.IfSType;
            RefreshGrid();
        }

        public void doImport(object sender, System.EventArgs e)
        {

            // int.Parse throws if the dropdown value is not numeric, so nothing is confirmed or
            // sent in that case.
            int subid = int.Parse(this.Form.dp_Tables.Value.ToString());
            // 确认要导入新的科目表?
            MessageBoxConfirm.ConfirmOk("引入科目表将导致原来设置的科目表信息丢失，是否继续？", delegate()
                {
                    // ImportAccount runs only inside setIsUse's callback, so the import starts
                    // after that server call returns.
                    this.Service.setIsUse(subid, delegate()
                    {
                        ImportAccount();
                    });
                });
        }

        private void ImportAccount()
        {
            int subid = int.Parse(this.Form.dp_Tables.Value.ToString());
            // 导入之前需要进行各种检查
            this.CheckBeforImport();
            // 选择列表
            bool isSelectAll = false;
            // isSelectAll becomes true only when the grid has rows and every one of them carries
            // __selected; each selected row's dtid is collected along the way.
            IList list = this.Form.Grid.SaveData();
            StringBuilder builder = new StringBuilder();
            if (list != null && list.Count > 0)
            {
                isSelectAll = true;
                foreach (IHashObject item in list)
                {
                    if (!item.GetValue<bool>("__selected", false))
                    {
                        isSelectAll = false;
                    }
                    else
                        builder.AppendFormat("{0},", item.GetValue<int>("dtid", 0));
                }

                if (builder.Length > 0)
                {
                    // Drops the trailing comma: selected dtids 5 and 9 give "5,9," and then "5,9".
                    builder.Remove(builder.Length - 1, 1);
                }
            }
            // An empty grid, or a grid with no ticked rows, shows the alert and stops here.
            if (UIUtils.CheckAlert(!isSelectAll && !(builder.Length > 0), "没有选择要导入的数据."))
                return;
            // A null dtid stands for "all rows"; otherwise only the comma-separated ids are
            // imported.
            string ids = isSelectAll ? null : builder.ToString();
            // Indexes 0 to 3 match the four option checkboxes in order and are passed to
            // Service.Import.
            IList listItem = new ArrayList();
            if (this.Form.selectedItem1.IsChecked)
                listItem.Add(0);
            if (this.Form.selectedItem2.IsChecked)
                listItem.Add(1);
            if (this.Form.selectedItem3.IsChecked)
                listItem.Add(2);
            if (this.Form.selectedItem4.IsChecked)
                listItem.Add(3);
            IHashObject item1 = new HashObject();
            item1["subid"] = subid;
            item1["etypeid"] = UserInfo.UserID;
            item1["stypeid"] = STYPE_ALL;
            item1["dtid"] = ids;
            item1["acid"] = this.PageParams["acid"];
            this.Service.ImportAcAccount(item1, delegate(bool retcode)
            {
                if (!retcode)
                {
                    MessageBox.Show("引入模板失败.");
                }
                else
                    MessageBox.Show("引入模板成功.", delegate()
                    {
                        // The second import runs only after the template import succeeds and the
                        // user dismisses the success message, and only if at least one option is
                        // checked.
                        if ( listItem.Count > 0 ) 
                            this.Service.Import(listItem,
                            "00001",
                            subid,
                            delegate(string str)
                            {
                                // The text returned by Import is shown in a modal dialog; closing
                                // that dialog closes this form.
                                PageAction action = ObjectFactory.Create<PageAction>(typeof(CarpaClient.Vch.ExplainTextDialogAction));
                                action.PageParams["title"] = "导入结果";
                                action.PageParams["txt"] = str;
                                action.Form.Closed += delegate(object sender1, EventArgs e1)
                                {
                                    this.Form.Close();
                                };
                                action.ExecuteModal();
                            }
                        );
                        // Called right after Import is requested, without waiting for its
                        // callback.
                        base.Form.DoOk();
                    });
            });
        }

        public void doDropDownChange(object sender, System.EventArgs e)
        {
            RefreshGrid();
        }

        public void doView(object sender, System.EventArgs e)
        {
            this.Form.Grid.IsVisible = true;
        }

        public void doCheckBoxChange(object sender, ColumnChangeEventArgs e)
        {
            IHashObject data = this.Form.Grid.SelectedRowData;
            // The new checkbox value from e.Value is applied to the row under the cursor's
            // relatives.
            SelectRelatedRows(data.GetValue<string>("typeid", string.Empty), (bool)e.Value);
        }

        private void SelectRelatedRows(string typeid, bool select)
        {
            if (typeid == null)
            {
                typeid = string.Empty;
            }
            // 首选根据类型标识
            for (int i = 0; i < this.Form.Grid.RowCount; i++)
            {
                IHashObject data = this.Form.Grid.FindRowData(i);
                string compareId = data.GetValue<string>("typeid", string.Empty);
                if (compareId.Equals(typeid))
                {
                    continue;
                }
                // Example for typeid "0001": row "00010002" starts with it and follows both
                // ticking and unticking. Row "00" is a prefix of it and is ticked only when select
                // is true, so ancestors are never unticked. With an empty typeid, every row with a
                // non-empty typeid matches, and RefreshGrid relies on this.
                if ((select && typeid.StartsWith(compareId)) || compareId.StartsWith(typeid))
                {
                    data["__selected"] = select;
                    this.Form.Grid.ModifyRowData(i, data, true);
                }
            }
        }

        /// <summary>
        /// 检查导入的数据里面是否好使
        /// </summary>
        private void CheckBeforImport()
        {
            // The import table is expected in the server context under "actable".
            IHashObject user = this.ServerContext["actable"] as IHashObject;
            UIUtils.CheckAlert(user == null, "没有找到要导入的科目表.");
            IList list = this.Form.Grid.SaveData();
            foreach (IHashObject data in list)
            {
                // Rows below level 3 are not checked. Every deeper row must have a parid equal,
                // after trimming, to some row's typeid, or CheckError fires.
                int leve = data.GetValue<int>("leveal", 0);
                if (leve < 3)
                {
                    continue;
                }
                string typeid = data.GetValue<string>("typeid", string.Empty).Trim();
                string parid = data.GetValue<string>("parid", string.Empty).Trim();
                bool bFind = false;
                foreach (IHashObject tmp in list)
                {
                    if (parid == tmp.GetValue<string>("typeid", string.Empty).Trim())
                    {
                        bFind = true;
                        break;
                    }
                }
                UIUtils.CheckError(!bFind, "选择行业的科目数据存在问题，请恢复后再导入，或联系系统管理员!");
            }
        }

        private void RefreshGrid()
        {
            IHashObject selected = GetSelectedObject();
            if (selected != null)
            {
                // A selected item without subid falls back to -1 and triggers the alert instead of
                // a server call.
                int subid = selected.GetValue<int>("subid", -1);
                if (UIUtils.CheckAlert(subid == -1, "获取数据失败."))
                {
                    return;
                }
                this.Service.GetGridData(subid, string.Empty, delegate(IList list)
                {
                    this.Form.Grid.DataSource = list;
                    // Rows are selected only after the new data source is set, so the selection
                    // applies to the loaded rows.
                    SelectRelatedRows(string.Empty, true);
                });
            }
        }

        private int GetSelectedSubID()
        {
            IHashObject selected = GetSelectedObject();
            if (selected == null)
            {
                return -1;
            }
            // Returns -1 both when the dropdown is empty and when the item has no subid.
            return selected.GetValue<int>("subid", -1);
        }

        private IHashObject GetSelectedObject()
        {
            if (this.Form.dp_Tables.ItemCount == 0)
            {
                return null;
            }
            // With no selection, the first item is selected so that SelectedItem is never empty
            // while items exist.
            int index = this.Form.dp_Tables.SelectedIndex;
            if (index == -1)
            {
                index = 0;
                this.Form.dp_Tables.SelectedIndex = 0;
            }
            return this.Form.dp_Tables.SelectedItem as IHashObject;
        }


        public AccountTableImportAction(AccountTableImportForm form)
            : base(form)
        {
        }



        public AccountTableImportAction()
        {
        }



        protected override AccountTableImportForm CreateForm()
        {
            return GamlReader.LoadForm<AccountTableImportForm>("Account/AccountTableImport.gaml");
        }
    }
}
