/*
 * Opens the query-condition page for store stock item sales information. A
 * PosStockPtypeSaleInfoInputAction is created through ObjFty.New and shown modally, with no page
 * parameters.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using CarpaClient.Stat;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using CarpaClient.Plug;

namespace CarpaClient.CreateMenu
{
    /// <summary>
    /// 【门店库存商品销售信息】按钮事件类
    /// </summary>
    public class LIMIT_POS_STOCK_PTYPE_SALE_INFO : BaseMenu
    {
        #region BaseMenu成员
        /// <summary>
        /// 创建页面
        /// </summary>
        public override void ExecuteCreatPage()
        {
            PageAction tagActionClass =  ObjFty.New<Pos.PosStockPtypeSaleInfoInputAction>();
            tagActionClass.ExecuteModal();
        }
        #endregion
    }
}
