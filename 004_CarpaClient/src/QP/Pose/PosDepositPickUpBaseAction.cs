/*
 * Drives a paged report of store-value card deposits and withdrawals. Initialize fills the header
 * labels from the caller's PageParams. It also shows or hides the branch label and the three
 * branch grid columns, all on the single SysData.IfSType flag. doGridPagerRefresh opens a filter
 * dialog and wires its Ok handler. That handler writes every chosen filter into both PageParams
 * and a fresh query set, refreshes the grid pager with the query set and rewrites the header
 * labels. Export and print are gated by two permission flags, and doShowBill opens a separate
 * detail input dialog.
 */
using System;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using Carpa.Net;
using CarpaClient.Plug;
using CarpaClient.Utils;
using SelneFen.QP.Pose;
namespace CarpaClient.QP.Pose
{
    /// <summary>
    /// 门店储值卡存取款统计(主窗体)
    /// </summary>

    #region 零售储值卡存取款统计表
    public class PosDepositPickUpBaseAction : ReportBasePager<PosDepositPickUpBaseForm, CarpaServer.QP.Pose.Proxy.PosDepositPickUpBaseServiceProxy>
    {
        #region override method
        public override void Initialize()
        {
            base.Initialize();
            // Assumes the caller supplied startdate, enddate and sfullname in PageParams, because
            // each value is converted with ToString.
            this.Form.startdate.Text = this.PageParams["startdate"].ToString();
            this.Form.enddate.Text = this.PageParams["enddate"].ToString();
            // An empty branch name shows the all-branches label instead of a blank.
            this.Form.stype.Text = this.PageParams["sfullname"].ToString() == "" ? "所辖分支机构" : this.PageParams["sfullname"].ToString();
            // Uses one flag for the label and the three branch columns, so they are always shown
            // or hidden together.
            this.Form.stype.IsVisible = SysData.IfSType;
            this.Form.grid.FindColumn("stypeid").IsVisible = SysData.IfSType;
            this.Form.grid.FindColumn("susercode").IsVisible = SysData.IfSType;
            this.Form.grid.FindColumn("sfullname").IsVisible = SysData.IfSType;
        }

        public override bool ExportLimit()
        {
            return Limit.LIMIT_STOREDEPOSITSTATISTICS_EXPORT;
        }

        public override bool PrintLimit()
        {
            return Limit.LIMIT_STOREDEPOSITSTATISTICS_PRINT;
        }

        #endregion
        #region ResponseEvent

        internal void doGridPagerRefresh(object sender, EventArgs e)
        {
            // The dialog receives only this flag, not the current filters, so it does not start
            // from the previous choices.
            IHashObject pars = new HashObject { { "notre", 1 } };
            var action = ObjectFactory.Create<PosDepositPickUpBaseInputAction>(typeof(PosDepositPickUpBaseInputAction));
            action.PageParams = pars;
            action.ExecuteModal();
            action.Form.Ok += (sender1, e1) =>
            {
                IHashObject inpars = new HashObject();
                // Each filter is stored twice. The PageParams copy feeds the header labels below,
                // and the inpars copy is the query actually sent to the pager.
                this.PageParams["ktypeid"] = inpars["ktypeid"] = action.Form.ktypeFullName.Value;
                // An empty warehouse text becomes the all-warehouses label. The same is done for
                // the branch name on the next lines.
                this.PageParams["kfullname"] = inpars["kfullname"] = string.IsNullOrEmpty(action.Form.ktypeFullName.Text) ? "全部仓库" : action.Form.ktypeFullName.Text;
                this.PageParams["stypeid"] = inpars["stypeid"] = action.Form.stypeFullName.Value;
                this.PageParams["sfullname"] = inpars["sfullname"] = string.IsNullOrEmpty(action.Form.stypeFullName.Text) ? "全部分支机构" : action.Form.stypeFullName.Text;
                this.PageParams["startdate"] = inpars["startdate"] = action.Form.startdate.Value;
                this.PageParams["enddate"] = inpars["enddate"] = action.Form.enddate.Value;
                // Time bounds are sent only when TimeEnable is checked; otherwise both are empty
                // strings.
                this.PageParams["starttime"] = inpars["starttime"] = action.Form.TimeEnable.IsChecked ? action.Form.StartTime.Value : "";
                this.PageParams["endtime"] = inpars["endtime"] = action.Form.TimeEnable.IsChecked ? action.Form.EndTime.Value : "";
                this.PageParams["posid"] = inpars["posid"] = action.Form.posFullName.Value;
                this.PageParams["etypeid"] = inpars["etypeid"] = action.Form.EFullName.Value;
                this.PageParams["ptypeid"] = inpars["ptypeid"] = action.Form.ptypeFullName.Value;
                this.PageParams["btypeid"] = inpars["btypeid"] = action.Form.btypeFullName.Value;
                // The operator id goes into the query only and is not kept in PageParams.
                inpars["OperatorID"] = UserInfo.UserID;
                this.Form.grid.Pager.Refresh(inpars);
                // Joins the date and time with a space. When times are off, the label is the date
                // followed by a trailing space.
                this.Form.startdate.Text = this.PageParams["startdate"].ToString() + " " + this.PageParams["starttime"].ToString();
                this.Form.enddate.Text = this.PageParams["enddate"].ToString() + " " + this.PageParams["endtime"].ToString();
                this.Form.stype.Text = inpars["sfullname"].ToString();
                this.Form.StockName.Text = inpars["kfullname"].ToString();
            };

        }

        internal void doShowBill(object sender, EventArgs e)
        {
            // Opens the detail input dialog without any parameters; the selected grid row is not
            // passed to it.
            PosPickUpDetailInputAction PosPickUpDetailInputAction = ObjectFactory.Create<PosPickUpDetailInputAction>(typeof(PosPickUpDetailInputAction));
            PosPickUpDetailInputAction.ExecuteModal();
        }

        internal void doBindHistoryData(object sender, EventArgs e)
        {
        }

        internal void doCheckChange(object sender, ColumnChangeEventArgs e)
        {
        }

        #endregion
        #region constructor
        public PosDepositPickUpBaseAction(PosDepositPickUpBaseForm form)
            : base(form)
        {
        }

        public PosDepositPickUpBaseAction()
        {
        }
        #endregion
        #region factory method
        protected override PosDepositPickUpBaseForm CreateForm()
        {
            // Loads the report form's layout from its gaml file.
            return GamlReader.LoadForm<PosDepositPickUpBaseForm>("QP/Pose/PosDepositPickUpBase.gaml");
        }
        #endregion
    }
    #endregion
}
