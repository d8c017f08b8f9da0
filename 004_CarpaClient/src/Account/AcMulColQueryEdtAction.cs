/*
 * Drives the edit form for a multi-column ledger scheme. In modify mode it loads the scheme, its
 * assist-item choices and its detail rows from the server context, and in view mode it disables
 * the inputs. Picking an account asks the service whether the account has child accounts and sets
 * the fields flag and noAssist. Those two fields later decide how detail rows are fetched, which
 * checks apply and what gets saved. Grid rows come either from the one-click sort call or from a
 * modal selector. doConfirm validates the form, checks that the name is unused, then saves the
 * header together with the grid rows.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Browser;
using CarpaClient.Plug;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using CarpaServer.Account.Proxy;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.ComponentModel;
using MessageBox = Galbenia.Windows.Common.MessageBox;
namespace CarpaClient.Account
{
    public class AcMulColQueryEdtAction : PageAction<AcMulColQueryEdtForm, AcMulColQueryEdtServiceProxy>
    {
        /// <summary>
        /// 1 when the chosen account has child accounts, so rows are picked by account instead of
        /// by assist item; 0 otherwise. It is loaded from the scheme in modify mode, reset on each
        /// account pick and written into the saved data.
        /// </summary>
        int flag = 0;
        /// <summary>
        /// Set to 1 when a leaf account has no assist items at all; doConfirm refuses to save while
        /// it is 1.
        /// </summary>
        int noAssist = 0;
        public override void Initialize()
        {
            base.Initialize();
            BindData();
            // For the V3 product the unit selector is hidden.
            if (AppUtilsClient.produceName == "V3")
                Form.StypeId.IsVisible = false;
        }
        //绑定数据
        //打开修改页面时判断如何绑定数据
        private void BindData()
        {
            // Page parameter flag "0" opens an existing scheme; for any other value nothing is
            // bound here and the form starts empty.
            if (PageParams.GetValue<string>("flag").Equals("0"))
            {
                BindModifyPage();
                // A view parameter of "view" makes the page read-only, including the OK button, so
                // nothing can be saved from it.
                if (PageParams.GetValue<String>("view", "").Equals("view"))
                {
                    Form.StypeId.IsEnabled = false;
                    Form.atypeid.IsEnabled = false;
                    Form.accountname.IsEnabled = false;
                    Form.cid.IsEnabled = false;
                    Form.ascid.IsEnabled = false;
                    Form.btnSort.IsEnabled = false;
                    Form.grid.IsReadOnly = true;
                    Form.comment.IsEnabled = false;
                    Form.btnOK.IsEnabled = false;
                    Form.ispublic.IsEnabled = false;
                }
            }
        }
        //绑定修改页面数据
        private void BindModifyPage()
        {
            // The server context carries obj with the scheme header, sourceAscid with the
            // assist-item choices and list with the detail rows.
            IHashObject acMulCol = ((GamlContext)ServerContext)["obj"] as IHashObject;
            Form.DataSource = acMulCol;
            flag = acMulCol.GetValue<int>("flag");
            // A scheme stored with flag 1 works by child accounts, so there is no assist item to
            // choose and the selector stays disabled.
            if (acMulCol.GetValue<int>("flag") == 1)
            {
                Form.ascid.IsEnabled = false;
            }
            else
            {
                Form.ascid.DataSource = ((GamlContext)ServerContext)["sourceAscid"] as System.Collections.IList;
            }
            Form.grid.DataSource = ((GamlContext)ServerContext)["list"] as System.Collections.IList;
        }
        //在辅助核算明细星表格中，
        //若要增加的栏目大于20，且不是管理栏目，则禁止单元格编辑
        public void onDisableFdc(Object sender, DataGridCellBeginEditEventArgs e)
        {
            // Runs before a grid cell enters edit; a null row data stands for a blank row.
            IHashObject row = e.RowData as IHashObject;
            // The fdc column cannot be edited on a blank row.
            if (e.Column.ColumnName.Equals("fdc"))
            {
                if (row == null)
                    e.Cancel = true;
            }
            // Counts only rows that hold data; blank rows give null and are skipped.
            int rowCount = 0;
            for (int i = 0; i < Form.grid.RecordCount; i++)
            {
                IHashObject temp = Form.grid.GetRowData(i);
                if (temp != null)
                    rowCount++;
            }
            // Twenty filled rows is the limit. With 20 rows counted, starting an edit on a blank
            // row is cancelled, while existing rows stay editable.
            if (rowCount > 19 && row == null)
                e.Cancel = true;
        }

        //清空科目和辅助核算的数据
        public void onDeleteData(Object sender, EventArgs e)
        {

            // The service reports whether the chosen unit has an open period. With one, the
            // account, name, assist choices and rows are cleared so they are re-entered for the
            // new unit; otherwise the service message is shown and the unit text is blanked.
            Service.GetCurrentPeroidDate((String)Form.StypeId.Value
                , data =>
                {
                    if (data.GetValue<int>("ishasperiod") == 1)
                    {
                        Form.atypeid.Text = String.Empty;
                        Form.atypeid.Value = null;
                        Form.ascid.IsEnabled = true;
                        Form.grid.IsEnabled = true;
                        Form.accountname.Text = String.Empty;
                        Form.ascid.DataSource = null;
                        Form.grid.DataSource = null;
                    }
                    else
                    {
                        MessageBox.Show(data.GetValue<String>("msg"));
                        Form.StypeId.Text = "";
                    }
                }
             );

        }
        //录入科目后，根据是否有下级科目设置辅助核算项
        public void onSelectAssist(Object sender, EventArgs e)
        {
            // SaveData gathers the current form values; without an account id there is nothing to
            // look up.
            IHashObject obj = Form.SaveData();
            if (String.IsNullOrEmpty(obj.GetValue<String>("atypeid")))
                return;
            // Child accounts take flag 1 and enable the grid directly. A leaf account takes flag 0
            // and loads its assist items, disabling both selector and grid and setting noAssist
            // when none exist.
            Service.GetHasSonAccount(obj, isHasSon =>
            {
                if (isHasSon)
                {//存在下级科目
                    flag = 1;
                    Form.ascid.IsEnabled = false;
                    Form.grid.IsEnabled = true;
                    noAssist = 0;
                }
                else
                {//不存在下级科目
                    flag = 0;
                    IList list = Service.GetAssistDataByTypeid(obj);

                    if (list.Count == 0)
                    {
                        Form.ascid.IsEnabled = false;
                        Form.grid.IsEnabled = false;
                        Form.ascid.DataSource = null;
                        noAssist = 1;
                    }
                    else
                    {
                        Form.ascid.IsEnabled = true;
                        Form.grid.IsEnabled = true;
                        Form.ascid.DataSource = list;
                        // The first assist item is preselected so doAutoSort and doGetDataSource
                        // find an ascid.
                        Form.ascid.SelectedIndex = 0;
                        noAssist = 0;
                    }
                    
                }
            });
            // Rows chosen for a previous account no longer apply, so the grid is emptied and the
            // scheme name defaults to the account text plus a fixed suffix.
            Form.grid.DataSource = null;
            Form.accountname.Text = Form.atypeid.Text + "多栏账明细";
        }
        //当选择辅助项核算后，清空辅助核算明细列表的数据源
        public void onReBindGrid(Object sender, EventArgs e)
        {
            // Rows depend on the assist item, so changing it empties the grid.
            Form.grid.DataSource = null;
        }
        //辅助核算一键设置
        public void doAutoSort(
            Object sender,
            EventArgs e)
        {
            // An account is always required. With flag 0, an enabled assist selector and a chosen
            // assist item are required too, and flag is copied into the request so the service
            // knows which kind of rows to produce.
            IHashObject row = Form.SaveData();

            UIUtils.CheckError(String.IsNullOrEmpty(row.GetValue<String>("atypeid")), "请先选择科目!");

            if (flag == 1)
                row["flag"] = 1;
            else
            {
                row["flag"] = 0;
                UIUtils.CheckError(!Form.ascid.IsEnabled, "该科目没有辅助核算项!");
                UIUtils.CheckError(String.IsNullOrEmpty(row.GetValue<String>("ascid")), "请先选择辅助核算项!");
            }
            //异步查找辅助核算项明细
            Service.AutoSortData(row, list =>
            {
                // The returned list replaces any rows already in the grid.
                Form.grid.DataSource = list;
            });

        }
        //弹出并绑定科目辅助核算项明细表格列表
        public void doGetDataSource(Object sender, SelectorButtonClickEventArgs e)
        {
            
            IHashObject obj = Form.SaveData();
            UIUtils.CheckError(String.IsNullOrEmpty(obj.GetValue<String>("atypeid")), "请先选择科目!");
            // With flag 1 no assist item is needed, since rows are picked by account.
            UIUtils.CheckError((flag == 0 && string.IsNullOrEmpty(obj.GetValue<String>("ascid"))), "请先选择辅助核算项!");
            // The selected row is captured now so the selector's result later fills that same row.
            IHashObject row = Form.grid.SelectedRowData;
            IList list = Form.grid.SaveData();
            IHashObject data2 = new HashObject();
            // Type ids already in the grid are joined for the selector's condition. For example,
            // rows 12 and 15 give "12,15,", and removing the last character leaves "12,15"; an
            // empty grid sends an empty condition.
            if (list.Count > 0)
            {
                StringBuilder typeids = new StringBuilder();
                foreach (IHashObject temp in list)
                    typeids.Append(temp.GetValue<String>("typeid") + ",");
                data2["condition"] = typeids.ToString().Remove(typeids.Length - 1);
            }
            else
                data2["condition"] = string.Empty;

            // Flag 1 sends the account and unit so child accounts can be listed; flag 0 sends the
            // assist item as an int plus the unit.
            if (flag == 1)
            {
                data2["atypeid"] = obj["atypeid"];
                data2["stypeid"] = obj["stypeid"];
                data2["flag"] = 1;
            }
            else
            {
                data2["ascid"] = obj.GetValue<int>("ascid");
                data2["stypeid"] = obj["stypeid"];
                data2["flag"] = 0;
            }
            PageAction action = ObjectFactory.Create<PageAction>(typeof(AcMulColEdtSelectorAction));
            action.PageParams = data2;
            action.ExecuteModal();
            // On OK, the selector's typeid, fullname, usercode and fdc are written into the
            // captured row, or into a new row when none was selected. The grid's selected row is
            // then replaced with it.
            action.Form.Ok += new EventHandler<CancelEventArgs>((sender1, e1) =>
            {
                IHashObject a = action.Form.SaveData();
                if (null == row)
                    row = new HashObject();
                row["typeid"] = a["typeid"];
                row["fullname"] = a["fullname"];
                row["usercode"] = a["usercode"];
                row["fdc"] = a["fdc"];
                Form.grid.ModifySelectedRowData(row);
            });
        }

        public void doNext(Object sender, SelectorEnterPressEventArgs e)
        {
            // Pressing Enter in a selector that already has a value cancels the event; an empty
            // one lets it through.
            String str = (e.Edit as EditControl).Value as String;
            if (!String.IsNullOrEmpty(str))
                e.Cancel = true;
        }

        //确认并保存多栏账信息
        public void doConfirm(object sender, EventArgs e)
        {
            // Checks run in order and each reports its message when its condition holds. The unit
            // must not be independently accounted and must pass the role check; an account, a
            // name, a currency and at least one grid row are all required.
            IHashObject acMulCol = Form.SaveData();
            if(Service.IsSelfVerify(acMulCol.GetValue<String>("stypeid")))
                UIUtils.CheckError(true, "请选择非独立核算单位！");

            if (Service.IsRolePermission(UserInfo.UserID, acMulCol.GetValue<String>("stypeid")))
                UIUtils.CheckError(true,
                    String.Format("【{0}】不是一个有效的分支机构，或者该分支机构不在您的管辖范围内，不能保存该方案！",
                                   acMulCol.GetValue<String>("sfullname")));

            UIUtils.CheckError(String.IsNullOrEmpty(Form.atypeid.Text.Trim()), "请录入科目！");
            UIUtils.CheckError(String.IsNullOrEmpty(Form.accountname.Text.Trim()), "请输入多栏账名称！");
            UIUtils.CheckError(noAssist == 1, "请选择有辅助核算项的明细科目！");
            // cids holds the selected currencies; an empty string means none.
            UIUtils.CheckError((acMulCol.GetValue<String>("cids").Length==0), "请选择至少一种币种！");
            IList allList = Form.grid.SaveData();
            UIUtils.CheckError(allList.Count == 0, "请选择至少一项要分析的项目！");
            // In modify mode the name check passes true with the scheme's assistid; for a new
            // scheme it passes false with an empty string. Any non-zero count blocks saving.
            if (PageParams.GetValue<String>("flag").Equals("0"))
            {
                if (!((Int32)Service.GetCountByAccountName(true, Form.accountname.Text.Trim(), PageParams.GetValue<String>("assistid"))).ToString().Equals("0"))
                    UIUtils.CheckError(true, "数据库中已含有该多栏账名称，请重新输入！");
            }
            else
            {
                if (!((Int32)Service.GetCountByAccountName(false, Form.accountname.Text.Trim(), String.Empty)).ToString().Equals("0"))
                    UIUtils.CheckError(true, "数据库中已含有该多栏账名称，请重新输入！");
            }
            // flag records how rows were chosen; assistid keeps the existing scheme id when
            // modifying and is 0 for a new scheme.
            acMulCol["flag"] = flag;
            if(PageParams.GetValue<String>("flag").Equals("0"))
                acMulCol["assistid"] = PageParams["assistid"];
            else
                acMulCol["assistid"] = 0;
            // Header and grid rows are saved together. On success the form closes with OK only
            // after the message box is dismissed; on failure it stays open.
            Service.Save(acMulCol, allList, result =>
            {
                if (result)
                    MessageBox.Show("保存成功！", new MessageBoxShowClosedHandler(() =>
                            {
                                Form.DoOk();
                            }));
                else
                {
                    MessageBox.Show("保存失败！");
                }
            });
        }
        //Constructors
        public AcMulColQueryEdtAction(AcMulColQueryEdtForm form) : base(form)
        {
        }
        public AcMulColQueryEdtAction()
        {
        }
        protected override AcMulColQueryEdtForm CreateForm()
        {
            return GamlReader.LoadForm<AcMulColQueryEdtForm>("Account/AcMulColQueryEdt.gaml");
        }
    }
}
