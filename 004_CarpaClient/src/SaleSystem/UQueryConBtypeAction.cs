/*
 * Drives a query page loaded from a GAML file and opens a detail page for the grid row the user
 * picks. doShowMx takes the etypeid/efullname and ctypeid/cfullname filters from the current form
 * data and the btypeid and its name from the selected row. It puts them in a new parameter object
 * and opens UQueryConBtypeForDetailAction with it as an MDI page.
 */
using  System;
using  System.Windows;
using  CarpaServer.SaleSystem.Proxy;
using  Galbenia.Windows.Controls;
using  Galbenia.Windows.Common;
using  Galbenia.Windows.Gaml;
using  Carpa.Collections;
///<summary>
///类名：配套统计分析2
///</summary>
namespace CarpaClient.SaleSystem
{
    public class UQueryConBtypeAction:PageAction<UQueryConBtypeForm, UQueryConBtypeServiceProxy>
    {
		public override void Initialize()
		{
			base.Initialize();
		}
        #region 显示明细按钮单击事件
        internal void doShowMx(object sender, EventArgs e)
        {
            var vparams = new HashObject();
            PageAction vNewPage = new UQueryConBtypeForDetailAction();
            var currentRow = Form.grid.SelectedRowData;
            // The detail action has already been constructed, but without a selected row it is
            // dropped and nothing opens.
            if (currentRow == null) return;

            var vFormData = Form.SaveData().Clone();
            vparams["etypeid"] = vFormData["etypeid"];
            vparams["efullname"] = vFormData["efullname"];
            vparams["ctypeid"] = vFormData["ctypeid"];
            vparams["cfullname"] = vFormData["cfullname"];
            vparams["btypeid"] = currentRow["btypeid"];
            // The row holds the name under "btypeid_bfullname", and the detail page receives it as
            // "bfullname".
            vparams["bfullname"] = currentRow["btypeid_bfullname"];

            vNewPage.PageParams = vparams;
            vNewPage.ExecuteMDI();
        }
        #endregion

        public UQueryConBtypeAction(UQueryConBtypeForm form) : base(form)
        {
        }

        public UQueryConBtypeAction()
        {
        }

        protected override UQueryConBtypeForm CreateForm()
        {
            return GamlReader.LoadForm<UQueryConBtypeForm>("SaleSystem/UQueryConBtype.gaml");
        }
    }
}
