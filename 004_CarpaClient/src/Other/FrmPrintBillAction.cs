/*
 * Edits print control settings for each voucher type in a grid: whether printing is controlled, a
 * maximum print count, and a print password entered twice. Password text is typed into the
 * passwordlength and passwordoklength cells; change handlers move it into ppassword and passwordok
 * and leave asterisks behind. Edits set changeFlag, and DoFormClosing uses it to offer saving.
 * SavePrintBillSet validates each controlled row and sends one record per row to the service. The
 * CloseFlag page parameter decides whether the form closes at once or after a confirmation
 * message.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using CarpaClient;
using CarpaClient.Common;
using CarpaClientScheme;
using CarpaServer.Other.Proxy;
using CarpaServer.Common.Proxy;
using Carpa.Collections;
using Galbenia.Windows.Common;


namespace CarpaClient.Other
{
    public class FrmPrintBillAction : PageAction<FrmPrintBillForm, FrmPrintBillServiceProxy>
    {
        /// <summary>
        /// Set by the control and cell-edit handlers and not reset in this class, so once set,
        /// every close asks about saving.
        /// </summary>
        private bool changeFlag;
        #region Construct

        public FrmPrintBillAction(FrmPrintBillForm form)
            : base(form)
        {
        }

        public FrmPrintBillAction() { }

        protected override FrmPrintBillForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<FrmPrintBillForm>("Other/FrmPrintBill.gaml");
        }
        #endregion

        public override void Initialize()
        {
            base.Initialize();

            Form.Grid.CellBeginEdit += this.DoGridCellBeginEdit;

            Form.Grid.KeyDown += new KeyEventHandler(Grid_KeyDown);

            (Form.Grid.FindColumn("vname") as Galbenia.Windows.Controls.TextColumn).GetDisplayText += DoGetDisplayText;
        }

        private string columnsName = string.Empty;
        internal void Grid_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
        }

        internal void DoGridCellBeginEdit(object sender, DataGridCellBeginEditEventArgs e)
        {
            int currentRow = 0;
            string iscontrol = "";
            // The row is taken from the grid's selected index, not from the event arguments.
            currentRow = Form.Grid.SelectedRowIndex;
            iscontrol = System.Convert.ToString(Form.Grid.GetRowData(currentRow)["iscontrol"]);
            string columns = e.Column.DataField;
            columnsName = columns;

            if ((columns == "maxprintnum") || (columns == "passwordlength") || (columns == "passwordoklength"))
            {

                // Count and password cells open only on a controlled row. iscontrol is matched as
                // text against both "1" and "True", because Convert.ToString turns a boolean true
                // into "True".
                e.Cancel = iscontrol == "1" || iscontrol == "True" ? false : true;
                ColCanEditFlag = !e.Cancel;
            }

            if ((columns == "passwordlength") || (columns == "passwordoklength"))
            {
                FirstKeyDown = true;
            }
        }
        bool FirstKeyDown = false;
        bool ColCanEditFlag = false;

        internal void DoAllSetClick(object sender, EventArgs e)
        {
            GraspMessageBox.Confirm("全选设置将替换原有设置，是否继续？", delegate(bool OnOk)
            {
                if (OnOk)
                {
                    SetPrintBillAll();
                }
            });
        }
        public void SetPrintBillAll()
        {
            FrmPrintBillSetAllAction action = new FrmPrintBillSetAllAction();
            action.ExecuteModal();
            // The Ok handler does the work: every row gets the entered count and password, the
            // masked lengths and iscontrol "1", and ModifyRowData writes each row back into the
            // grid.
            action.Form.Ok += delegate (object sender, System.ComponentModel.CancelEventArgs e)
            {
                for (int i = 0; i < Form.Grid.RowCount; i++)
                {
                    IHashObject row = Form.Grid.FindRowData(i);
                        ((IDictionary<string, object>)row)["maxprintnum"] = action.Form.MaxPrintNum.Text;
                        ((IDictionary<string, object>)row)["ppassword"] = action.Form.PassWordSet.Text;
                        ((IDictionary<string, object>)row)["passwordok"] = action.Form.PassWordOK.Text;
                        ((IDictionary<string, object>)row)["passwordlength"] = nstr("*", action.Form.PassWordSet.Text.Length);
                        ((IDictionary<string, object>)row)["passwordoklength"] = nstr("*", action.Form.PassWordOK.Text.Length);
                        ((IDictionary<string, object>)row)["iscontrol"] = "1";
                    Form.Grid.ModifyRowData(i, row, true);
                }
                 // One log entry is written for the whole batch, after all rows are updated.
                 BusinessComm.WriteLog(Form.Title, "全部设置", "", 0);
            };
        }

        internal void DoAllCancelClick(object sender, EventArgs e)
        {
            GraspMessageBox.Confirm("取消后不能恢复，确认取消？", delegate(bool OnOK)
            {
                if (OnOK)
                {
                    // Blanking every setting and setting iscontrol to "0" puts each row in the
                    // same state DoControlChange gives a row whose control is switched off.
                    for (int i = 0; i < Form.Grid.RowCount; i++)
                    {
                        IHashObject row = Form.Grid.FindRowData(i);
                        ((IDictionary<string, object>)row)["maxprintnum"] = string.Empty;
                        ((IDictionary<string, object>)row)["ppassword"] = string.Empty;
                        ((IDictionary<string, object>)row)["passwordok"] = string.Empty;
                        ((IDictionary<string, object>)row)["passwordlength"] = string.Empty;
                        ((IDictionary<string, object>)row)["passwordoklength"] = string.Empty;
                        ((IDictionary<string, object>)row)["iscontrol"] = "0";
                        Form.Grid.ModifyRowData(i, row, true);
                    }
                     BusinessComm.WriteLog(Form.Title, "全部取消", "", 0);
                }
            });
        }

        internal void DoHelpClick(object sender, EventArgs e)
        {
           BusinessComm.WriteLog(Form.Title, "帮助", "", 0);
            HelpOcx help1 = new HelpOcx();
            help1.UseHelpChm("单据打印控制设置");
        }

        internal void DoOkClick(object sender, EventArgs e)
        {
            SavePrintBillSet();
        }

        public void SavePrintBillSet()
        {
            // Sends one HashObject per grid row, in grid order. Uncontrolled rows are sent too,
            // with an empty count and password and iscontrol "0".
            IList saveData = new HashObjectList();
            for (int i = 0; i < Form.Grid.RowCount; i++)
            {
                IHashObject row = Form.Grid.FindRowData(i);
                IHashObject data = new HashObject
                {
                    { "vchtype", row.GetValue<string>("vchtype")}
                };
                string iscontrol = row.GetValue<string>("iscontrol");
                // Only "0" and "False" count as uncontrolled; any other text is treated as
                // controlled and sent as "1".
                if (iscontrol == "0" || iscontrol == "False")
                {
                    data["maxprintnum"] = string.Empty;
                    data["ppassword"] = string.Empty;
                    data["iscontrol"] = "0";
                }
                else
                {
                    data["iscontrol"] = "1";
                    // A controlled row must have a count that is not empty, not "0" and not
                    // starting with a minus sign, a non-empty password, and a password equal to
                    // its confirmation. Row numbers in the messages start at 1. These are text
                    // tests, so "00" passes the zero check.
                    UIUtils.CheckError(string.IsNullOrEmpty(row.GetValue<string>("maxprintnum")) || row.GetValue<string>("maxprintnum", "0") == "0", "第 " + (i + 1) + " 行设置了控制，没有输入打印次数！");
                    UIUtils.CheckError(row.GetValue<string>("maxprintnum")[0].ToString() == "-", "第 " + (i + 1) + " 行输入的打印次数为负数，请确认！");
                    UIUtils.CheckError(string.IsNullOrEmpty(row.GetValue<string>("ppassword")), "打印密码不能为空，第 " + (i + 1) + " 行设置了空的打印密码，请确认！");
                    UIUtils.CheckError(row.GetValue<string>("ppassword") != row.GetValue<string>("passwordok"), "第 " + (i + 1) + " 行两次密码不一致，请确认！");
                    // passwordok is only compared and never sent; the service receives vchtype,
                    // iscontrol, maxprintnum and ppassword.
                    data["maxprintnum"] = row.GetValue<string>("maxprintnum");
                    data["ppassword"] = row.GetValue<string>("ppassword");
                }
                saveData.Add(data);
            }
                
            Service.SavePrintBillSet(saveData, delegate(int retValue)
            {
                UIUtils.CheckError(retValue != 0, "保存设置失败！");
                // CloseFlag is set only by DoFormClosing's save choice, where the user has already
                // chosen to close, so the form closes without another message.
                if (PageParams.GetValue<bool>("CloseFlag", false))
                {
                    Form.Close();
                }
                else
                {
                    GraspMessageBox.Show("设置完成！", delegate
                    {
                        BusinessComm.WriteLog(Form.Title, "确定", "", 0);
                        Form.Close();
                    });
                }
            });
        }

        internal void DoFindClick(object sender, EventArgs e)
        {
            string tempLocated = Form.Located.Text;
            int curRow = 0;
            int alllowCount = 0;
            int tempRow = 0;

            if (CustomString.Empty(tempLocated)) return;

            alllowCount = Form.Grid.RowCount;
            curRow = Form.Grid.SelectedRowIndex;
            // The search starts on the row after the selection and wraps around. With 5 rows and
            // row 4 selected it starts at row 0; with row 1 selected it visits 2, 3, 4, 0, 1.
            tempRow = (alllowCount == (curRow + 1) ? 0 : curRow + 1);

            IList data = Form.Grid.SaveData();
            int rowIndex = tempRow;
            do
            {
                IHashObject row = (IHashObject)data[rowIndex];
                // A row matches when its vname contains the text, case-sensitive; the first hit in
                // wrap order is selected.
                if (row.GetValue<string>("vname").Contains(tempLocated))
                {
                    this.Form.Grid.SetSelectedRowIndex(rowIndex, true);
                    return;
                }
                rowIndex++;
                if (rowIndex == alllowCount) rowIndex = 0;
            } while (tempRow != rowIndex);

            if (tempRow == rowIndex)
                GraspMessageBox.Show("没有找到满足条件的记录！");
        }

        internal void DoControlChange(object sender, ColumnChangeEventArgs e)
        {
            int currentRow = 0;
            currentRow = Form.Grid.SelectedRowIndex;
            IHashObject row = Form.Grid.FindRowData(currentRow);
            // Switching control off clears the count, both passwords and their masked forms, so a
            // later save sends empty values for this row.
            if (row.GetValue<string>("iscontrol") == "0" || row.GetValue<string>("iscontrol") == "False")
            {
                row["iscontrol"] = "0";
                row["maxprintnum"] = string.Empty;
                row["ppassword"] = string.Empty;
                row["passwordok"] = string.Empty;
                row["passwordlength"] = string.Empty;
                row["passwordoklength"] = string.Empty;
                Form.Grid.ModifyRowData(currentRow, row, true);
            }
            changeFlag = true;
        }

        internal void DoCellEdit(object sender, EventArgs e)
        {
            changeFlag = true;
        }

        internal void DoFormClosing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // The close is always cancelled first. The form is then closed explicitly after the
            // user's choice, or at once when nothing changed.
            e.Cancel = true;
                if (changeFlag)
            {
                GraspMessageBox.Ask("数据已经改变,是否保存?", new string[] { "是(Y)", "否(N)" }, true, delegate(int result)
                {
                    // -1 means the question was dismissed and the form stays open. 0 is the first
                    // button: it saves with CloseFlag set, so the save callback closes the form
                    // without another message.
                    if (result == -1)
                    {
                        return;
                    }
                    if (result == 0)
                    {
                        PageParams["CloseFlag"] = true;
                        SavePrintBillSet();
                    }
                    else
                    {
                        BusinessComm.WriteLog(Form.Title, "关闭", "", 0);
                        Form.Close();
                    }
                });
            }
           else
           {
                BusinessComm.WriteLog(Form.Title, "关闭", "", 0);
                Form.Close();
           }
        }

        internal void DoPasswordChanged(object sender, ColumnChangeEventArgs e)
        {
            // The user types into passwordlength. The typed text moves into ppassword and the cell
            // is refilled with one asterisk per character, so typing "abc" stores "abc" and shows
            // "***".
            IHashObject row = e.RowData as IHashObject;
            string password = row.GetValue<string>("passwordlength");
            string pp = row.GetValue<string>("ppassword");
            row["ppassword"] = password;
            row["passwordlength"] = nstr("*", password.Length);
            Form.Grid.ModifyRowData(e.RowIndex, row, true);
        }

        internal void DoPasswordOKChanged(object sender, ColumnChangeEventArgs e)
        {
            IHashObject row = e.RowData as IHashObject;
            // The confirmation is masked the same way: passwordoklength holds the typed text until
            // it is moved into passwordok.
            string passwordOK = row.GetValue<string>("passwordoklength");
            string pp = row.GetValue<string>("passwordok");
            row["passwordok"] = passwordOK;
            row["passwordoklength"] = nstr("*", passwordOK.Length);

            Form.Grid.ModifyRowData(e.RowIndex, row, true);
        }
        /// <summary>
        /// Repeats str n times: nstr("*", 3) gives "***", and an n of 0 or less gives an empty
        /// string.
        /// </summary>
        string nstr(string str, int n)
        {
            string Result = string.Empty;
            for (int I = 0; I < n; I++)
            {
                Result += str;
            }
            return Result;
        }


        internal void DoEnterPress(object sender, TextColumnEnterPressEventArgs e)
        {
            int curRow = Form.Grid.SelectedRowIndex;
            // Enter on any row except the last is left to the grid's default handling.
            if (curRow != Form.Grid.RowCount - 1)
            {
                return;
            }
            else
            {
                // On the last row Enter is cancelled so the selection stays put. From the
                // confirm-password column, focus jumps back to vname on the same row.
                e.Cancel = true;
                Form.Grid.SelectedRowIndex = curRow;
                if (Form.Grid.FocusedColumn.Caption == "确认密码")
                {
                    Form.Grid.FocusSelectedRowColumn("vname");
                }
            }
        }

        internal void DoGetDisplayText(object sender, ColumnGetDisplayTextEventArgs e)
        {
            HashObject row = e.RowData as HashObject;
            // Rows with vchtype 162 show a fixed caption in the vname column instead of their
            // stored name; other rows keep the default text.
            if (row.GetValue<int>("vchtype", 0) == 162)
            {
                e.Text = "物流配货单汇总";
            }
        }
    }
}
