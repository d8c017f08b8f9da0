/*
 * Shows a single-product analysis report. Initialization fills in the product name from the page
 * parameters and records whether cost prices may be seen. It also sets a label listing the
 * document types counted, which is longer when combination products are enabled. Before the grid
 * binds, the rows that carry cost figures are masked if cost viewing is not allowed. doSelPType
 * opens a modal input page for picking another product.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using CarpaServer.Stat.Proxy;

using Carpa.Net;
using Carpa.Collections;
using CarpaClient.Plug;
using Galbenia.Windows.Common;

using Galbenia.Windows.Gaml;
using Galbenia.Windows.Controls;

namespace CarpaClient.Stat
{
    public class SingleProductAnalyseAction : ReportBasePager<SingleProductAnalyseForm, SingleProductAnalyseServiceProxy>
    {
        #region 初始化开始
        public override void Initialize()
        {
            base.Initialize();
            // A null ptypefullname value would throw at ToString, so whoever opens this page must
            // supply it.
            this.Form.ptypefullname.Text = base.PageParams["ptypefullname"].ToString();
            // Stored as the string "1" or "0"; doBeforeDataBind reads it back to decide whether to
            // mask rows.
            this.Form.ifcostlimit.Value = Limit.LIMIT_CHECKCOSTPRICE == true ? "1" : "0";
            if (SysData.Iscombinationproduct)
                this.Form.billtypesname.Text = "零售单、销售出库单、销售退货单、委托代销结算单、销售换货单、零售退货单、组合品销售出库单、组合品销售退货单！";
            else
                this.Form.billtypesname.Text = "零售单、销售出库单、销售退货单、委托代销结算单、销售换货单、零售退货单！";

        }
        #endregion

        #region 重载权限
        //导出权限相关
        public override bool ExportLimit()
        {
            return Limit.LIMIT_SINGLE_PRODUCT_ANALYSE_EXPORT;
        }
        //打印权限相关
        public override bool PrintLimit()
        {
            return Limit.LIMIT_SINGLE_PRODUCT_ANALYSE_PRINT;
        }

        #endregion
        #region 事件开始
        /// <summary>
        /// 选择商品
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doSelPType(object sender, EventArgs e)
        {
            PageAction mdiaction = ObjectFactory.Create<PageAction>(typeof(SingleProductAnalyseInputAction));
            mdiaction.ExecuteModal();
        }

        /// <summary>
        /// 数据绑定前
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doBeforeDataBind(object sender, EventArgs e)
        {
            // Masking happens only when cost viewing is denied. Otherwise the rows bind unchanged.
            if (this.Form.ifcostlimit.Value.ToString() == "0")
            {
                IList list = (sender as DataGrid).DataSource;
                for (int i = 0; i < list.Count; i++)
                {
                    IHashObject row = (IHashObject)list[i];
                    // Keys are read from row1 while the masked values are written into row, the
                    // object the grid displays.
                    IHashObject row1 = row.Clone();
                    switch (row1.GetValue<int>("line_no"))
                    {
                        // Rows with line_no 3, 4, 7, 10 or 13 get every column except line_no and
                        // item replaced by "****". For example, the row with line_no 4 keeps its
                        // item text, but each of its figures shows ****.
                        case 3: case 4: case 7: case 10: case 13:
                            foreach (KeyValuePair<string, object> item in row1)
                                if (item.Key != "line_no" && item.Key != "item")
                                    row[item.Key] = "****";
                            break;
                    }
                }
            }
        }
        #endregion

        #region 构造函数开始
        public SingleProductAnalyseAction(SingleProductAnalyseForm form)
            : base(form)
        {

        }
        public SingleProductAnalyseAction()
        {

        }
        protected override SingleProductAnalyseForm CreateForm()
        {
            return GamlReader.LoadForm<SingleProductAnalyseForm>("Stat/SingleProductAnalyse.gaml");
        }
        #endregion
    }
}
