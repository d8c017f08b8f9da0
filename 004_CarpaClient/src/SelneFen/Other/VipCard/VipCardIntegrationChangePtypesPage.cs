/*
 * Builds the bill page for exchanging card points for goods, on top of GoodsPage with its service
 * proxy. Each override calls the base version and then adjusts it: it relabels the form, defines
 * the grid columns, hides controls the bill does not use, and supplies the bill-logic object.
 */
using CarpaClient.Bill;
using CarpaServer.Other.VipCard.Proxy;
using CarpaClient.Other.VipCard;
using System.Windows;
using System.Windows.Controls;
using Galbenia.Windows.Controls;
using SelneFen.Bill;


namespace SelneFen.Other.VipCard
{
    /// <summary>
    /// 积分换商品
    /// </summary>
    public class VipCardIntegrationChangePtypesPage : GoodsPage<VipCardIntegrationChangePtypesServiceProxy>
    {
        #region 构造函数
        public VipCardIntegrationChangePtypesPage()
        {     
        }


        public override void Initialize()
        {
            base.Initialize();
        }
        #endregion

        /// <summary>
        /// 标题
        /// </summary>
        protected override void InitTitle()
        {
            // The title and help item are set before base.InitTitle runs, so the base step sees
            // these values.
            GoodsBill.FormTitle="积分换商品";
            GoodsBill.HelpItem   ="积分换商品";
            // The partner field is relabelled as the receiving unit and the stock field as the
            // shipping warehouse.
            Form.Btype.Label = "收货单位";
            Form.Ktype.Label = "发货仓库";
            base.InitTitle();
        }

        /// <summary>
        /// 表格列
        /// </summary>
        public override void InitColumns()
        {
            base.InitColumns();

            // The two product-selection columns go straight into Form.Grid.Columns, while the
            // other visible columns go through Add.
            Form.Grid.Columns.Add(BillColumn.SelectPtypeColumnUserCode("商品编号", false, "pusercode"));
            Form.Grid.Columns.Add(BillColumn.SelectPtypeColumnName("商品全名", "pfullname"));
            Add(BillColumn.BillUNameColumn("单位", "uname", true, true), "Grid");
            Add(BillColumn.QtyColumn("数量", "qty"), "Grid");
            // The retail price and retail total columns pass an extra false argument to Add, which
            // the unit and quantity columns leave out.
            Add(BillColumn.BillRetailPriceColumn("零售价","retailprice",true,true),"Grid",false);
            Add(BillColumn.BillRetailTotalColumn("零售金额", "retailtotal", true, true), "Grid", false);

            // The unit, rate, zero-cost, batch, red-reversal, order, type and old-cost fields are
            // registered through AddColCon, not Add.
            AddColCon(BillColumn.BillUCodeColumn("商品单位", "unit"), "Grid");
            AddColCon(BillColumn.BillURateColumn("单位关系", "urate"), "Grid");           
            AddColCon(BillColumn.BillZeroPriceColumn("零成本", "zerocostprice"), "Grid");           
            AddColCon(BillColumn.BillGoodsNoColumn("批次", "goodsno"), "Grid");
            AddColCon(BillColumn.BillREDColumn("红冲", "rowfontcolor"), "Grid");
            AddColCon(BillColumn.BillDlyOrderColumn("单据DLYORDER", "dlyorder"), "Grid");
            AddColCon(BillColumn.BillPtypeTypeColumn("商品属性", "ptypetype"), "Grid");
            AddColCon(BillColumn.PriceColumn("原成本价", "oldcostprice"), "Grid");
        }

        /// <summary>
        /// 设置控件的显示与否
        /// </summary>
        public override void SetBillControlVisible()
        {
            base.SetBillControlVisible();

            // The chained assignment sets all six controls to false after the base visibility
            // logic has run.
            Form.GatherDate.IsVisible =
                Form.BillType.IsVisible = 
                Form.MoneyPanel.IsVisible =
                Form.VipCard.IsVisible=
                Form.CollectionProcess.IsVisible =
                Form.SaleOrder.IsVisible = false;
        }


        protected override void LoadBillDataBase()
        {
            base.LoadBillDataBase();
        }

        protected override GoodsBill AdjectiveLogic
        {
            // Each read of this property creates a new logic object, because nothing caches it.
            get { return new VipCardIntegrationChangePtypes(this, new VipCardIntegrationChangePtypesMode()); }
        }

    }
}
