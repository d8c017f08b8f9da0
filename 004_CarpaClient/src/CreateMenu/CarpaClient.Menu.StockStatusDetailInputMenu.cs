/*
 * Menu entry that creates the stock status detail input action through the object factory and
 * shows it modally, setting no page parameters.
 */
using Galbenia.Windows.Controls;
using CarpaClient.Common;
using CarpaClient.Stock;
using CarpaClient.Plug;

namespace CarpaClient.CreateMenu
{
    /// <summary>
    /// 【库存报表】 库存状态详细查询 -- 商品方式下库存数量的双击
    /// </summary>
    public class LIMIT_GOODS_SEARCH_DETAIL_QUERY : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            PageAction action = ObjFty.New<StockStatusDetailInputAction>();
            action.ExecuteModal();
        }
    }
}
