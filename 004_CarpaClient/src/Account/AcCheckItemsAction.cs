/*
 * Shows a grid of assist items, each of which must be bound to detail items. Selecting a row opens
 * a modal detail dialog, and the ids and full name it saves are written back into that row.
 * Confirming walks every row to build combined id and name strings plus a list of bound rows,
 * stores them in the form's fields and closes with OK. Enter in a selector is held back on every
 * row except the last.
 */
using System;
using System.Collections;
using System.Windows;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Plug;
using CarpaServer.Account.Proxy;
using Carpa.Silverlight;
//@Component
namespace CarpaClient.Account
{

    /// <summary>
    /// 科目绑定辅助项目动作类
    /// </summary>
    public class AcCheckItemsAction : PageAction<AcCheckItemsForm, AcCheckItemsServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
        }


        /// <summary>
        /// 选择辅助项目
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doAciClick(object sender, SelectorButtonClickEventArgs e)
        {
            doSelectAci();
        }
        public void doAciEnterPress(object sender, SelectorEnterPressEventArgs e)
        {
            doSelectAci();
        }


        /// <summary>
        /// 选择辅助项目
        /// </summary>
        private void doSelectAci()
        {
            // The grid's current row object is edited and then handed back to
            // ModifySelectedRowData, so nothing happens when no row is selected.
            var row = Form.grid.SelectedRowData;

            if (row == null)
                return;
            PageAction action = ObjectFactory.Create<PageAction>(typeof(AcCheckItemsDetailAction));//科目绑定项目明细   

            // The detail dialog gets this page's billtype and inouttype unchanged, plus the
            // selected row's ascids.
            action.PageParams["billtype"] = PageParams["billtype"];
            action.PageParams["inouttype"] = PageParams["inouttype"];
            action.PageParams["ascids"] = row["ascids"];
            action.ExecuteModal();
            action.Form.Ok += (sender1, e1) =>
            {                 
                // On OK the chosen ids go into nids and the chosen full name into items on the
                // same row object, and the grid shows the new binding.
                IHashObject selRow = action.Form.SaveData();
                row["nids"] = selRow["nids"];
                row["items"] = selRow["fullname"];
                Form.grid.ModifySelectedRowData(row);
            };
        }

        public void doConfirm (object sender, EventArgs e)
        {
            string items = "";
            string nids = "";
            // la gathers the rows that carry an nids key, such as rows filled in by doSelectAci,
            // and it ends up in assitdata.
            IList la = new HashObjectList();
            IList ll = Form.grid.DataSource;
            for (int i = 0; i < ll.Count; i++)
            {
                IHashObject rowData = (IHashObject) ll[i];
                if (!string.IsNullOrEmpty(rowData.GetValue<string>("items", "")))
                {
                    // Each row with items adds ',ascids(nids)' and ',fullname(items)'. For
                    // example, ascids 10 with nids '1,2', and fullname Cash with items Bank, give
                    // ',10(1,2)' and ',Cash(Bank)'.
                    nids += "," + rowData["ascids"] + "(" + rowData.GetValue<string>("nids","") + ")";
                    items += "," + rowData["fullname"] + "(" + rowData.GetValue<string>("items","") + ")";
                }
                else
                {
                    // A row whose items is empty or absent is passed to CheckError with a true
                    // condition and the message that no detail item was chosen.
                    UIUtils.CheckError(true,"辅助项目未选择对应项目！");
                }
                if (rowData.ContainsKey("nids"))
                {
                    la.Add(rowData);
                }
            }
            // Substring(1) drops the leading comma. When no row had items, both fields keep their
            // previous values.
            if (!string.IsNullOrEmpty(items))
            {
                Form.assitemsids.Value = nids.Substring(1);
                Form.returnValue.Value = items.Substring(1);
            }
             
            Form.assitdata.Value = la;
                
            Form.DoOk();
        }

        public void doEnterPress (object sender, SelectorEnterPressEventArgs e)
        {
            // selectIndex is one-based, so it equals rowCount only on the last row. With 5 rows
            // and selected index 2 it is 3, and a non-empty value sets Cancel. At index 4 the
            // Enter goes through.
            int selectIndex = Form.grid.SelectedRowIndex + 1;
            int rowCount = Form.grid.RowCount;
            string val = e.Edit.Value as string;
            if (val != "" && selectIndex != rowCount)
                e.Cancel = true;

        }

         


        
        #region 构造函数

        public AcCheckItemsAction(AcCheckItemsForm form)
            : base(form)
        {

        }

        public AcCheckItemsAction()
        {

        }
        #endregion

        protected override AcCheckItemsForm CreateForm()
        {
            return GamlReader.LoadForm<AcCheckItemsForm>("Account/AcCheckItems.gaml");
        }

    }
}
