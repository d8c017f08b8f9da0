/*
 * Builds a yearly purchase-analysis report page for one product, whose grid has an item-name
 * column plus a year-total column and twelve month columns bound to fields yfen_0 through yfen_12.
 * InitPage adds the product label, two buttons and a hint, and hooks DoCostLimit to run after
 * every grid data bind. DoCostLimit replaces non-zero cost figures with "***" when a permission
 * check fails, and DoGraphCompare refuses to chart rows masked that way. DoSelectPtype stores the
 * chosen product in PageParams, refreshes the grid pager with those parameters and updates the
 * label.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using CarpaClient.Common;
using CarpaServer.Report.Proxy;
using Carpa.Collections;
using CarpaClient.Tc;
using CarpaClientScheme.Report;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;

namespace CarpaClient.Report
{
    public class OneBuyAnaly : ReportPage<OneBuyAnalyServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
        }

        /// <summary>
        /// Overrides the base page's Limit with a fixed number.
        /// </summary>
        public override int Limit()
        {
            return 343;
        }

        protected override IList<Column> AppendGridColumns()
        {
            // The grid's ConfigID is set here, before the column list is returned.
            MainForm.Grid.ConfigID = 653;
            IList<Column> headerColumns = new List<Column>();
            headerColumns.Add(HHColumn.TextColumn("分析项目", "fullname", true, true, HorizontalAlignment.Left));
            // yfen_0 holds the year total and yfen_1 to yfen_12 the months. DoGraphCompare and
            // DoCostLimit read these exact field names, so renaming a column breaks them.
            headerColumns.Add(HHColumn.MaxDitColumn("全年合计", "yfen_0", true, true));
            headerColumns.Add(HHColumn.MaxDitColumn("一月",     "yfen_1", true, true));
            headerColumns.Add(HHColumn.MaxDitColumn("二月",     "yfen_2", true, true));
            headerColumns.Add(HHColumn.MaxDitColumn("三月",     "yfen_3", true, true));
            headerColumns.Add(HHColumn.MaxDitColumn("四月",     "yfen_4", true, true));
            headerColumns.Add(HHColumn.MaxDitColumn("五月",     "yfen_5", true, true));
            headerColumns.Add(HHColumn.MaxDitColumn("六月",     "yfen_6", true, true));
            headerColumns.Add(HHColumn.MaxDitColumn("七月",     "yfen_7", true, true));
            headerColumns.Add(HHColumn.MaxDitColumn("八月",     "yfen_8", true, true));
            headerColumns.Add(HHColumn.MaxDitColumn("九月",     "yfen_9", true, true));
            headerColumns.Add(HHColumn.MaxDitColumn("十月",     "yfen_10", true, true));
            headerColumns.Add(HHColumn.MaxDitColumn("十一月",   "yfen_11", true, true));
            headerColumns.Add(HHColumn.MaxDitColumn("十二月",   "yfen_12", true, true));
            return headerColumns;
        }
        /// <summary>
        /// 商品选择器选商品
        /// </summary>
        internal void DoSelectPtype(object sender, EventArgs e)
        {
            //选商品
            var setForm = new TcBasePageAction();
            var select = new GraspControls.GraspXWSelectorEdit();
            // The selector mode comes from the "ptype" lookup through Clone, and the Grand unit is
            // then added to it.
            select.Mode = GraspSelectorManager.FindSelector("ptype", "ptype").Clone();
            select.Mode.Units.Add(GraspControls.Tc.SelectorUnit.Grand);
            select.TypeName = "ptype";
            select.ModeName = "ptype";
            setForm.Form.Tag = select;
            setForm.PageParams["basetype"] = "p";
            setForm.PageParams["parid"] = "00000";
            setForm.PageParams["flag"] = false;
            setForm.PageParams["havqty"] = false;
            setForm.PageParams["modename"] = "ptype";
            setForm.PageParams["displaystop"] = 1;
            setForm.ExecuteModal();
            // Only the first returned row is read, so data[0] needs the selector to return at
            // least one row. The pager refresh gets the updated PageParams, and the label text is
            // then read back from the stored pfullname.
            setForm.Form.Ok += ((object sender1, System.ComponentModel.CancelEventArgs e1) =>
            {
                var data = ((TcBasePageAction)(object)setForm.Form.Action).ReturnRowDataList;
                PageParams["ptypeid"] = data[0].GetValue<string>("ptypeid").ToString();
                PageParams["pfullname"] = data[0].GetValue<string>("pfullname").ToString();
                MainForm.FindControl<XWGrid>("Grid").Pager.Refresh(PageParams);
                MainForm.FindControl<TextLabel>("Goods").Text = PageParams.GetValue<string>("pfullname");
            });
        }
        /// <summary>
        /// 图形分析
        /// </summary>
        internal void DoGraphCompare(object sender, EventArgs e)
        {
            // With no selected row the method returns without any message.
            var data = MainForm.Grid.SelectedRowData;
            if (data == null)
            {
                return;
            }
            //无成本查看权限 则 此类商品不能查看
            UIUtils.CheckError(data.GetValue<string>("yfen_0")  == "***", "无成本查看权限不可查看此类数据！");
            // A second permission check, which returns silently when it fails.
            if (!LimitUtils.Limit(316, CarpaServer.Common.Proxy.OperatorLimit.Query, 1))
            {
                return;
            }
            // One chart item is made of the row title and the twelve month values. The yfen_0 year
            // total is left out, so the chart shows months only.
            IHashObject item = new HashObject();
            item["title"] = data.GetValue<string>("fullname");
            item["一月"] = data.GetValue<decimal>("yfen_1");
            item["二月"] = data.GetValue<decimal>("yfen_2");
            item["三月"] = data.GetValue<decimal>("yfen_3");
            item["四月"] = data.GetValue<decimal>("yfen_4");
            item["五月"] = data.GetValue<decimal>("yfen_5");
            item["六月"] = data.GetValue<decimal>("yfen_6");
            item["七月"] = data.GetValue<decimal>("yfen_7");
            item["八月"] = data.GetValue<decimal>("yfen_8");
            item["九月"] = data.GetValue<decimal>("yfen_9");
            item["十月"] = data.GetValue<decimal>("yfen_10");
            item["十一月"] = data.GetValue<decimal>("yfen_11");
            item["十二月"] = data.GetValue<decimal>("yfen_12");
            IList targetArr = new System.Collections.ArrayList();
            targetArr.Add(item);
            ChartShowAction show = new ChartShowAction { Title = "进货单品分析-" + data.GetValue<string>("fullname"), ChartDataSource = targetArr };
            show.ExecuteModal();
        }
        /// <summary>
        /// 商品进货额等 特殊处理 无成本查看权限 变成   ***
        /// </summary>
        internal void DoCostLimit(object sender, EventArgs e)
        {
            // Masking runs only when this permission check fails. The same check decides
            // AllowExpression in InitPage.
            if (!LimitUtils.Limit(403, CarpaServer.Common.Proxy.OperatorLimit.Query, 0))
            {
                IList dataArr = MainForm.Grid.DataSource; //数据源
                // Row names must match these strings exactly; a row whose fullname differs in any
                // character stays unmasked.
                List<string> costName = new List<string> {
                    "进货金额", "进货金额占本类商品的百分比(%)", 
                    "进货金额占全部商品的百分比(%)", "当月进货额占全年进货额的百分比(%)"
                }; //需要处理的数据
                for (int i = 0; i < dataArr.Count; i++)
                {
                    var item = dataArr[i] as HashObject;
                    string name = item.GetValue<string>("fullname");
                    if (costName.Contains(name))
                    {
                        // j runs from 0 to 12, covering the total in yfen_0 and all twelve months.
                        // Zero cells keep their value: a cost row with 0 in March and 500 in April
                        // keeps 0 for March and shows "***" for April.
                        for (int j = 0; j < 13; j++)
                        {
                            if (item.GetValue<decimal>("yfen_" + j.ToString()) != 0)
                            {
                                item["yfen_" + j.ToString()] = "***";
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// 初始化
        /// </summary>
        protected override void InitPage()
        {
            this.Form.Title = "进货单品分析";
            MainForm.BaseInfoTreeView.IsVisible = false;
            MainForm.PageTitle.Text = this.Form.Title;
            MainForm.Grid.ShowFooter = false;
            
            //商品
            TextLabel text = new TextLabel();
            text.Label = "商    品:";
            text.Width = 150;
            text.Name = "Goods";
            string goods = PageParams.GetValue<string>("ptypeid");
            // The label shows the cached pfullname for the ptypeid in PageParams and falls back to
            // "全部商品" when the cache has no entry.
            text.Text = XWClientBaseInfoCache.GetRecord("ptype", "pfullname", new string[] { goods }).GetValue<string>(goods, "全部商品");
            MainForm.Controls.Add(text);
            MainForm.SecondLeft.Items.Add(text);
            

            Button btn = new Button();
            btn.Text = "选择商品";
            btn.Name = "SelectPtype";
            // Each button is added both to MainForm.Controls and to a layout area, which is also
            // how the label is placed.
            btn.Click += new EventHandler(DoSelectPtype);
            MainForm.Controls.Add(btn);
            MainForm.BottomLeft.Items.Add(btn);
            
            Button btn1 = new Button();
            btn1.Text = "图形分析";
            btn1.Name = "ConditionQuery";
            btn1.Click += new EventHandler(DoGraphCompare);
            MainForm.Controls.Add(btn1);
            MainForm.BottomLeft.Items.Add(btn1);

            var hint = new Label();
            hint.Text = "说明：表格中的月份是指会计月（期间）不是实际月份.数据以基本单位进行数量统计";
            hint.Name = "LbHint";
            MainForm.Controls.Add(hint);
            MainForm.BottomLeft.Items.Add(hint);
            // Because the hook is on AfterDataBind, masking runs again after each rebind,
            // including the pager refresh started by DoSelectPtype.
            MainForm.Grid.AfterDataBind += new EventHandler(DoCostLimit);
            // The ternary yields the same boolean as the permission check itself.
            MainForm.Grid.AllowExpression = LimitUtils.Limit(403, CarpaServer.Common.Proxy.OperatorLimit.Query, 0) ? true : false;
        }
    }
}
