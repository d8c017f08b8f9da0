/*
 * Runs a price search dialog. Initialize shows the branch selector only when SysData.IfSType is
 * set, and selects the first state entry when the page parameter flag is 1. doSearch builds a
 * query from the filter fields, copies it into PageParams and refreshes the grid pager with it.
 * doOK puts the selected row in returndata and closes the form with OK, so the caller reads the
 * choice from returndata. The layout is loaded from Base/SearchPriceBaseData.gaml.
 */
using System;
using Carpa.Collections;
using Galbenia.Common;
using Galbenia.Windows.Controls;
using CommonAttribute;

namespace CarpaClient.Base
{
    /// <summary>
    /// 价格休整
    /// </summary>
    [ExtendMapAttribute]
    public class SearchPriceBaseDataAction : PageAction<SearchPriceBaseDataForm, CarpaServer.Base.Proxy.SearchPriceBaseDataServiceProxy>
    {
        /// <summary>
        /// 初始化
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            Form.Subsite.IsVisible = SysData.IfSType;

            // flag defaults to 0 when the parameter is absent, so only an explicit 1 changes the
            // state selector.
            int flag = PageParams.GetValue<int>("flag", 0);
            if (flag == 1)
            {
                Form.State.SelectedIndex = 0;
            }
        }
        /// <summary>
        /// 点击查询
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doSearch(object sender, EventArgs e)
        {
            IHashObject qryParams = new HashObject();
            qryParams["priceusercode"] = Form.priceusercode.Text.Trim();//内部编号
            qryParams["pricefullname"] = Form.pricefullname.Text.Trim();//名称
            qryParams["cid"] = Form.Cy.Value;//货币
            qryParams["stypeid"] = Form.Subsite.Value;//机构
            qryParams["state"] = Form.State.Value;
            qryParams["explain"] = Form.explain.Value;
            qryParams["comment"] = Form.comment.Value;
            // The same keys are written into PageParams, so the page parameters carry the filter
            // used by the latest search.
            qryParams.CopyTo(PageParams);//传递到子表体

            Form.grid.Pager.Refresh(qryParams);
        }
        /// <summary>
        /// 确定
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doOK(object sender, EventArgs e)
        {
            // With no selected row, OK does nothing: the form stays open and returndata keeps its
            // earlier value, which is an empty HashObject until a row is chosen.
            if (Form.grid.SelectedRowData == null)
                return;
            returndata = Form.grid.SelectedRowData;
            Form.DoOk();
        }
        /// <summary>
        /// 返回数据
        /// </summary>
        public IHashObject returndata = new HashObject();
		
		public SearchPriceBaseDataAction(SearchPriceBaseDataForm form)
			: base(form)
		{
		}

		public SearchPriceBaseDataAction()
			: base()
		{
		}
		
		protected override SearchPriceBaseDataForm CreateForm()
		{
			return Galbenia.Windows.Gaml.GamlReader.LoadForm<SearchPriceBaseDataForm>("Base/SearchPriceBaseData.gaml");
		}
    }
}
