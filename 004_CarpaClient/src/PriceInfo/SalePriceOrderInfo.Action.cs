/*
 * Edits the priority order of sale price types. Initialize reads the "lim" permission from
 * ServerContext and caches each row's pricetype-to-priority pair in dic. Moving a row up or down
 * swaps pricerulename and pricetype between neighbouring rows while priority stays in place, so
 * each position keeps its priority and the types change order. doDataChange marks the data as
 * modified; doOk saves the whole grid through Service.Save when it is modified, then closes.
 * doFormClose compares the grid with the cache and, when the user has the permission and something
 * changed, cancels the close and asks whether to save.
 */
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;

using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using CarpaServer.PriceInfo.Proxy;
using CarpaClient.Utils;

namespace CarpaClient.PriceInfo
{
    public partial class SalePriceOrderInfoAction : PageAction<SalePriceOrderInfoForm, SalePriceOrderInfoServiceProxy>
    {
        /// <summary>
        /// Set by doDataChange and recomputed in doFormClose; cleared once a save returns.
        /// </summary>
        private bool isModfiyData = false;
        /// <summary>
        /// Only when true does closing with changes prompt for a save; otherwise the form closes
        /// without asking.
        /// </summary>
        private bool hasLimit = false;

        /// <summary>
        /// 缓存价格类型对应的优先级
        /// </summary>
        private IDictionary dic;

        public override void Initialize()
        {
            base.Initialize();

            //取出权限
            hasLimit = (bool)ServerContext["lim"];
            GridDataCache();
        }

        /// <summary>
        /// 缓存dataGrid中的数据
        /// </summary>
        private void GridDataCache()
        {
            // With an empty grid dic stays unset.
            if (Form.grid.DataSource == null
                || Form.grid.RowCount <= 0)
            {
                return;
            }

            dic = new Dictionary<object, object>();

            for (int i = 0; i < Form.grid.RowCount; i++)
            {
                IHashObject row = Form.grid.GetRowData(i);
                // Dictionary.Add throws on a repeated key, so every row's pricetype must be
                // unique.
                dic.Add(row["pricetype"], row["priority"]);
            }

        }

        internal void doOk(object sender, System.EventArgs e)
        {
            // Nothing changed, so the save message and close happen without a server call.
            if (isModfiyData == false)
            {
                MessageBox.Show("数据保存成功！", delegate { Form.Close(true); });
                return;
            }

            IHashObject hash = new HashObject();
            // The whole grid is sent under "dt", not just the changed rows.
            hash["dt"] = Form.grid.SaveData();
            
            Service.Save(hash, delegate
            {
                isModfiyData = false;
                MessageBox.Show("数据保存成功！", delegate { Form.Close(true); });
                return;
            });
        }

        internal void doDataChange(object sender, System.EventArgs e)
        {
            isModfiyData = true;
        }

        /// <summary>
        /// 检查数据是否被修改
        /// </summary>
        /// <param name="savedata"></param>
        /// <returns></returns>
        private bool IsModify(IList savedata)
        {
            // Returns true at the first row whose priority differs from the cached one. For
            // example, rows (A,1),(B,2) become (B,1),(A,2) after moving the second row up, and B's
            // 1 against its cached 2 reports a change.
            foreach (IHashObject row in savedata)
            {
                object pk = row["pricetype"];
                object priority = row["priority"];

                if (!dic[pk.ToString()].Equals(priority))
                {
                    return true;
                }
            }
            return false;
        }

        internal void doFormClose(object sender, CancelEventArgs e)
        {
            // Overwrites whatever doDataChange set, so the prompt depends on the actual comparison
            // at close time.
            isModfiyData = IsModify((Form.grid.SaveData()));

            if (hasLimit && isModfiyData)
            {
                // The close is cancelled here and completed afterwards, either by doOk after
                // saving or by Form.Close(true) when the user declines.
                e.Cancel = true;
                string message = string.Format("【{0}】数据未保存，是否保存？", Form.Title);
                MessageBox.Confirm(message, delegate(bool confirm)
                {
                    if (confirm)
                    {
                        // isModfiyData was just set true, so doOk goes on to save rather than
                        // closing at once.
                        doOk(sender, e);
                    }
                    else
                    {
                        Form.Close(true);
                    }
                });
            }
        }

        /// <summary>
        /// 上移一行
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void doUpLevel(object sender, System.EventArgs e)
        {
            int rowIndex = Form.grid.SelectedRowIndex;

            // With no selection the index is -1, which also lands here and shows the first-row
            // message.
            if ((rowIndex - 1) < 0)
            {
                MessageBox.Show("已经到达第一行，不能再移动！");
                return;
            }

            IHashObject rowDataAbove = Form.grid.GetRowData(rowIndex - 1);
            IHashObject rowDataBelow = Form.grid.GetRowData(rowIndex);

            object pricerulename = rowDataBelow["pricerulename"];
            object pricetype = rowDataBelow["pricetype"];

            (rowDataBelow as HashObject)["pricerulename"] = (rowDataAbove as HashObject)["pricerulename"];
            (rowDataBelow as HashObject)["pricetype"] = (rowDataAbove as HashObject)["pricetype"];

            (rowDataAbove as HashObject)["pricerulename"] = pricerulename;
            (rowDataAbove as HashObject)["pricetype"] = pricetype;

            // Only pricerulename and pricetype are swapped, so each position keeps its priority
            // and the types trade ranks.
            Form.grid.ModifyRowData(rowIndex, rowDataBelow, true);
            Form.grid.ModifyRowData(rowIndex - 1, rowDataAbove, true);
            // The selection follows the moved row, so repeated clicks keep moving the same type.
            Form.grid.SelectedRowIndex = rowIndex - 1;
        }

        /// <summary>
        /// 下移一行
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void doDownLevel(object sender, System.EventArgs e)
        {
            int rowIndex = Form.grid.SelectedRowIndex;    
            // Unlike moving up, having no selection returns without a message.
            if (rowIndex < 0)
                return;
            if ((rowIndex + 1) >= Form.grid.RecordCount)
            {
                MessageBox.Show("已经到达最末行，不能再移动！");
                return;
            }

            // Here rowDataAbove holds the row after the selected one; the same swap as doUpLevel
            // then moves the selected type down.
            IHashObject rowDataAbove = Form.grid.GetRowData(rowIndex + 1);
            IHashObject rowDataBelow = Form.grid.GetRowData(rowIndex);

            object pricerulename = rowDataBelow["pricerulename"];
            object pricetype = rowDataBelow["pricetype"];

            (rowDataBelow as HashObject)["pricerulename"] = (rowDataAbove as HashObject)["pricerulename"];
            (rowDataBelow as HashObject)["pricetype"] = (rowDataAbove as HashObject)["pricetype"];

            (rowDataAbove as HashObject)["pricerulename"] = pricerulename;
            (rowDataAbove as HashObject)["pricetype"] = pricetype;

            Form.grid.ModifyRowData(rowIndex, rowDataBelow, true);
            Form.grid.ModifyRowData(rowIndex + 1, rowDataAbove, true);
            Form.grid.SelectedRowIndex = rowIndex + 1;
        }

        #region "========【构造函数】========"

        public SalePriceOrderInfoAction(SalePriceOrderInfoForm form) : base(form) { }
        public SalePriceOrderInfoAction() { }

        #endregion

        protected override SalePriceOrderInfoForm CreateForm()
        {
            return GamlReader.LoadForm<SalePriceOrderInfoForm>("PriceInfo/SalePriceOrderInfo.gaml");
        }
    }
}
