/*
 * Drives a grid of per-unit rows and opens follow-up pages for whichever row is selected. Each
 * handler reads the selected row from `Form.grid.SelectedRowData` and passes its `btypeid` and
 * `btypeid_bfullname` on through `PageParams`. Most handlers first take the form's `SaveData`
 * output, so the next page gets the same query fields as this one. A blank `btypeid` is used to
 * mean that no single unit is chosen.
 */
using System;
using System.Windows.Controls;
using CarpaClient.Vip;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Account.Proxy;
using DataGrid = Galbenia.Windows.Controls.DataGrid;

namespace CarpaClient.Account
{
    public class ShouldPorRAction : PageAction<ShouldPorRForm, ShouldPorRServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
        }

        /// <summary>
        /// Reloads the grid through its pager with the current form fields, blanking `btypeid` so
        /// the query is not narrowed to one unit.
        /// </summary>
        internal void ShowData(object sender, EventArgs e)
        {
            var data = Form.SaveData();
            data["btypeid"] = "";
            Form.GetControl<DataGrid>("grid").Pager.Refresh(data);
        }
        
        /// <summary>
        /// Asks in a modal option page whether to list all units or only the selected one, then
        /// opens the list page with the form fields plus the chosen `btypeid`.
        /// </summary>
        internal void ShowList(object sender, EventArgs e)
        {
            if (Form.grid.RecordCount == 0)
            {
                return;
            }
            var rowdata = Form.grid.SelectedRowData;
            if (rowdata == null)
            {
                return;
            }
            // The option page gets its caption and both radio item texts through `PageParams`; the
            // second text embeds the selected row's full name.
            PageAction ModePage = new QryDataOptionRBAction();

            ModePage.PageParams.Add("PanelCaption", "请选择列表方式");
            ModePage.PageParams.Add("ListItemText1", "全部列表");
            ModePage.PageParams.Add("ListItemText2", "部分列表【"+rowdata["btypeid_bfullname"].ToString()+"】");
            ModePage.ExecuteModal();
            // Mode "1" and any unlisted value leave `btypeid` empty, which gives the full list.
            // Only "2" copies the row's id: choosing 2 on a row whose `btypeid` is "17" sends
            // "17".
            ModePage.Form.Ok += (sender1, e1) =>
            {
                string selectmode = ModePage.Form.GetControl<RadioButtonList>("SelectedMode").Value.ToString();
                string btypeid = "";
                switch (selectmode)
                {
                    case "1":
                        btypeid = "";
                        break;
                    case "2":
                        btypeid = rowdata["btypeid"].ToString();
                        break;
                }
                var data = Form.SaveData();
                data["btypeid"] = btypeid;
                var InPage = new ShouldPorRListAction();
                InPage.PageParams = data;
                InPage.ExecuteMDI();
            };

        }

        /// <summary>
        /// Account checking runs only for a unit without children. `btypeid_bsonnum` must be the
        /// string "0"; any other value shows a warning and stops.
        /// </summary>
        internal void CheckAccount(object sender, EventArgs e)
        {
            if (Form.grid.RecordCount == 0)
            {
                return;
            }
            IHashObject data = Form.grid.SelectedRowData;


            if (data == null)
            {
                return;
            }

            if (data["btypeid_bsonnum"].ToString() != "0")
            {
                MessageBox.Show("往来对账必须选择一个没有子集的单位！");
                return;
            }

            PageAction action = new CheckAccountAction();
            action.PageParams.Add("btypeid", data["btypeid"].ToString());
            action.PageParams.Add("bfullname", data["btypeid_bfullname"].ToString());
            action.ExecuteMDI();
        }

        /// <summary>
        /// Opens bill detail with the current form fields plus the selected row's id and full name.
        /// Unlike the other handlers it does not check `RecordCount`; a null selection still
        /// returns early.
        /// </summary>
        internal void ShowDetail(object sender, EventArgs e)
        {
            PageAction action=new ShouldPorRBillDetailAction();
            IHashObject data = Form.grid.SelectedRowData;

            if (data == null)
            {
                return;
            }

            IHashObject pars = Form.SaveData();
            pars["btypeid"] = data["btypeid"];
            pars["bfullname"] = data["btypeid_bfullname"];
            action.PageParams = pars;
            action.ExecuteMDI();
        }

        public ShouldPorRAction(ShouldPorRForm form) : base(form)
        {
        }

        public ShouldPorRAction()
        {
        }

        /// <summary>
        /// The form layout is loaded from its gaml resource.
        /// </summary>
        protected override ShouldPorRForm CreateForm()
        {
            return GamlReader.LoadForm<ShouldPorRForm>(@"Account/ShouldPorR.gaml");
        }
    }
}
