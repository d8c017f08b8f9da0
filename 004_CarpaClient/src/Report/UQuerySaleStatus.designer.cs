using System;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;


namespace CarpaClient.Report
{
	public class UQuerySaleStatus : CarpaClient.SysUtils.ReportTemplateAction
	{
		#region Initialize override
		public override void Initialize()
		{
			base.Initialize();
		}
		#endregion

        private void Grid_BeforeDataBind(object sender, EventArgs e)
        {
            //因为加了聚合，这里应该判断原始数据行数是否大于0（count>0？）才进行列的合并
            int dr = ((DataGrid)Grid).DataSource.Count;
            foreach (Column col in ((DataGrid)Grid).Columns)
            {
                if (col.IsVisible&& col.ColumnName.Contains("$")&&dr!=0)
                    col.AutoMerge = true;
                else
                    col.AutoMerge = false;
            } 
            ((DataGrid)Grid).DefaultRowCount = dr == 0 ? 0 : dr;
        }        
        protected override void InitRptGridColumns(XWGrid grid)
        {
            System.Collections.Generic.List<DalreMex.Base.TorvoDexColumnBase> cols = new System.Collections.Generic.List<DalreMex.Base.TorvoDexColumnBase>() {                  
                                new DalreMex.Base.TorvoDexColumnBase(){ TypeName = "btype", DataField = "btypeid",DisplayCaptions = "客户编号,客户名称",  DisplayFields = "busercode,bfullname", ColumnName="btype", IsVisible = true, ColumnType=  typeof(XWBaseInfoColumn).ToString()},
                                new DalreMex.Base.TorvoDexColumnBase(){ TypeName = "bctype", DataField = "branchid",DisplayCaptions = "机构编号,机构名称",  DisplayFields = "bcusercode,bcfullname", ColumnName="bctype", IsVisible = true, ColumnType=  typeof(XWBaseInfoColumn).ToString()},                                        
                                new DalreMex.Base.TorvoDexColumnBase(){ TypeName = "ptype", DataField = "ptypeid1",DisplayCaptions = "商品类别1编号,商品类别1名称",  DisplayFields = "pusercode,pfullname", ColumnName="ptypeid1",IsVisible = true, ColumnType=  typeof(XWBaseInfoColumn).ToString()},
                                new DalreMex.Base.TorvoDexColumnBase(){ TypeName = "ptype", DataField = "ptypeid2",DisplayCaptions = "商品类别2编号,商品类别2名称",  DisplayFields = "pusercode,pfullname", ColumnName="ptypeid2",IsVisible = true, ColumnType=  typeof(XWBaseInfoColumn).ToString()},
                                new DalreMex.Base.TorvoDexColumnBase(){ TypeName = "ptype", DataField = "ptypeid3",DisplayCaptions = "商品类别3编号,商品类别3名称",  DisplayFields = "pusercode,pfullname", ColumnName="ptypeid3",IsVisible = true, ColumnType=  typeof(XWBaseInfoColumn).ToString()},
                                new DalreMex.Base.TorvoDexColumnBase(){ TypeName = "ptype", DataField = "ptypeid",DisplayCaptions = "商品编号,商品名称",  DisplayFields = "pusercode,pfullname", ColumnName="ptypeid", IsVisible = true, ColumnType=  typeof(XWBaseInfoColumn).ToString()},
                                new DalreMex.Base.TorvoDexColumnBase(){ TypeName = "ptype", DataField = "assist1",DisplayFields = "assist1", ColumnName="assist1",IsVisible = true, ColumnType=  typeof(XWBaseInfoColumn).ToString()},
                                new DalreMex.Base.TorvoDexColumnBase(){ TypeName = "ptype", DataField = "assist2",DisplayFields = "assist2", ColumnName="assist2",IsVisible = true, ColumnType=  typeof(XWBaseInfoColumn).ToString()},
                                new DalreMex.Base.TorvoDexColumnBase(){ TypeName = "ptype", DataField = "assist3",DisplayFields = "assist3", ColumnName="assist3",IsVisible = true, ColumnType=  typeof(XWBaseInfoColumn).ToString()},
                                new DalreMex.Base.TorvoDexColumnBase(){ TypeName = "ptype", DataField = "assist4",DisplayFields = "assist4", ColumnName="assist4",IsVisible = true, ColumnType=  typeof(XWBaseInfoColumn).ToString()},
                                new DalreMex.Base.TorvoDexColumnBase(){ TypeName = "ptype", DataField = "assist5",DisplayFields = "assist5", ColumnName="assist5",IsVisible = true, ColumnType=  typeof(XWBaseInfoColumn).ToString()},
                                new DalreMex.Base.TorvoDexColumnBase(){ TypeName = "ptype", DataField = "assist6",DisplayFields = "assist6", ColumnName="assist6",IsVisible = true, ColumnType=  typeof(XWBaseInfoColumn).ToString()} ,
                                new DalreMex.Base.TorvoDexColumnBase(){ TypeName = "ptype", DataField = "assist7",DisplayFields = "assist7", ColumnName="assist7",IsVisible = true, ColumnType=  typeof(XWBaseInfoColumn).ToString()},
                                new DalreMex.Base.TorvoDexColumnBase(){ TypeName = "ptype", DataField = "assist8",DisplayFields = "assist8", ColumnName="assist8",IsVisible = true, ColumnType=  typeof(XWBaseInfoColumn).ToString()},
                                new DalreMex.Base.TorvoDexColumnBase(){ TypeName = "pctype", DataField = "colorid",DisplayFields = "pcusercode,pcfullname", ColumnName="colorid", IsVisible = true, ColumnType=  typeof(XWBaseInfoColumn).ToString()},
                                new DalreMex.Base.TorvoDexColumnBase(){ TypeName = "pstype", DataField = "sizeid",DisplayFields = "psusercode,psfullname", ColumnName="sizeid", IsVisible = true, ColumnType=  typeof(XWBaseInfoColumn).ToString()},

                                new DalreMex.Base.TorvoDexColumnBase(){Caption="销售数量",DataField = "saleqty", DecimalScale =  DalreMex.AppUtils.DataDigits.Digits_Qty,TypeName="qty", RoundMode= DalreMex.AppUtils.DataDigits.Digits_QtyRound, IsVisible = true,ColumnType=  typeof(NumberColumn).ToString()},									
                                new DalreMex.Base.TorvoDexColumnBase(){Caption="销售金额",DataField="saleTotal",TypeName="total",  IsVisible = true,ColumnType=  typeof(XWNumberColumn).ToString()},							
                                new DalreMex.Base.TorvoDexColumnBase(){Caption="销售均价",DataField="salePrice",TypeName="price",  IsVisible = true,ColumnType=  typeof(XWNumberColumn).ToString()},							
                                new DalreMex.Base.TorvoDexColumnBase(){Caption="税额",DataField="taxTotal",TypeName="total",  IsVisible = true,ColumnType=  typeof(XWNumberColumn).ToString()},							
                                new DalreMex.Base.TorvoDexColumnBase(){Caption="含税单价",DataField="taxprice",TypeName="price",  IsVisible = true,ColumnType=  typeof(XWNumberColumn).ToString()},	
                                new DalreMex.Base.TorvoDexColumnBase(){Caption="抽成额",DataField="ccTotal",TypeName="total",  IsVisible = true,ColumnType=  typeof(XWNumberColumn).ToString()},	
                                new DalreMex.Base.TorvoDexColumnBase(){Caption="价税合计",DataField="price_taxTotal",TypeName="total",  IsVisible = true,ColumnType=  typeof(XWNumberColumn).ToString()},							
                                new DalreMex.Base.TorvoDexColumnBase(){Caption="参考金额",DataField="retailTotal",TypeName="total",  IsVisible = true,ColumnType=  typeof(XWNumberColumn).ToString()},							
                                new DalreMex.Base.TorvoDexColumnBase(){Caption="销售量比重",DataField="xslbz" ,IsVisible = true,ColumnType=  typeof(PercentColumn).ToString()},	

                                new DalreMex.Base.TorvoDexColumnBase(){Caption="价税合计比重",DataField="jshjbz" ,IsVisible = true,ColumnType=  typeof(PercentColumn).ToString()}
            };
            CarpaClient.SysUtils.FzDrpGridUtils.AppendColumnByUser(grid, cols);
        }

        public override void InitChartXSelectorItems(Galbenia.Windows.Controls.DropDownEdit selector, Carpa.Collections.IHashObject queryParams)
        {
            Carpa.Collections.IHashObject dictionary = new Carpa.Collections.HashObject();
        }

        public override void InitChartYSelectorItems(XWGrid grid, IHashObject queryParams)
        {
            base.InitChartYSelectorItems(grid, queryParams);
        }

        protected override System.Collections.IList CreateInitQueryValues(Carpa.Collections.HashObject PrevQueryParams, Carpa.Collections.HashObject timeRange)
        {
            return base.CreateInitQueryValues(PrevQueryParams, timeRange);
        }
        
        protected override void SetRptGridBeforeRefresh(XWGrid grid, Carpa.Collections.HashObject queryParams)
        {
            string shows = queryParams.GetValue<string>("dlistfield", "");
            string comma = string.IsNullOrEmpty(shows) ? "" : ",";
            shows = string.Format("{0}{1}{2}{3}", shows, comma, queryParams.GetValue<string>("ddistdetailfield", ""), "ptypeid");
            foreach (Column col in grid.Columns)
            {
                if (shows.IndexOf(col.DataField.ToLower().Trim()) >= 0)
                {
                    if ( col is XWBaseInfoColumn)
                            ChangeRptGridColumnVisibleState(col.DataField, true);
                    else
                        col.IsVisible = true;
                }
                else
                {
                    if (col is XWBaseInfoColumn)
                        ChangeRptGridColumnVisibleState(col.DataField, false);
                    else
                        col.IsVisible =  false  ;
                }
                //按照类别设置商品列显示
                if (!(shows.IndexOf("ptypecategory") == -1)) 
                {
                    string[] ptypecategorys = queryParams.GetValue<string>("ptypecategory", "").Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                    if (col.DataField.IndexOf("ptypeid") != -1 && col.DataField.Length == 8)
                    {
                        int catelogcount = ptypecategorys.Length==0?1:ptypecategorys.Length;
                        if(Convert.ToInt32(col.DataField.Substring(7,1))<=catelogcount)
                            ChangeRptGridColumnVisibleState(col.DataField, true);
                    }
                }
            }
        }
    }
}
