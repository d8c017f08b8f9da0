/*
 * Drives the monthly gain report page: the paged report base loads the grid, and this action adds
 * the handlers the form calls. Export and print are gated by their own permission flags. Opening a
 * row's detail is refused for an empty account code and for a fixed set of codes. The last bound
 * row is passed back as the report master data. The selection dialogs and the zero-row toggle only
 * write page parameters (stypeid, sfullname, leveal, hidezero) and then refresh the form, which
 * re-queries with them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Carpa.Silverlight;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Carpa.Collections;
using CarpaServer.Account.Proxy;
using CarpaClient.Common;
using CarpaClient.Plug;

namespace CarpaClient.Account
{
    public class Js_GainReportMonthAction : ReportBasePager<Js_GainReportMonthForm, Js_GainReportMonthServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            // The customer name field only applies when SysData.IfSType is on, matching the extra
            // values doShowStypeSelect stores in that mode.
            this.Form.sfullname.IsVisible = SysData.IfSType;
        }
        public override bool ExportLimit()
        {
            return Limit.LIMIT_PROFIT_SEARCH_EXPORT;
        }
        public override bool PrintLimit()
        {
            return Limit.LIMIT_PROFIT_SEARCH_PRINT;
        }
        public void doShowDetail(object sender, EventArgs e)
        {

            IHashObject I_data = this.Form.grid.SelectedRowData;
            if (I_data == null)
                return;
            // Builds ",03,032,5102,04,042,043,0445," so that wrapping the code in commas gives a
            // whole-entry match. For example, "04" matches ",04," but "0401" does not, because
            // ",0401," is not in the string.
            string I_NoDetailArr = ",";
            I_NoDetailArr += "03,032,5102,";
            I_NoDetailArr += "04,042,043,0445";
            I_NoDetailArr += ",";
            string _atypeid = I_data["usercode"].ToString();
            if (_atypeid == "" || I_NoDetailArr.Contains("," + _atypeid + ","))
            {
                MessageBox.Show(I_data["fullname"] + "科目不能查看明细！");
                return;
            }
            // These pager query params are set on the report grid before the grid is handed to the
            // traveler, so the detail page opens with them in place.
            this.Form.grid.Pager.QueryParams["configid"] = 1;
            this.Form.grid.Pager.QueryParams["limit"] = "PROFIT_SEARCH";
            new DetailTwoTraveler("atypeid", "ntypeid").ShowDetail(this.Form.grid, ObjectFactory.Create<PageAction>(typeof(Js_SaleListReportBASEAction)));
        }

        public void doGetReportMasterData(object sender, ReportGetMasterDataEventArgs e)
        {
            System.Collections.IList datasource = this.Form.grid.DataSource;
            if (datasource != null && datasource.Count > 0)
            {
                // The last row of the bound list becomes the master data. With a null or empty
                // source, e.Data is left as it was.
                IHashObject data = datasource[datasource.Count - 1] as IHashObject;
                e.Data = data;
            }
        }
        /// <summary>
        /// 显示客户编码选择
        /// </summary>
        public void doShowStypeSelect(object sender, EventArgs e)
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(AccountStypeInputAction));
            action.PageParams["input"] = this.Form.Title.ToString();

            // With IfSType, the dialog's stypeid, sfullname and leveal are all kept. Otherwise the
            // dialog gets pro = "v3" and only leveal is read back.
            if (SysData.IfSType)
            {
                action.Form.Ok += (obj, cancel) =>
                {
                    IHashObject data = action.Form.SaveData();
                    this.PageParams["stypeid"] = data.GetValue<string>("stypeid");
                    this.PageParams["sfullname"] = data.GetValue<string>("sfullname");
                    this.PageParams["leveal"] = data.GetValue<string>("leveal");
                    this.Form.Refresh();
                };
                action.ExecuteModal();
            }
            else
            {
                action.PageParams["pro"] = "v3";
                action.Form.Ok += (obj, cancel) =>
                {
                    IHashObject data = action.Form.SaveData();
                    this.PageParams["leveal"] = data.GetValue<string>("leveal");
                    this.Form.Refresh();
                };
                action.ExecuteModal();
            }
        }

      
        internal  void ToggleZeroClick(object sender, EventArgs e)
        {
            // Any stored value other than 1 counts as "zeros shown", so the first click sets
            // hidezero to 1. The button text always names the action the next click will take.
            int re = this.PageParams.GetValue<int>("hidezero");
            if (re == 1)
            {
                this.Form.btnToggleZero.Text = "隐藏为0的项目";
                this.PageParams["hidezero"] = 0;
            }
            else
            {
                this.Form.btnToggleZero.Text = "显示为0的项目";
                this.PageParams["hidezero"] = 1;
            }
            this.Form.Refresh();
        }

        public void ItemLevelClick(object sender, EventArgs e)
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(AcItemLevealAction));
            action.Form.Ok += (obj, cancel) =>
            {
                IHashObject data = action.Form.SaveData();
                this.PageParams["leveal"] = data.GetValue<string>("leveal");
                this.Form.Refresh();
            };
            action.ExecuteModal();
        }

        /// <summary>
        /// 构造Form
        /// </summary>
        public Js_GainReportMonthAction(Js_GainReportMonthForm form)
            : base(form)
        {
        }
        public Js_GainReportMonthAction()
        {
        }

        #region Form创建
        protected override Js_GainReportMonthForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<Js_GainReportMonthForm>("Account/Js_GainReportMonth.gaml");
        }
        #endregion


    }
}
