/*
 * Lists reconciliation ticks and lets the user undo selected ones. After each data bind,
 * consecutive rows that share an id keep only one checkbox, so each id is selected once.
 * doCancelCheck sends the selected ids and the bank account to the service and refreshes the grid
 * whatever the result. doFilter reloads the grid pager with a date range from a modal filter
 * dialog.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Carpa.Collections;
using CarpaServer.Teller.Proxy;
using CarpaClient.Plug;
using CarpaClient.Common;

namespace CarpaClient.Teller
{
    /// <summary>
    /// 取消勾对
    /// </summary>
    public class TECancelCheckRelevanceAction : PageAction<TECancelCheckRelevanceForm, TECancelCheckRelevanceServiceProxy>
    {
        /// <summary>
        /// 数据初始化
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();

            Form.grid.AllowExport = Limit.LIMIT_TELLER_BANKDEPOSITRECONCILIATION_EXPORT;
            Form.CancelCheckRelevance.IsEnabled = Limit.LIMIT_TELLER_BANKDEPOSITRECONCILIATION_CANCELTICK;
        }

        /// <summary>
        /// 数据绑定后事件
        /// </summary>
        public void doAfterDataBind(object sender, EventArgs e)
        {
            IList Source = Form.grid.DataSource;
            DataGrid dg = (DataGrid)sender;
            Column selected = Form.grid.Columns["selected"];
            // m holds the id of the last row that started a new run. It starts at 0, so a first
            // row with id 0 or with no id is treated as a repeat and its checkbox is hidden.
            IHashObject rowData; int m = 0;
            for (int i = 0; i < Source.Count; i++)
            {
                rowData = (IHashObject)Source[i];
                // Only adjacent duplicates are detected. For ids 5,5,7 the first row keeps its
                // checkbox, the second is hidden, and the third keeps it.
                if (m != rowData.GetValue<int>("id", 0))
                {
                    m = rowData.GetValue<int>("id", 0);
                    continue;
                }
                //设置不可选择
                dg.SetRowCheckBoxVisible(i, selected, false);
            }
        }

        /// <summary>
        /// 取消勾对
        /// </summary>
        internal void doCancelCheck(object sender, EventArgs e)
        {
            // A null selection is treated as an empty list, so it gets the same prompt as
            // selecting nothing.
            IList seleted = Form.grid.SelectedItems ?? (new HashObjectList());
            if (seleted.Count == 0)
            {
                MessageBox.Show("请选择！");
                return;
            }
            string strIds = string.Empty;
            foreach (IHashObject item in seleted)
                strIds += item.GetValue<string>("id", "0") + ",";
            IHashObject pageParams = new HashObject();
            // The ids are turned into a quoted, comma-separated list. For ids 3 and 8, "3,8,"
            // becomes "3,8", then "3','8", and finally "'3','8'". A row without an id contributes
            // '0'.
            pageParams["ids"] = "'" + strIds.TrimEnd(',').Replace(",", "','") + "'";
            pageParams["bankaccountid"] = Form.BankAccountId.Value;
            Service.doCancelCheck(pageParams, result =>
            {
                if (result == -1)
                    MessageBox.Show("操作失败！");
                else
                    MessageBox.Show("操作完成！");
                // The pager is refreshed on both success and failure, so the grid always shows the
                // server's current state.
                Form.grid.Pager.Refresh();
            });

        }

        /// <summary>
        /// 查询按钮条层过滤条件
        /// </summary>
        internal void doFilter(object sender, EventArgs e)
        {

            IHashObject pageParams = new HashObject();
            pageParams["notre"] = 1;
            var action = ObjectFactory.Create<PageAction>((typeof(DateTimeFilterAction)));
            action.PageParams = pageParams;
            action.ExecuteModal();
            action.Form.Ok += (sender1, e1) =>
            {
                IHashObject param = action.Form.SaveData();
                // Unlike the statement report, which reloads the whole page, this reloads only the
                // grid pager with the dialog's saved values.
                Form.grid.Pager.Refresh(param);
            };
        }


        public TECancelCheckRelevanceAction(TECancelCheckRelevanceForm form)
            : base(form)
        {
        }

        public TECancelCheckRelevanceAction()
        {
        }

        protected override TECancelCheckRelevanceForm CreateForm()
        {
            return GamlReader.LoadForm<TECancelCheckRelevanceForm>("Teller/TECancelCheckRelevance.gaml");
        }

    }

}
