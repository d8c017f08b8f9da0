/*
 * Validates stock-count export settings and starts the download by sending the parent browser
 * window to a server page, with the filters in the query string. A warehouse is required. An empty
 * product filter is allowed only after the user confirms that all products will be exported. The
 * service's CheckParams must return 0 in returndata; otherwise its returnmessage is shown and
 * nothing is exported.
 */
using System;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;

using CarpaServer.Stock.PanDian;
using CarpaServer.Stock.PanDian.Proxy;
using System.Windows.Browser;
using CarpaClient.Selector;
using Galbenia.Common;
using Carpa.Collections;
using Galbenia.Windows.Common;

namespace CarpaClient.Stock.PanDian
{
	public class PdExportAction : PageAction<PdExportForm, PdExportServiceProxy>
	{
		
		public override void Initialize()
        {
			//用于该页数据初始化和页面上的各控件设置初始与应用权限
            base.Initialize();
            // 积木营运部仓库如果没有输入过滤条件，选择仓库时只能选择积木仓库
            if (AppUtils.IsJmOperator)
                SelectorUtils.SetSelectorSelectType(Form.Ktype, "8");
        }
		

		internal void OnOk(object sender, EventArgs e)
        {
			//保存数据
            IHashObject saveDataHash = Form.SaveData();

            string url = "~/Stock/PanDian/PdExporter.gspx";
            // Stops before the confirmation and the server check when no warehouse is chosen.
            if (string.IsNullOrEmpty(saveDataHash.GetValue<string>("ktypeid")))
            {
                UIUtils.CheckAlert(true, "请选择仓库！");
                return;
            }

            string ktypeid = saveDataHash.GetValue<string>("ktypeid");
            if (string.IsNullOrEmpty(saveDataHash.GetValue<string>("ptypeid")))
                if (!UIUtils.Confirm("不选择商品则导出全部商品，确定将继续！"))
                    return;

            string ptypeid = saveDataHash.GetValue<string>("ptypeid");

            
            // The check runs synchronously and receives all of the saved form data.
            IHashObject returnHash = Service.CheckParams(saveDataHash);
            if (returnHash.GetValue<int>("returndata") != 0)
            {
                UIUtils.CheckAlert(true, returnHash.GetValue<string>("returnmessage"));
                return;
            }
            // Empty filters still appear as empty parameters, e.g. "&ptypeid=".
            url += "?ktypeid=" + ktypeid;
            url += "&ptypeid=" + ptypeid;
            url += "&pcode=" + saveDataHash.GetValue<string>("pcode");
            url += "&ccode=" + saveDataHash.GetValue<string>("ccode");
            url += "&scode=" + saveDataHash.GetValue<string>("scode");
            // barmode "0" maps to hasbarcode=1; any other value maps to hasbarcode=0.
            if (Form.barmode.Value.ToString().Equals("0"))
                url += "&hasbarcode=1";
            else
                url += "&hasbarcode=0";   
            //允许下载
            HtmlPage.Window.Eval("parent.__allowdownload=true");
            // Targets the parent frame, the same window the script above flags with
            // __allowdownload.
            BrowserUtils.Navigate(url, "_parent", "");
        }		
		#region 自定义实现
		
		public PdExportAction(PdExportForm form) : base(form)
		{

		}
		public PdExportAction()
		{

		}		
		
		protected override PdExportForm CreateForm()
		{
			return GamlReader.LoadForm<PdExportForm>("Stock/PanDian/PdExport.gaml");
		}		
		#endregion
	}
}
