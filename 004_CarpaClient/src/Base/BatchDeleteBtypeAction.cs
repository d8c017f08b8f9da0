/*
 * Lets the user build a grid of btype rows and send them all to the server for deletion.
 * Initialize seeds the grid from a comma-separated typeid page parameter, doAddBtype merges rows
 * picked in a modal query page, doMoveBtype drops the selected row, and doBatchDelete asks for
 * confirmation and sends the whole grid. Each handler follows the same cycle: read the grid with
 * SaveData, change that list, then assign it back as DataSource. Row data comes from
 * XWClientBaseInfoCache under the "btype" key.
 */
using System;
using System.Collections;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Plug;
using CarpaServer.Base.Proxy;

namespace CarpaClient.Base
{
    public class BatchDeleteBtypeAction : PageAction<BatchDeleteBtypeForm, BatchDeleteBtypeServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            // Starts from whatever rows the loaded form already holds. Each id from the parameter
            // is appended without a duplicate check, so "a,a" yields two identical rows.
            IList dataGridList = Form.grid.SaveData();

            string[] typeids = this.PageParams.GetValue<String>("typeid", "").Split(',');
            foreach (string typeid in typeids)
            {
                IHashObject row = XWClientBaseInfoCache.GetRowData("btype", typeid);
                dataGridList.Add(row);
            } //foreach
            Form.grid.DataSource = dataGridList;
        }

        public void doAddBtype(object sender, EventArgs e)
        {
            IHashObject pageParams = new HashObject {
                { "isson", 0 },
                { "isstop", 1 }, 
                { "islimit", 1 }, 
                { "usercode", "" }, 
                { "areatypeid", "" }, 
                { "fullname", "" }, 
                { "selectortype", "vb" },
                { "typeid", "00000" }, 
                { "isnext", "1" }
            };

            // The query page is opened modally with the fixed filter values above, and the grid is
            // extended only from its Ok event.
            PageAction action = ObjectFactory.Create<PageAction>(typeof(BatchDeleteBtypeQueryAction));
            action.PageParams = pageParams;
            action.ExecuteModal();
            action.Form.Ok += delegate(object ok, System.ComponentModel.CancelEventArgs cance)
            {

                // RowData carries the picked ids as one comma-separated typeid string. Ids already
                // in the grid are skipped, so with the grid holding A and the picker returning
                // "A,B", only B is looked up and added.
                IHashObject rowData = (action as BatchDeleteBtypeQueryAction).RowData;
                IList dataGridList = Form.grid.SaveData();

                string[] typeids = rowData.GetValue<String>("typeid", "").Split(',');
                foreach (string typeid in typeids)
                {
                    bool hasAdd = false;
                    foreach (HashObject row in dataGridList)
                    {
                        if (row.GetValue<String>("typeid") == typeid)
                        {
                            hasAdd = true;
                            break;
                        }
                    }

                    if (!hasAdd)
                    {
                        IHashObject row = XWClientBaseInfoCache.GetRowData("btype", typeid);
                        dataGridList.Add(row);
                    }
                }
                Form.grid.DataSource = dataGridList;
            };
        }

        public void doMoveBtype(object sender, EventArgs e)
        {
            // Without a selected row there is nothing to remove. Otherwise the row is taken out of
            // a fresh copy of the grid data, and the grid is rebound to that copy.
            IHashObject row = Form.grid.SelectedRowData;
            if (row == null) return;

            IList dataGridList = Form.grid.SaveData();
            dataGridList.Remove(row);
            Form.grid.DataSource = dataGridList;
        }

        public void doBatchDelete(object sender, EventArgs e)
        {
            if (((ICollection)Form.grid.DataSource).Count == 0) return;//防止误操作

            // The list is captured before the prompt. A single row with typeid 00001 or 00002
            // stops the whole request, so no confirmation is shown and nothing is sent.
            var list = Form.grid.SaveData();
            foreach (HashObject row in list)
            {
                if (row.GetValue<String>("typeid") == "00001" || row.GetValue<String>("typeid") == "00002")
                {
                    MessageBox.Show("所有客户 和 所有供货商 不能删除");
                    return;
                }
            }

            MessageBoxConfirm.ConfirmOk("您确定删除该界面的所有往来单位吗?\n被删除的往来单位不能恢复!请谨慎选择!", () =>
            {
                // The reply replaces the grid contents with the returned gridlist. An empty msg is
                // reported as success, and any other text is shown as it is.
                Service.BatchDeleteBtype(list, delegate(IHashObject result)
                {
                    ((DataGrid)Form.grid).DataSource = result.GetValue<IList>("gridlist");
                    string msg = result.GetValue<String>("msg");
                    if (msg == "")
                    {
                        MessageBox.Show("删除成功!");
                    }
                    else
                    {
                        MessageBox.Show(msg);
                    }
                });
            });

        }

        #region 构造函数及类初始化方法
        public BatchDeleteBtypeAction(BatchDeleteBtypeForm form)
            : base(form)
        {
        }

        public BatchDeleteBtypeAction()
        {
        }

        protected override BatchDeleteBtypeForm CreateForm()
        {
            // Builds the form from the gaml layout at this path.
            return GamlReader.LoadForm<BatchDeleteBtypeForm>("Base/BatchDeleteBtype.gaml");
        }
        #endregion
    }
}
