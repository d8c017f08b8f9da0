/*
 * Serves the StockPtypeInfo.gaml form that lists online-shop goods stock. doKucunSync copies the
 * grid's selected rows into a HashObjectList and asks the service to sync their stock. It then
 * reports success or failure from the single flag the service returns. showblue colours rows as
 * they render: deleted rows get the stop colour, and the remaining rows with stopbuy set get the
 * stop-buy colour.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Base;
using CarpaServer.WdShop.Proxy;

namespace CarpaClient.WdShop
{
    /// <summary>
    /// 网店商品库存查询action类
    /// </summary>
    public class StockPtypeInfoAction : PageAction<StockPtypeInfoForm, StockPtypeInfoServiceProxy>
    {
        /// <summary>
        /// 初始化
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
        }

        /// <summary>
        /// 库存同步
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void doKucunSync(object sender, EventArgs e)
        {
            IList selectedDetails = Form.grid.SelectedItems;

            // An empty selection is turned away before any list is built or sent.
            UIUtils.CheckError(selectedDetails.Count == 0, "请勾选需要同步库存的商品！");      

            HashObjectList data = new HashObjectList();
            // Each selected item is cast to HashObject as it is copied, so the grid's selected
            // items must be HashObject rows.
            foreach (HashObject detail in selectedDetails)
            {
                data.Add(detail);
            }
            Service.DoSyncService(data,  success =>
            {
                // The service returns one flag for the whole batch, so neither message can say
                // which goods succeeded or failed.
                if (success)
                {
                    MessageBox.Show("商品库存信息同步成功！");
                }
                else
                {
                    MessageBox.Show("商品库存信息同步失败！");
                }
            });
        }
              
        /// <summary>
        /// 自定义方法颜色控制
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void showblue(object sender, DataGridRowRenderingEventArgs e)
        {
            // A rendering event without row data leaves that row in its default colour.
            if (e.RowData == null) return;

            // deleted is checked first, so a row that is both deleted and stopbuy gets the stop
            // colour. A row with neither flag keeps its default colour.
            if ((e.RowData as IHashObject).GetValue<int>("deleted") == 1)
            {
                e.TextColor = BaseUtilsClient.stopColor();
            }
            else if((e.RowData as IHashObject).GetValue<int>("stopbuy") == 1)
            {
                e.TextColor = BaseUtilsClient.stopbuyColor();
            }
        }

        /// <summary>
        /// 初始化Action类构造函数
        /// </summary>
        /// <param name="form"></param>
        public StockPtypeInfoAction(StockPtypeInfoForm form)
            : base(form)
        { }

        /// <summary>
        /// 初始化Action默认类构造函数
        /// </summary>
        public StockPtypeInfoAction()
        { }

        /// <summary>
        /// 创建Form
        /// </summary>
        /// <returns></returns>
        protected override StockPtypeInfoForm CreateForm()
        {
            return GamlReader.LoadForm<StockPtypeInfoForm>("WdShop/StockPtypeInfo.gaml");
        }

    }
}
