/*
 * Drives a purchase analysis chart page. The metric dropdown sjdrp always lists quantities, and
 * amounts are added only when SPCGFX_CBCK is true. On load, the form closes if the server reports
 * no attribute types or no product attributes. Choosing an attribute in xmdrp re-queries the grid
 * with an "attrib" mode, and choosing a metric shows only that metric's grid column. DoshowPicture
 * passes the grid rows, each tagged with the chosen metric, to the chart picture page in a modal
 * window.
 */
using System;
using System.Collections.Generic;
using Galbenia.Windows.Controls;
using System.Windows.Browser;
using CarpaClient.Selector;
using Galbenia.Windows;
using Galbenia.Windows.Common;
using Carpa.Collections;
using System.Collections;
using CarpaServer.Buy.Proxy;
using Galbenia.Windows.Gaml;
using CarpaClient.Controls;


namespace CarpaClient.Buy
{
    public class UBuyAnalyseCharAction : PageAction<UBuyAnalyseCharForm, UBuyAnalyseCharServiceProxy>
    {

        public override void Initialize()
        {
            base.Initialize();
            // The dropdown is filled before the Loaded handler is attached, so it already has
            // items when Form_Loaded selects index 0.
            GetsjSource();
            this.Form.Loaded += new System.EventHandler(Form_Loaded);
        }

        void Form_Loaded(object sender, System.EventArgs e)
        {
            IList xmSource = ServerContext["xmsource"] as IList;
            // Either list being empty shows a message, closes the form and skips the dropdown
            // setup below.
            if (xmSource.Count < 1)
            {
                MessageBox.Show("未启用任何辅助属性类型不能进行图表分析！");
                Form.Close();
                return;
            }

            IList pTypeSource = ServerContext["ptypeattribute"] as IList;
            if (pTypeSource.Count < 1)
            {
                MessageBox.Show("商品未启用辅助属性不能进行图表分析！");
                Form.Close();
                return;
            }

            Form.xmdrp.SelectedIndex = 0;
            Form.sjdrp.SelectedIndex = 0;
            GridIsVisible(Form.sjdrp.SelectedIndex);
        }

        // 元数据数据源
        void GetsjSource()
        {
            string datafield = "datafield";
            string dataname = "dataname";
            #region 动态数据源

            // With SPCGFX_CBCK true the order is qty, total, tqty, ttotal, sqty, stotal; with it
            // false only qty, tqty and sqty remain.
            IList dataSource = new HashObjectList();
            IHashObject o = new HashObject();
            o[dataname] = "采购数量";
            o[datafield] = "qty";
            dataSource.Add(o);

            if ((bool)ServerContext["SPCGFX_CBCK"])
            {
                o = new HashObject();
                o[dataname] = "采购金额";
                o[datafield] = "total";
                dataSource.Add(o);
            }

            o = new HashObject();
            o[dataname] = "退货数量";
            o[datafield] = "tqty";
            dataSource.Add(o);

            if ((bool)ServerContext["SPCGFX_CBCK"])
            {
                o = new HashObject();
                o[dataname] = "退货金额";
                o[datafield] = "ttotal";
                dataSource.Add(o);
            }
            o = new HashObject();
            o[dataname] = "实购数量";
            o[datafield] = "sqty";
            dataSource.Add(o);

            if ((bool)ServerContext["SPCGFX_CBCK"])
            {
                o = new HashObject();
                o[dataname] = "实购金额";
                o[datafield] = "stotal";
                dataSource.Add(o);
            }

            Form.sjdrp.DataSource = dataSource;

            #endregion
        }

        private void GridIsVisible(int sjdrpSelIndex)
        {
            // The index is shifted by one because column 0 is never touched, and column i is shown
            // only when it equals index + 1. For example, with SPCGFX_CBCK false and index 1
            // selected, column 2 is shown and columns 1 and 3 are hidden.
            sjdrpSelIndex += 1;
            if (!(bool)ServerContext["SPCGFX_CBCK"])    // 有无成本价查看价格权限
            {
                // Without SPCGFX_CBCK only columns 1 to 3 are switched, and columns from 4 up keep
                // their current visibility.
                for (int i = 1; i < 4; i++)
                {
                    if (sjdrpSelIndex == i)
                    {
                        Form.grid.Columns[i].IsVisible = true;
                    }
                    else
                    {
                        Form.grid.Columns[i].IsVisible = false;
                    }
                }
            }
            else
            {
                for (int i = 1; i < 7; i++)
                {
                    if (sjdrpSelIndex == i)
                    {
                        Form.grid.Columns[i].IsVisible = true;
                    }
                    else
                    {
                        Form.grid.Columns[i].IsVisible = false;
                    }
                }
            }
        }

        internal void sjdrpchange(object sender, EventArgs e)
        {
            GridIsVisible(Form.sjdrp.SelectedIndex);
        }

        internal void xmdrpchange(object sender, EventArgs e)
        {
            string sMode = "";
            // The mode is "attrib" followed by the selected xmdrp item's value.
            sMode = "attrib" + Form.xmdrp.Items[Form.xmdrp.SelectedIndex].Value.ToString();
            IHashObject QueryPara = Form.SaveData(); //获取表单数据
            QueryPara["mode"] = sMode;
            Form.GetControl<DataGrid>("grid").Pager.Refresh(QueryPara);
        }

        /// <summary>
        /// Column visibility is applied again both before and after each data bind.
        /// </summary>
        internal void DoBeforeDataBind(object sender, EventArgs e)
        {
            GridIsVisible(Form.sjdrp.SelectedIndex);
        }

        internal void DoAfterDataBind(object sender, EventArgs e)
        {
            GridIsVisible(Form.sjdrp.SelectedIndex);
        }

        internal void DoshowPicture(object sender, EventArgs e)
        {
            IList dataSource = new HashObjectList();
            IList griddata = Form.grid.DataSource;
            IHashObject h = new HashObject();
            for (int i = 0; i < griddata.Count; i++)
            {
                // The row objects come from the grid's own data source, so they are tagged in
                // place with the selected metric's data field, for example "qty".
                h = (IHashObject)griddata[i];
                h["sjdrp"] = Form.sjdrp.Items[Form.sjdrp.SelectedIndex].Value.ToString();
                dataSource.Add(h);
            }
            PageAction ac = new UBuyAnalyseCharPictureAction();
            // The tagged rows reach the chart page through its griddata page parameter, and that
            // page opens modally.
            ac.PageParams["griddata"] = dataSource;
            ac.ExecuteModal();
        }

        public UBuyAnalyseCharAction(UBuyAnalyseCharForm form)
            : base(form)
        {
        }

        public UBuyAnalyseCharAction()
        {
        }

        protected override UBuyAnalyseCharForm CreateForm()
        {
            return GamlReader.LoadForm<UBuyAnalyseCharForm>("Buy/UBuyAnalyseChar.gaml");
        }
    }
}
