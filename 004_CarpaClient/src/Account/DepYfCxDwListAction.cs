/*
 * Drives a grid list page for the DepYfCxDw report. Hovering a row shows a tooltip. The detail,
 * line and filter commands pass the selected row, keyed on btypeid and typeid, to
 * DepYfCxDwDetailAction or DepYfCxDwLineAction. The history command asks for a single date and
 * reloads the same grid as of that date, keeping the rest of the current query. Every handler
 * relies on the form's grid and its pager already holding query params from an earlier load.
 */
namespace CarpaClient.Account
{
    using System;
    using System.ComponentModel;
    using CarpaClient;
    using CarpaClient.Common;
    using CarpaClient.Plug;
    using CarpaServer.Account.Proxy;
    using Carpa.Collections;
    using Carpa.Net;
    using Galbenia.Windows.Controls;
    using Carpa.Silverlight.Framework;
    using Galbenia.Windows.Gaml;
    using Galbenia.Common;

    public class DepYfCxDwListAction : PageAction<DepYfCxDwListForm, DepYfCxDwListServiceProxy>
    {
        #region 加载初始化
        public override void Initialize()
        {
            base.Initialize();
        }
        #endregion

        #region  自定义事件
        public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            new SetTipListTraveler().Set(sender, e);
        }        
        public void doShowDetail(object sender, EventArgs e)
        {
            new DetailTwoTraveler("btypeid", "typeid").ShowDetail((DataGrid)Form.grid, CarpaClient.Plug.ObjectFactory.Create<PageAction>(typeof(DepYfCxDwDetailAction)));
        }
        public void doShowLine(object sender, EventArgs e)
        {
            new LineTwoTraveler("btype", "btypeid", "typeid", "00000").ShowLine(Form.grid, CarpaClient.Plug.ObjectFactory.Create<PageAction>(typeof(DepYfCxDwLineAction)));
        }
        public void doFilter(object sender, EventArgs e)
        {
            new FilterTravelerToAnother("btype").PtypeReplaceNoEntryCodeFilter(Form.grid, "btypeid", "", CarpaClient.Plug.ObjectFactory.Create<PageAction>(typeof(DepYfCxDwLineAction)));
        }
        public void doHistory(object sender, EventArgs e)
        {
            var action = ObjectFactory.Create<PageAction>(typeof(GetSingleDateAction));
            // The dialog is shown first and the Ok handler is attached afterwards; the handler
            // runs when the user confirms the date.
            action.ExecuteModal();
            action.Form.Ok += new EventHandler<CancelEventArgs>((sender2, e2) =>
            {
                var dataDate = action.Form.SaveData();
                // Only a clone of the pager's current query params receives timepoint, so the
                // refresh keeps every other filter while changing the date.
                var hashQueryParams = Form.grid.Pager.QueryParams.Clone();
                // The hint joins the text held in strHint with the chosen date.
                Form.hint.Text = "（所查部门：" + Form.strHint.Value.ToString() + "（" + DateUtils.DateToStr(dataDate["startdate"]) + "日））";
                hashQueryParams["timepoint"] = DateUtils.DateToStr(dataDate["startdate"]);
                Form.grid.Pager.Refresh(hashQueryParams);

            });
        }
        #endregion

        #region 重载构造函数
        public DepYfCxDwListAction(DepYfCxDwListForm form)
            : base(form)
        {
        }

        public DepYfCxDwListAction()
        {
        }
        #endregion

       /// <summary>
       /// 加载表单
       /// </summary>
       /// <returns></returns>
        protected override DepYfCxDwListForm CreateForm()
        {
            return GamlReader.LoadForm<DepYfCxDwListForm>("Account/DepYfCxDwList.gaml");
        }
    }
}
