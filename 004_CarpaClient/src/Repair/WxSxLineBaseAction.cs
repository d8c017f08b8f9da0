/*
 * A pager-based report of repair lines. Export and print permission come from fixed Limit flags,
 * and a traveler shows a tooltip for each row. Other handlers open a detail page for a row, toggle
 * whether zero-quantity rows are shown, and open the serial repair page with query parameters
 * built from the selected row and the chosen dates.
 */
using System;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient;
using Primitives = Galbenia.Windows.Controls.Primitives;
using CarpaServer.Repair.Proxy;
using CarpaClient.Plug;
using SelneFen.Repair;


namespace CarpaClient.Repair
{
    /// <summary>导航基本动作</summary>
    public class WxSxLineBaseAction : ReportBasePager<WxSxLineBaseForm, WxSxLineBaseServiceProxy>
    {
        #region 初始化

        public override void Initialize()
        {
            base.Initialize();
        }
                
        #endregion 初始化

        #region 查询表格默认权限
        public override bool ExportLimit()
        {
            return Limit.LIMIT_WX_SEND_QUERY_EXPORT;
        }
        #endregion 查询表格默认权限

        #region 打印默认权限
        public override bool PrintLimit()
        {
            return Limit.LIMIT_WX_SEND_QUERY_PRINT;
        }
        #endregion 打印默认权限
        
        #region 表格行提示
        public void RowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            // A new traveler object is built for each mouse-enter event and handles the tooltip
            // for that row.
            SetTipLineTraveler ShowTraveler = new SetTipLineTraveler();
            ShowTraveler.Set(sender, e);
        }
        #endregion

        #region 按 品牌 的单详情
        public void doShowDetail(object sender, EventArgs e)
        {
            // The traveler gets the two key names ptypeid and typeid, then opens a
            // WxSxDetailBaseAction page for the grid's selection.
            DetailTwoTraveler ShowTraveler = new DetailTwoTraveler("ptypeid", "typeid");
            ShowTraveler.ShowDetail(Form.grid, CarpaClient.Plug.ObjectFactory.Create<PageAction>(typeof(WxSxDetailBaseAction)));
        }
        #endregion
        #region 显示零库存
        public void doShowZero(object sender, EventArgs e)
        {
            // A null flag counts as 0, so the first click turns zero rows on. For example, null
            // gives i = 0, the flag becomes 1 and the button reads 不显示数量为零; the next click sets it
            // back to 0.
            int i = (Form.showZero.Value == null ? 0 : Convert.ToInt32(Form.showZero.Value));
            IHashObject datai = new HashObject();
            if (i == 1)
            {
                datai["showZero"] = 0;
                Form.showZero.Value = 0;
                Form.btnShowZero.Text = "显示数量为零";
                // The refresh passes a hash that holds only the showZero flag.
                Form.grid.Pager.Refresh(datai);
            }
            else
            {
                datai["showZero"] = 1;
                Form.showZero.Value = 1;
                Form.btnShowZero.Text = "不显示数量为零";
                Form.grid.Pager.Refresh(datai);
            }
        }
        #endregion
        #region 修理情况
        public void doSerial(object sender, EventArgs e)
        {
            IHashObject selectHash = Form.grid.SelectedRowData;
            // With no selected row the handler does nothing.
            if (selectHash == null)
                return;
            IHashObject queryParams = Form.grid.Pager.QueryParams.Clone();
            // The selected row's typeid becomes ptypeid, and the dates come from this form's
            // startdate and enddate1 controls.
            queryParams["ptypeid"] = selectHash["typeid"];
            queryParams["startdate"] = Form.startdate.Value;
            queryParams["enddate"] = Form.enddate1.Value;
            string ifall = Form.ifall.Value == null ? "" : Form.ifall.Value.ToString();
            // An empty dealbtypeid becomes 00000 when ifall is "1" and stays empty otherwise. A
            // dealbtypeid of 00001 or 00002 is replaced by 00000 unless ifall is "1". For example,
            // 00002 with ifall null gives ifall "" and so 00000.
            if (queryParams["dealbtypeid"].ToString() == "")
            {
                queryParams["dealbtypeid"] = ifall == "1" ? "00000" : "";
            }
            else
            {
                if (ifall != "1" && (queryParams["dealbtypeid"].ToString() == "00001" || queryParams["dealbtypeid"].ToString() == "00002"))
                {
                    queryParams["dealbtypeid"] = "00000";
                }

            }
            // These fixed settings are applied for every call, whatever the grid's query held for
            // these keys.
            queryParams["ntype"] = 1;
            queryParams["qc"] = 0;
            queryParams["searchmode"] = 0;
            queryParams["ismode"] = 0;
            queryParams["showalluser"] = 0;
            queryParams["state"] = 29;//如果是29，是查询客退和客调
            queryParams["ptypeinfo"] = 0;
            queryParams["showDate"] = "0";
            // Opens SerialDealAction as an MDI page with the built parameters, with this form
            // passed as the owner.
            new ActionFormEvent().doExecuteMDI(CarpaClient.Plug.ObjectFactory.Create<PageAction>(typeof(CarpaClient.Serial.SerialDealAction)), queryParams, this.Form);
        }
        #endregion
        #region 构造函数

        public WxSxLineBaseAction(WxSxLineBaseForm form)
            : base(form)
        {
        }

        public WxSxLineBaseAction()
        {
        }

        protected override WxSxLineBaseForm CreateForm()
        {
            return GamlReader.LoadForm<WxSxLineBaseForm>("Repair/WxSxLineBase.gaml");
        }

        #endregion 构造函数
    }
}
