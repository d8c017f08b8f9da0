/*
 * Runs a single-selection search dialog whose rows carry a typeid and a content field. doQuery
 * adds the typed text to the grid's current query. doRowDbClick copies the selected row's typeid
 * and content into the form's fields and closes the dialog with OK. doAdd opens an edit page in
 * add mode, then refreshes the grid and moves to the new row.
 */
using System;

using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Carpa.Collections;

using CarpaClient.Plug;


using CarpaServer.Common.Proxy;
using CarpaClient.QP.Base;

namespace CarpaClient.Common
{
	public class SearchExpOrComSingleAction : PageAction<SearchExpOrComSingleForm, SearchExpOrComSingleServiceProxy>
	{

		public override void Initialize()
		{
			base.Initialize();
		}
        public void doQuery(object sender, EventArgs e)
        {
            // Works on a clone of the pager's current query parameters, so the other filters stay
            // in place and only filterstr changes.
            IHashObject para = Form.grid.Pager.QueryParams.Clone();
            para["filterstr"] = Form.content.Text;
            Form.grid.Pager.Refresh(para);
        }
        public void doRowDbClick(object sender, EventArgs e)
        {
            IHashObject item = Form.grid.SelectedRowData;
            if (item == null)
                return;
            Form.typeid.Value = item["typeid"].ToString();
            Form.fullname.Value = item["content"].ToString();
            Form.DoOk();
        }
        public void doAdd(object sender, EventArgs e)//点击增加按钮
        {
            IHashObject item = Form.grid.SelectedRowData;
            PageAction action = ObjectFactory.Create<PageAction>(typeof(ExpAndCommentEditAction));
            action.PageParams["id"] = "";
            action.PageParams["usercode"] = item == null ? "" : "";
            action.PageParams["content"] = item == null ? "" : "";
            // The strflag page parameter, in lower case, becomes ntype, and optype "a" opens the
            // edit page in add mode.
            action.PageParams["ntype"] = PageParams["strflag"].ToString().ToLower();
            action.PageParams["optype"] = "a";
            action.ExecuteModal();//页面返回数据DIALOG
            // ExecuteModal is called first, so the grid is refreshed and the new row located only
            // after the edit dialog has closed.
            new ActionFormEvent().doClosedRefreshPage(Form.grid, action);//刷新并定位
        }
        internal void thCloseing(object sender, System.ComponentModel.CancelEventArgs e)
        {

        }

        public SearchExpOrComSingleAction(SearchExpOrComSingleForm form) : base(form)
        {
        }

        public SearchExpOrComSingleAction()
        {
        }

        protected override SearchExpOrComSingleForm CreateForm()
        {
            return GamlReader.LoadForm<SearchExpOrComSingleForm>("Common/SearchExpOrComSingle.gaml");
        }
	}
	
}
