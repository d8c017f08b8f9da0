/*
 * Drives a page that lists one product's physical stock across warehouses, with drill-down into
 * warehouse groups. The form layout comes from a gaml file. DoLoading builds the grid columns and
 * the title. Picking a product in the selector resets PageParams (product, permission flags, and
 * warehouse root "00000") and refreshes the grid. Double-clicking a row that has children drills
 * into it by setting ktypeid, while the close button either steps back one level or exits,
 * depending on the text SetClostText gave it.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Common;
using CarpaClient.Report;
using CarpaClient.Tc;
using CarpaServer.Report.Proxy;
using CarpaServer.Common.Proxy;
using Galbenia.Windows;
using CarpaClient;
using CarpaClient.Common;



namespace CarpaClient.Report
{
    public class PhysicalProdFBListAction : PageAction<PhysicalProdFBListForm, PhysicalProdFBListServiceProxy>
    {
        public PhysicalProdFBListAction(PhysicalProdFBListForm form)
            : base(form)
        {

        }

        public PhysicalProdFBListAction()
            : base()
        {

        }

        protected override PhysicalProdFBListForm CreateForm()
        {
            return GamlReader.LoadForm<PhysicalProdFBListForm>("Report/PhysicalProdFBList.gaml");
        }

        public override void Initialize()
        {
            
            base.Initialize();

            //打印权限
            if (AppUtils.IsNullOrZero(PageParams.GetValue<int>("arightprint")))
            {
                // When arightprint is missing or zero, design, preview editing and printing are
                // all disabled; DoSelectorChange is where that flag is set to 1 or 0.
                Form.PrintReport.AllowDesign = false; //表达设置
                Form.PrintReport.AllowPreviewEdit = false;//详细设置  
                                Form.PrintReport.AllowPrint = false; //打印
            }           
        }

        internal void IniGridData()
        {
            // The title is set first, then the report fields, and the print handler is hooked so
            // printing can add the product name to the header.
            SetTile();
            ReportCommons.SetReportField(Form);
            Form.PrintReport.GetMasterData += DoPrintReportGetMasterData;
            //往表格中添加列        
            Form.limit.Value = 751;
            Form.limittype.Value = OperatorLimit.customer;
            Form.FbGrid.ConfigID = 350;
            // The warehouse column is keyed by ktypeid, which GetPath and the drill-down read from
            // the selected row.
            Form.FbGrid.Columns.Add(HHColumn.KtypeColumn("kusercode,kfullname", "", "ktypeid", true, true, "*@#$%8", false));
            Form.FbGrid.Columns.Add(HHColumn.QtyColumn("实物仓库数量", "qty", true, true));
            // A period of "I" omits the three extra quantity columns; any other or empty period
            // adds them, with their first flag false, unlike qty.
            if (PageParams.GetValue<string>("period") != "I")
            {
                Form.FbGrid.Columns.Add(HHColumn.QtyColumn("数量1", "jexistqty", false, true));//进货订货 
                Form.FbGrid.Columns.Add(HHColumn.QtyColumn("数量2", "xexistqty", false, true));//销售订货
                Form.FbGrid.Columns.Add(HHColumn.QtyColumn("数量3", "bakqty", false, true)); //草稿数量
            }
        }
        //打印时提供表头数据
        private void DoPrintReportGetMasterData(object sender, ReportGetMasterDataEventArgs e)
        {
            // The product name field is declared on every print; a master data object is created
            // when none exists, otherwise the value is added to the existing one.
            e.AddMasterField("商品名称", "report_pfullname", true);
            if (e.Data == null)
            {
                IHashObject data = new HashObject();
                dynamic d2 = data;
                d2.report_pfullname = AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", PageParams.GetValue<string>("ptypeid"), "pfullname");
                e.Data = data;
            }
            else
            {
                e.Data["report_pfullname"] = AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", PageParams.GetValue<string>("ptypeid"), "pfullname");
            }

        }
        internal void DoLoading(object sender, EventArgs e)
        {
            IniGridData();
        }

        internal string LoadFormula() //库存数量取商品选项卡-参数设置-销售占压,不允存在,不允许暂无,不允许采购中固定写死取值范围为 qty+jexistqty-xexistqty+bakqty;
        {
            // The formula comes from system data, and an empty value falls back to
            // qty+jexistqty-xexistqty+bakqty.
            dynamic Qty = CarpaClient.SysData.GetSysData("xunikucun");
            string formula = (Qty).ToString();
            if (string.IsNullOrEmpty(formula))
            {
                formula = string.Format("{0}+{1}-{2}+{3}", "qty", "jexistqty", "xexistqty", "bakqty");
            }
            // The readable quantity names are replaced with field names; for example, "库存数量-销售订货"
            // becomes "qty-xexistqty".
            formula = formula.Replace("库存数量", "qty");
            formula = formula.Replace("进货订货", "jexistqty");
            formula = formula.Replace("销售订货", "xexistqty");
            formula = formula.Replace("草稿数量", "bakqty");
            return formula;
        }

        internal void SetTile() //设置表单头
        {
            dynamic a = AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", PageParams.GetValue<string>("ptypeid"), "pfullname");
            string b = ((dynamic)a).ToString();
            // Product names longer than 50 characters are cut to 50 so the title stays bounded.
            if (b.Length > 50) b = b.Substring(0, 50);
            Form.Title = "当前商品全名【" + b + "】";
            Form.Label.Text = Form.Title;
            Form.PrintReport.ReportName = "实物库存商品分布表";
        }

        internal void GetPath()
        {
            if (Form.FbGrid.SelectedRowIndex < 0) return;
            IHashObject data = Form.FbGrid.SelectedRowData;
            // Shows the full path of the selected row's warehouse, using type "K".
            Form.PathLabel.Text = GetBasicInformation.GetBaseFullPath(((dynamic)data.GetValue<string>("ktypeid")).ToString(), "K");
        }

        internal void DoSelectionChanged(object sender, EventArgs e)
        {
            GetPath();
        }

        internal void DoPath(object sender, EventArgs e)
        {
            GetPath();
        }

        internal void SetClostText()
        {
            if (Form.FbGrid.SelectedRowIndex < 0) return;
            // At the root id "00000" the button reads "退出" (exit), and below the root it reads
            // "返回" (back); the text is left unchanged when no row is selected.
            Form.CloseBtn.Text = PageParams.GetValue<string>("ktypeid") == "00000" ? "退出" : "返回";
        }
        internal void DoAfterDataBind(object sender, EventArgs e)
        {
            LoadGoodsfbData();
        }

        internal void DoGridDoubleClick(object sender, EventArgs e)
        {
            IHashObject rowData = Form.FbGrid.SelectedRowData;
            if (rowData == null) return;
            // Only rows with children (ktypeid_sonnum above zero) drill down; the row's id becomes
            // the new ktypeid level and the grid reloads.
            if (rowData.GetValue<int>("ktypeid_sonnum") <= 0) return;
            PageParams["ktypeid"] = rowData.GetValue<string>("ktypeid");
            Form.FbGrid.Pager.Refresh(PageParams);
            SetClostText();
        }

        //统计列
        internal void DoSummaryLoaded(object sender, EventArgs e)
        {

        }

        internal void DoHelp(object sender, EventArgs e)
        {
            HelpOcx T_help = new HelpOcx();
            T_help.UseHelpChm("库存状况表");
        }

        internal void DoPrint(object sender, EventArgs e)
        {
            // Printing here only checks permission, raising the message when arightprint is
            // missing or zero.
            UIUtils.CheckError(AppUtils.IsNullOrZero(PageParams.GetValue<int>("arightprint")), "您没有此功能的打印权限！");


        }

        internal void DoSelectorChange(object sender, EventArgs e)
        {
            // An empty selector value is ignored, so the previous product and grid stay as they
            // are.
            if (string.IsNullOrEmpty(Convert.ToString(Form.FullnameName.Value))) return;
            PageParams["ptypeid"] = Form.FullnameName.Value;
            PageParams["arightprint"] = LimitUtils.Limit(248, OperatorLimit.print) ? 1 : 0;
            // Normalizes a missing period to an empty string, which makes IniGridData add the
            // extra quantity columns.
            PageParams["period"] = PageParams.GetValue<string>("period", string.Empty);
            if (LimitUtils.Limit(727, OperatorLimit.edit))
                PageParams["norighy"] = 0;
            else
                PageParams["norighy"] = 1;
            // A new product always starts at the all-warehouses root with the current user as
            // operator.
            PageParams["ktypeid"] = "00000";
            PageParams["operator"] = UserInfo.UserID;
            SetTile();
            Form.FbGrid.Pager.Refresh(Form.PageParams);
        }

        internal void DoCloseClick(object sender, EventArgs e)
        {
            // This compares against the text SetClostText set; "退出" closes the form and skips the
            // button update.
            if (Form.CloseBtn.Text == "退出")
            {
                Form.Close();
                return;
            }
            else
            {
                // The currently listed level is the one to go back from.
                string ktypeid = Form.PageParams.GetValue<string>("ktypeid").ToString();
                // Warehouse ids grow by 5 characters per level, so a 5-character id is top level
                // and its parent is the all-warehouses root "00000".
                if (ktypeid.Length == 5)// 当前为一级仓库，返回到全部仓库
                {
                    Form.PageParams.SetValue("ktypeid", "00000");
                    Form.FbGrid.Pager.Refresh(Form.PageParams);
                }
                else if (ktypeid.Length > 5)
                {
                    // Dropping the last 5 characters gives the parent group, e.g. a 15-character
                    // id goes back to its 10-character prefix.
                    Form.PageParams.SetValue("ktypeid", ktypeid.Substring(0, ktypeid.Length - 5));
                    Form.FbGrid.Pager.Refresh(Form.PageParams);
                }
            }
            // After stepping back, this recomputes the button text, so reaching "00000" turns it
            // into exit.
            SetClostText();

        }

        internal void LoadGoodsfbData()//实物仓库数量查询参数
        {
            dynamic cmdParams = new HashObject();
            cmdParams.cmode = "R";  //报表
            cmdParams.lvchtype = 17;
            cmdParams.ptypeid = PageParams.GetValue<string>("ptypeid");//商品id
            cmdParams.btypeid = "00000";
            cmdParams.etypeid = "00000";
            cmdParams.ktypeid = PageParams.GetValue<string>("ptypeid");//仓库id-传进来的商品id
        }
        internal void DoKeyPress(object sender, KeyPressEventArgs e)
        {
            // Passes the typed character to the shortcut helper for the button panel.
            char c = e.Char;
            AppUtilsClient.SetSingleShortKey(Form.btnPanel, c);
        }

    }


}
