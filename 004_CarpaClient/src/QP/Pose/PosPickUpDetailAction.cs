using System;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows.Gaml;
using CarpaClient.Plug;
using SelneFen.QP.Pose;
using ZalmeZa.QP.Pose.Proxy;

namespace CarpaClient.QP.Pose
{
    /// <summary>
    /// 门店储值卡存取款明细 (opened by PosPickUpDetailInputAction with the query in its page params)
    /// </summary>
    public class PosPickUpDetailAction : ReportBasePager<PosPickUpDetailForm, PosPickUpDetailServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            this.Form.startdate.Text = this.PageParams["startdate"].ToString();
            this.Form.enddate.Text = this.PageParams["enddate"].ToString();
            this.Form.stype.Text = this.PageParams["sfullname"].ToString() == "" ? "所辖分支机构" : this.PageParams["sfullname"].ToString();
            this.Form.stype.IsVisible = SysData.IfSType;
        }

        public override bool ExportLimit()
        {
            return Limit.LIMIT_STOREDEPOSITDETAILS_EXPORT;
        }

        public override bool PrintLimit()
        {
            return Limit.LIMIT_STOREDEPOSITDETAILS_PRINT;
        }

        /// <summary>
        /// Asks the query again (notre = 1 keeps the input dialog from opening another detail
        /// page) and requeries the grid with its values.
        /// </summary>
        internal void doGridPagerRefresh(object sender, EventArgs e)
        {
            var action = ObjectFactory.Create<PosPickUpDetailInputAction>(typeof(PosPickUpDetailInputAction));
            action.PageParams = new HashObject { { "notre", 1 } };
            action.ExecuteModal();
            action.Form.Ok += (sender1, e1) =>
            {
                IHashObject inpars = new HashObject();
                this.PageParams["ktypeid"] = inpars["ktypeid"] = action.Form.ktypeFullName.Value;
                this.PageParams["kfullname"] = inpars["kfullname"] = string.IsNullOrEmpty(action.Form.ktypeFullName.Text) ? "全部仓库" : action.Form.ktypeFullName.Text;
                this.PageParams["stypeid"] = inpars["stypeid"] = SysData.IfSType ? action.Form.stypeFullName.Value : "00001";
                this.PageParams["sfullname"] = inpars["sfullname"] = string.IsNullOrEmpty(action.Form.stypeFullName.Text) ? "全部分支机构" : action.Form.stypeFullName.Text;
                this.PageParams["startdate"] = inpars["startdate"] = action.Form.startdate.Value;
                this.PageParams["enddate"] = inpars["enddate"] = action.Form.enddate.Value;
                this.PageParams["starttime"] = inpars["starttime"] = action.Form.TimeEnable.IsChecked ? action.Form.StartTime.Value : "";
                this.PageParams["endtime"] = inpars["endtime"] = action.Form.TimeEnable.IsChecked ? action.Form.EndTime.Value : "";
                this.PageParams["posid"] = inpars["posid"] = action.Form.posFullName.Value;
                this.PageParams["etypeid"] = inpars["etypeid"] = action.Form.EFullName.Value;
                this.PageParams["ptypeid"] = inpars["ptypeid"] = action.Form.ptypeFullName.Value;
                this.PageParams["btypeid"] = inpars["btypeid"] = action.Form.btypeFullName.Value;
                this.PageParams["billcode"] = inpars["billcode"] = string.IsNullOrEmpty(action.Form.posBillCode.Text) ? "" : action.Form.posBillCode.Text;
                inpars["OperatorID"] = UserInfo.UserID;
                this.Form.grid.Pager.Refresh(inpars);
                this.Form.startdate.Text = this.PageParams["startdate"].ToString() + " " + this.PageParams["starttime"].ToString();
                this.Form.enddate.Text = this.PageParams["enddate"].ToString() + " " + this.PageParams["endtime"].ToString();
                this.Form.stype.Text = inpars["sfullname"].ToString();
            };
        }

        /// <summary>
        /// The detail rows carry no check marks, so a newly bound page needs nothing redrawn (as
        /// on the statistics page, PosDepositPickUpBaseAction).
        /// </summary>
        internal void doBindHistoryData(object sender, EventArgs e)
        {
        }

        public PosPickUpDetailAction(PosPickUpDetailForm form)
            : base(form)
        {
        }

        public PosPickUpDetailAction()
        {
        }

        protected override PosPickUpDetailForm CreateForm()
        {
            return GamlReader.LoadForm<PosPickUpDetailForm>("QP/Pose/PosPickUpDetail.gaml");
        }
    }
}
