/*
 * Edits the priority order of purchase price types. The up and down buttons swap pricetype and
 * pricerulename between neighbouring rows, while priority stays with the row position. Initialize
 * reads the lim flag from ServerContext and saves each price type's original priority in dic. doOk
 * sends the grid to the service only when doDataChange has flagged a change. On close, IsModify
 * compares the grid with the saved copy, and if the page is limited and something differs, the
 * user is asked whether to save first.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using System.Collections.Generic;
using System.Collections;
using CarpaServer.PriceInfo.Proxy;
using SelneFen.PriceInfo;
namespace CarpaClient.PriceInfo
{
    //BuyPriceOrderInfo action
    public class BuyPriceOrderInfoAction : PageAction<BuyPriceOrderInfoForm, BuyPriceOrderInfoServiceProxy>
    {
        /// <summary>
        /// Maps each row's pricetype to its priority as first loaded; it stays null when the grid
        /// has no data source or no rows.
        /// </summary>
        private IDictionary dic;

        /// <summary>
        /// 初始化事件。
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            // The cast requires ServerContext to hold a boolean under lim; that flag decides
            // whether closing with changes prompts.
            hasLimit = (bool)ServerContext["lim"];
            GridDataCache();	//grid数据缓存,作用跟dataset中的getchanges一样，用于对比最初从服务端取到的数据     
            
        }

        /// <summary>
        /// 缓存表格原始数据
        /// </summary>
        private void GridDataCache()
        {
            if (Form.grid.DataSource == null)
                return;

            if(Form.grid.RowCount>0)
            {
                // Dictionary.Add throws on a duplicate key, so each pricetype must appear in only
                // one row.
                dic = new Dictionary<object, object>();
                for (int i = 0; i < Form.grid.RowCount; i++)
                {
                    IHashObject obj = Form.grid.GetRowData(i);
                    dic.Add(obj["pricetype"], obj["priority"]);
                }
            }         
        }

        /// <summary>
        /// 确定按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void doOk(object sender, EventArgs e)		
        {
            // With no flagged change nothing is sent, but the same success message is shown before
            // closing.
            if (!isModfiyData)
            {
                Galbenia.Windows.Common.MessageBox.Show("数据保存成功！",
                    () =>
                    {
                       Form.Close(true);
                    });
                return;
            }

            IHashObject sd = new HashObject();
            // The whole grid, not only changed rows, is sent under the dt key.
            sd["dt"] = Form.grid.SaveData();
            Service.Save(sd,
                () =>
                {
                    // The flag is cleared inside the save callback, before the success message and
                    // the close.
                    isModfiyData = false;
                   Galbenia.Windows.Common.MessageBox.Show("数据保存成功！",
                    () =>
                    {
                        Form.Close(true);
                    });
                });
        }

        /// <summary>
        /// 上移
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void doUpLevel(object sender, EventArgs e)
        {
            int index = Form.grid.SelectedRowIndex;
            // Any index below 1 shows the first-row message instead of moving.
            if (index - 1 < 0)
            {
                Galbenia.Windows.Common.MessageBox.Show("已经到达第一行，不能再移动！");
            }
            else
            {
                IHashObject data = Form.grid.GetRowData(index - 1);
                IHashObject curdata = Form.grid.GetRowData(index);

                object curPriceruleName = curdata["pricerulename"];
                object curtype = curdata["pricetype"];

                // Only the name and type are swapped, so priorities stay with positions: rows (A,
                // 1) and (B, 2) become (B, 1) and (A, 2) when B moves up.
                curdata["pricerulename"] = data["pricerulename"];
                curdata["pricetype"] = data["pricetype"];

                data["pricerulename"] = curPriceruleName;
                data["pricetype"] = curtype;

                Form.grid.ModifyRowData(index, curdata, true);
                Form.grid.ModifyRowData(index -1, data, true);
                // The selection follows the moved item, so repeated clicks keep moving the same
                // price type.
                Form.grid.SelectedRowIndex = index - 1;
            }
        }

        /// <summary>
        /// 修改键
        /// </summary>
        private bool isModfiyData = false;

        /// <summary>
        /// 此功能是否有限制
        /// </summary>
        private bool hasLimit = false;
        /// <summary>
        /// 是否改变数据
        /// </summary>
        /// <param name="savedata"></param>
        /// <returns></returns>
        private bool IsModify(IList savedata)
        {
            // Returns true at the first row whose priority differs from dic for its pricetype, and
            // false for an empty list. After the swap example, A has priority 2 against 1 in the
            // saved copy, so the result is true.
            object colvalue;
            object prikey;
            foreach (IHashObject obj in savedata)
            {
                colvalue = obj["pricetype"];
                prikey = obj["priority"];

                if (!dic[colvalue.ToString()].Equals(prikey))
                    return true;
            }
            return false;
        }
      
        /// <summary>
        /// 下移
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void doDownLevel(object sender, EventArgs e)	
        {
            int index = Form.grid.SelectedRowIndex;
            // With no selection the move is skipped silently, unlike the up move.
            if (index < 0)
                return;
            // The last row, at index RecordCount - 1, cannot move down.
            if (index + 1 >= Form.grid.RecordCount)
            {
                Galbenia.Windows.Common.MessageBox.Show("已经到达最末行，不能再移动！");
            }
            else
            {
                IHashObject data = Form.grid.GetRowData(index + 1);
                IHashObject curdata = Form.grid.GetRowData(index);

                object curPriceruleName = curdata["pricerulename"];
                object curtype = curdata["pricetype"];

                curdata["pricerulename"] = data["pricerulename"];
                curdata["pricetype"] = data["pricetype"];

                data["pricerulename"] = curPriceruleName;
                data["pricetype"] = curtype;

                Form.grid.ModifyRowData(index, curdata, true);
                Form.grid.ModifyRowData(index + 1, data, true);
                Form.grid.SelectedRowIndex = index + 1;
            }
        }

        /// <summary>
        /// 数据改变事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void doDataChange(object sender, EventArgs e)
        {
            // Marks the data as changed so that doOk sends it to the service.
            isModfiyData = true;
        }
        /// <summary>
        /// 表单关闭事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void doFormClose(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Recomputing here overrides doDataChange, so rows moved back to their original order
            // count as unchanged.
            isModfiyData = IsModify(Form.grid.SaveData());
            if (hasLimit && isModfiyData)
            {
                // Closing is cancelled while the user decides: yes saves through doOk, which
                // closes once the save finishes, and no closes directly with Close(true).
                e.Cancel = true;
                string msg = string.Format("【{0}】数据未保存，是否保存？", Form.Title);
                Galbenia.Windows.Common.MessageBox.Confirm(msg, delegate(bool confirm)
                    {
                        if (confirm)
                        {
                            doOk(sender, e);
                        }
                        else
                        {
                            Form.Close(true);
                        }
                    });
            }
        }

        public BuyPriceOrderInfoAction(BuyPriceOrderInfoForm form)
            : base(form)
        {
        }

        public BuyPriceOrderInfoAction()
        {
        }

        protected override BuyPriceOrderInfoForm CreateForm()
        {
            return GamlReader.LoadForm<BuyPriceOrderInfoForm>("PriceInfo/BuyPriceOrderInfo.gaml");
        }
    }
}
