/*
 * Runs the same add, remove and delete cycle as the btype page, applied to ptype rows. The grid is
 * seeded from the typeid page parameter, extended from a modal ptype query page, trimmed by the
 * selected row and finally sent to BatchDeletePtype. Every change reads the grid with SaveData,
 * edits that list and assigns it back as DataSource. Rows are fetched from XWClientBaseInfoCache
 * under "ptype".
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
    public class BatchDeletePtypeAction : PageAction<BatchDeletePtypeForm, BatchDeletePtypeServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            IList dataGridList = Form.grid.SaveData();

            // Each comma-separated id becomes one appended row, duplicates included.
            string[] typeids = this.PageParams.GetValue<String>("typeid", "").Split(',');
            foreach (string typeid in typeids)
            {
                IHashObject row = XWClientBaseInfoCache.GetRowData("ptype", typeid);
                dataGridList.Add(row);
            } //foreach
            Form.grid.DataSource = dataGridList;
        }

        public void doAddPtype(object sender, EventArgs e)
        {
            // These are the filter values for the query page. Compared with the btype picker, they
            // add standard, type, entrycode and flag keys.
            IHashObject pageParams = new HashObject {
                { "isson", 0 },
                { "isstop", 1 }, 
                { "islimit", 1 }, 
                { "usercode", "" }, 
                { "fullname", "" }, 
                { "standard", "" }, 
                { "type", "" }, 
                { "entrycode", "" }, 
                { "typeid", "00000" }, 
                { "isnext", "1" },
                { "flag","0"}
            };

            PageAction action = ObjectFactory.Create<PageAction>(typeof(BatchDeletePtypeQueryAction));
            action.PageParams = pageParams;
            action.ExecuteModal();
            action.Form.Ok += delegate(object ok, System.ComponentModel.CancelEventArgs cance)
            {
                // Merges the picker's ids and skips any typeid already in the grid. Picking
                // "P1,P2" over a grid that holds P2 adds only P1.
                IHashObject rowData = (action as BatchDeletePtypeQueryAction).RowData;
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
                        IHashObject row = XWClientBaseInfoCache.GetRowData("ptype", typeid);
                        dataGridList.Add(row);
                    }
                }
                Form.grid.DataSource = dataGridList;
            };
        }

        public void doMovePtype(object sender, EventArgs e)
        {
            // Without a selected row there is nothing to remove.
            IHashObject row = Form.grid.SelectedRowData;
            if (row == null) return;

            IList dataGridList = Form.grid.SaveData();
            dataGridList.Remove(row);
            Form.grid.DataSource = dataGridList;
        }

        public void doBatchDelete(object sender, EventArgs e)
        {
            if (((ICollection)Form.grid.DataSource).Count == 0) return;//防止误操作


            // Unlike the btype delete, no typeid is excluded here. The grid is read only after the
            // user confirms, so the list sent is the one at that moment.
            MessageBoxConfirm.ConfirmOk("您确定删除该界面的所有商品吗?\n被删除的商品不能恢复!请谨慎选择!", () =>
            {
                // On reply the grid shows the returned gridlist. An empty msg is reported as
                // success, and any other text is shown to the user.
                Service.BatchDeletePtype(((DataGrid)Form.grid).SaveData(), delegate(IHashObject result)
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
        public BatchDeletePtypeAction(BatchDeletePtypeForm form)
            : base(form)
        {
        }

        public BatchDeletePtypeAction()
        {
        }

        protected override BatchDeletePtypeForm CreateForm()
        {
            // Builds the form from the gaml layout at this path.
            return GamlReader.LoadForm<BatchDeletePtypeForm>("Base/BatchDeletePtype.gaml");
        }
        #endregion
    }
}
