/*
 * Shows stock per product attribute in a grid and can open a chart of it. Initialize fills the
 * measure dropdown (sjdrp) and defers its checks to the form's Loaded event. Loaded closes the
 * form when the server context holds no attribute types or product attributes; otherwise it
 * selects the first entries. Changing the attribute dropdown (xmdrp) reloads the grid, while the
 * measure dropdown decides which pair of grid columns is visible. DoshowPicture hands the current
 * grid rows, tagged with the measure, to a modal chart page.
 */
using System;
using System.Collections;
using System.Windows.Controls;
using Galbenia.Windows;
using Galbenia.Windows.Common;
using Galbenia.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Stock.Proxy;
using Carpa.Collections;
using CarpaClient.Selector;


namespace CarpaClient.Stock
{
    public class UStockStateCharAction : PageAction<UStockStateCharForm, UStockStateCharServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();

            GetsjSource();

            Form.Loaded += new EventHandler(Form_Loaded);

        }

        /// <summary>
        /// 下拉菜单值数据源
        /// </summary>
        private void GetsjSource()
        {
            //属性部分
            string datafield = "datafield";
            string dataname = "dataname";
            IList _data = new HashObjectList();
            IHashObject ho = new HashObject();
            // The quantity entry is always added first, so index 0 always means quantity.
            ho[dataname] = "库存数量";
            ho[datafield] = "qty";

            _data.Add(ho);
            ho = new HashObject();
            ho[dataname] = "库存金额";
            ho[datafield] = "total";
            // The amount entry is added only when ReplaceText is empty. With any replacement text
            // the dropdown holds just the quantity entry.
            if (Form.ReplaceText.Value.ToString()=="")
            _data.Add(ho);
            this.Form.sjdrp.DataSource = _data;
        }

        private void Form_Loaded(object sender, EventArgs e)
        {
            //获取辅助属性类型及表名
             IList xmsourceData = ServerContext["xmsource"] as IList;
            // Both lists are read from ServerContext; an empty list shows a message and closes the
            // form before any selection is made.
            if (xmsourceData.Count < 1)
            {
                
                MessageBox.Show("未启用任何辅助属性类型不能进行图表分析！");
                Form.Close();
                 return;
            }
            //根据选中的属性类型获取其名称和表名
            IList ptypeattributeData = ServerContext["ptypeattribute"] as IList;
            if (ptypeattributeData.Count < 1)
            {
                MessageBox.Show("商品未启用辅助属性不能进行图表分析！");
                Form.Close();
                return;
            }
            // Selecting the first items here sets the starting measure, and the column layout is
            // then set to match it.
            Form.xmdrp.SelectedIndex = 0;
            Form.sjdrp.SelectedIndex = 0;
                GridIsVisible(Form.sjdrp.SelectedIndex);

        }

        /// <summary>
        /// 主数据列隐藏显示切换
        /// </summary>
        /// <param name="sjdrpSelIndex"></param>
        private void GridIsVisible(int sjdrpSelIndex)
        {

            // Index 0 (quantity) shows columns 1 and 3 and hides 2 and 4; any other index shows 2
            // and 4 instead. The grid must have at least five columns.
            if (sjdrpSelIndex == 0)
            {
                Form.grid.Columns[1].IsVisible = true;
                Form.grid.Columns[2].IsVisible = false;
                Form.grid.Columns[3].IsVisible = true;
                Form.grid.Columns[4].IsVisible = false;
            }
            else
            {
                Form.grid.Columns[1].IsVisible = false;
                Form.grid.Columns[2].IsVisible = true;
                Form.grid.Columns[3].IsVisible = false;
                Form.grid.Columns[4].IsVisible = true;
            }
        }

        internal void xmdrpchange(object sender, EventArgs e)
        {
           
            string mode = "";
          
             // The mode is "attrib" followed by the selected item's value, e.g. value "2" gives
             // "attrib2".
             mode = "attrib" + Form.xmdrp.Items[Form.xmdrp.SelectedIndex].Value.ToString();

            // The current form values plus the mode are the condition the pager sends when it
            // reloads the grid.
            IHashObject condition = Form.SaveData();
            condition["mode"] = mode;
            Form
            .GetControl<Galbenia.Windows.Controls.DataGrid>("grid")
            .Pager.Refresh(condition);
        }

        internal void sjdrpchange(object sender, EventArgs e)
        {
            GridIsVisible(Form.sjdrp.SelectedIndex);
        }

        internal void DoBeforeDataBind(object sender, EventArgs e)
        {
            // The visibility is reapplied around every bind, so the columns keep following the
            // current measure.
            GridIsVisible(Form.sjdrp.SelectedIndex);
        }

        internal void DoAfterDataBind(object sender, EventArgs e)
        {
            string ReplaceText  = Form.ReplaceText.Value.ToString();
            // ReplaceText goes only to columns 2 and 4, the pair shown for the non-quantity
            // measure.
            Form.grid.Columns[2].ReplaceText = ReplaceText;
            Form.grid.Columns[4].ReplaceText = ReplaceText;
            GridIsVisible(Form.sjdrp.SelectedIndex);
        }

        internal void DoshowPicture(object sender, EventArgs e)
        {   
             IList Gesjdrp = new HashObjectList();//传递图表数据
             IList griddata = Form.grid.DataSource;//当前列表的显示数据
             IHashObject ho = new HashObject();
             for (int i = 0; i < griddata.Count; i++)
             {
                 // Each displayed row gets an "sjdrp" key holding the selected measure value
                 // before it is collected for the chart.
                 ho = (IHashObject)griddata[i];
                 ho["sjdrp"] = Form.sjdrp.Items[Form.sjdrp.SelectedIndex].Value.ToString();
                    Gesjdrp.Add(ho);
             }
             // The chart page receives the rows through PageParams["griddata"] and runs modally.
             UStockStateCharForPictureAction action = new UStockStateCharForPictureAction();
             action.PageParams["griddata"] = Gesjdrp;
             action.ExecuteModal();
            
       }

        public UStockStateCharAction(UStockStateCharForm form)
            : base(form)
        {
        }

        public UStockStateCharAction()
        {
        }

        protected override UStockStateCharForm CreateForm()
        {
            return GamlReader.LoadForm<UStockStateCharForm>("Stock/UStockStateChar.gaml");
        }
    }
}
