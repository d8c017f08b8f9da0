/*
 * Drives a price-info report page. It loads its form from a GAML file, labels the branch field
 * with the branch name passed in the page parameters, and allows export and print only when the
 * goods-search export and print limits are set.
 */
using System;
namespace CarpaClient.PriceInfo
{
    public class BtypePriceInfoAction : ReportBasePager<BtypePriceInfoForm, CarpaServer.PriceInfo.Proxy.BtypePriceInfoServiceProxy>
    {

        public override void Initialize()
        {
            base.Initialize();
            // An empty sfullname parameter makes the label show the fixed Chinese default text
            // instead of a branch name.
            Form.stype.Text = PageParams["sfullname"].ToString() == "" ? "所辖分支机构" : PageParams["sfullname"].ToString();
            // The branch label is shown only when SysData.IfSType is set.
            Form.stype.IsVisible = SysData.IfSType;
        }

        /// <summary>
        /// 允许导出
        /// </summary>
        /// <returns></returns>
        public override bool ExportLimit()
        {
            return Limit.LIMIT_GOODS_SEARCH_EXPORT;
        }

        /// <summary>
        /// 允许打印
        /// </summary>
        /// <returns></returns>
        public override bool PrintLimit()
        {
            return Limit.LIMIT_GOODS_SEARCH_PRINT;
        }

        /// <summary>
        /// 分支机构查询选择
        /// </summary>
        public void DoStypeSelect(object sender, EventArgs e)
        {

        }

        #region IGamlForm 成员

        public BtypePriceInfoAction(BtypePriceInfoForm form) : base(form) { }

        public BtypePriceInfoAction() { }

        protected override BtypePriceInfoForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<BtypePriceInfoForm>("PriceInfo/BtypePriceInfo.gaml");
        }

        #endregion
    }
}
