/*
 * Edits the auxiliary accounting items attached to an account. Each grid row pairs an item
 * category ("ascids") with a default item ("defaulttypeid"). doSave checks the rows and encodes
 * them as numbered "n=value" strings, then sends them to the service together with stypeid,
 * atypeid and type from the page parameters. When the service reports that the account's defaults
 * are already referenced, a confirmation comes first. Changing a row's category clears its
 * default, and the delete column blanks a row instead of removing it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Controls.Primitives;
using CarpaClient.Plug;
using CarpaServer.Base.Proxy;
using Carpa.Collections;
using Galbenia.Windows.Gaml;



namespace CarpaClient.Base
{
    public class EditAccountAssistItemsAction : ReportBasePager<EditAccountAssistItemsForm, EditAccountAssistItemsServiceProxy>
    {

        public override void Initialize()
        {
            base.Initialize();
            // Ctrl+S clicks OK through the form's dispatcher.
            CarpaBrowser.RegisterHotKeyMethod(Form, Shortcut.CtrlS, DoCtrlS);

            RowDeleteColumn deleteColumn = Form.grid.FindColumn("deleteColumn") as RowDeleteColumn;
            // The delete column cannot append rows by clicking its header, and its caption is
            // blank.
            deleteColumn.AllowAppendRowByClickHeader = false;
            deleteColumn.Caption = "";

        }

        void DoCtrlS()
        {
            Form.Dispatcher.BeginInvoke(() =>
            {
                Form.btnOK.DoClick();
            });
        }

        internal void doSave(object sender, EventArgs e)
        {
            IList data1 = Form.grid.DataSource;
            // An empty grid is reported as an error before any service call.
            UIUtils.CheckError(data1 == null || data1.Count == 0,
                "辅助核算明细列表为空,不需要保存!");

            HashObject data = new HashObject();
            data["stypeid"] = PageParams["stypeid"];
            data["atypeid"] = PageParams["atypeid"];
            string ascIds = "";                       //明细辅助核算ids串
            string ascDetailIds = "";                //明细辅助核算数据id

            int i=1;
            // The answer is stored in the hidden field and read back below with bool.Parse, so it
            // must be text that bool.Parse accepts.
            Form.hdHavaDefaultID.Value =Service.GetAccountIsUsed(data);//判断明当前科目的辅助核算中默认值是否有被引用过
            foreach (IHashObject obj in data1)  //对aschashdata进行操作
            {
                // Rows with an empty category are skipped and take no number, so the numbering
                // stays consecutive.
                if (obj.GetValue<string>("ascids") == "")
                    continue;
                // A duplicate is found by the "=id," pattern. For example, after "1=A,2=B," a
                // second row with B matches "=B,".
                UIUtils.CheckError(ascIds.Contains("=" + obj["ascids"] + ","),
                   "列表中有重复辅助核算类别！");

                // When defaults are referenced, each kept row must have a non-empty default.
                UIUtils.CheckError(bool.Parse(Form.hdHavaDefaultID.Value.ToString()) && (obj.GetValue<string>("defaulttypeid") == "" || obj.GetValue<string>("defaulttypeid") == null),
                            "列表行中核算项目选择后，默认值字段不能为空！");

               

                // Rows A with default x, then an empty row, then B with default y, give "1=A,2=B,"
                // and "1=x,2=y,".
                ascIds += i.ToString() + "=" + obj["ascids"] + ",";
                ascDetailIds += i.ToString() + "=" + obj["defaulttypeid"] + ",";
               i++;

            }
            // An account whose fcontact is 1 needs at least one category.
            UIUtils.CheckError(PageParams.GetValue<int>("fcontact") == 1 && ascIds == "", "该科目为核算往来科目，必须选择至少一项辅助核算！");
            // The trailing comma is trimmed, so "1=A,2=B," is sent as "1=A,2=B".
            data["ascids"] = (ascIds != "" ? ascIds.Substring(0, ascIds.Length - 1) : "");
            data["ascdetailids"] = (ascDetailIds != "" ? ascDetailIds.Substring(0, ascDetailIds.Length - 1) : "");
            data["type"] = PageParams["type"];

            // When defaults are referenced, saving waits for the user to confirm that the balance
            // moves to the new items; otherwise it saves at once.
            if (bool.Parse(Form.hdHavaDefaultID.Value.ToString()))
            {
                MessageBoxConfirm.ConfirmOk("此科目挂新增辅助核算项目后，其余额将结转至新增 核算项目明细中！\n 点击确认后，余额进行结转；点击取消，将返回辅助核算类型变更界面！",
                 () =>
                 {
                          Service.doSaveData(data, result =>
                            {
                              // A true result shows the failure message, and false shows the
                              // success alert.
                              if (result)
                                    MessageBox.Show("辅助核算修改失败！");
                            else 
                                 new ShowAlertMessage(1, "1", "辅助核算修改成功").doShowMessageDelegateOkCancel(1, this.Form, true, false);
                    });
                });
            }
            else
            {
                Service.doSaveData(data, result =>
                {
                    if (result)
                        MessageBox.Show("辅助核算修改失败！");
                    else
                        new ShowAlertMessage(1, "1", "辅助核算修改成功").doShowMessageDelegateOkCancel(1, this.Form, true, false);
                });
            }
        }


        internal void doAssistChange(object sender, ColumnChangeEventArgs e)
        {
            IHashObject rowData = e.RowData as HashObject;
            // The default is cleared so that a default picked for the previous category does not
            // stay with the new one.
            rowData["defaulttypeid"] = "";
            rowData["defaultfullname"] = "";
            Form.grid.ModifyRowData(e.RowIndex, rowData, true);

        }

        internal void onRowDelete(object sender, RowDeleteColumnClickEventArgs e)
        {
            IHashObject obj = new HashObject();
            obj["ascids"] = "";
            obj["ascidsfullname"] = "";
            obj["defaulttypeid"] = "";
            obj["defaultfullname"] = "";
            Form.grid.ModifyRowData(e.RowIndex, obj, true);

            // Cancelling stops the row from being removed. The blanked row stays in the grid, and
            // doSave skips it because its ascids is empty.
            e.Cancel = true;
        }

        public EditAccountAssistItemsAction(EditAccountAssistItemsForm form)
            : base(form)
        {
        }

        public EditAccountAssistItemsAction()
        {
        }

        protected override EditAccountAssistItemsForm CreateForm()
        {
            return GamlReader.LoadForm<EditAccountAssistItemsForm>("Base/EditAccountAssistItems.gaml");
        }
    }
}
