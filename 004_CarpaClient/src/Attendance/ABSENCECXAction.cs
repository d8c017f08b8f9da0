/*
 * Report page for absence details. Initialize fills the header's period and branch labels from the
 * PageParams it was opened with, and hides the branch selector and column when SysData.IfSType is
 * off. doGridPagerRefresh lets the user pick new conditions in ABSENCECXInputAction, then copies
 * them onto the header and reloads the grid through GridPagerRefresh.
 */
using System;
using System.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Attendance.Proxy;
using CarpaServer.Common.Proxy;
using CarpaClient.Plug;

namespace CarpaClient.Attendance {
    public class ABSENCECXAction : CarpaClient.ReportBasePager<ABSENCECXForm, ABSENCECXServiceProxy> { 
        public override void Initialize() {
            base.Initialize();
            Form.startdate.Text = PageParams["startdate"].ToString();
            Form.enddate.Text = PageParams["enddate"].ToString();
            // An empty sfullname shows the fixed text "所辖分支机构" in place of a branch name.
            Form.stype.Text = PageParams["sfullname"].ToString() == "" ? "所辖分支机构" : PageParams["sfullname"].ToString() ;
            Form.stype.IsVisible = SysData.IfSType;
            // The branch column follows the same flag as the branch selector.
            Form.grid.FindColumn("stypeid").IsVisible = SysData.IfSType;
            Form.grid.Columns["stypeid"].IsVisible = SysData.IfSType;
        }

        #region 报表导出权限
        public override bool ExportLimit() {
            return Limit.LIMT_TIMEWORK_LEVEALDATA_EXPORT;
        }
        #endregion

        #region 报表打印权限
        public override bool PrintLimit() {
            return Limit.LIMT_TIMEWORK_LEVEALDATA_PRINT;
        }
        #endregion

        #region 考勤明细 -- 条件
        public void doGridPagerRefresh(object sender, EventArgs e) {
            IHashObject hobState = new HashObject();
            // notre 1 is the flag that condition pages such as AssetBusinessTypeConditionAction
            // read to close with Ok and hand back their data, rather than open a list page.
            hobState["notre"]=1;
            PageAction action = ObjectFactory.Create<PageAction>(typeof(ABSENCECXInputAction));
            action.PageParams = hobState;
            action.ExecuteModal();
            action.Form.Ok += (sender1, e1) => { 
                IHashObject hob = action.Form.SaveData();
                Form.startdate.Text = hob["startdate"].ToString();
                Form.enddate.Text = hob["enddate"].ToString();
                // GetValue reads a missing sfullname as null, so it shows the same fallback text
                // as an empty one.
                if (string.IsNullOrEmpty(hob.GetValue<string>("sfullname"))){
                    Form.stype.Text = "所辖分支机构";
                }else{
                    Form.stype.Text = hob["sfullname"].ToString();
                }
                // The grid is reloaded with the whole condition record the input form saved.
                GridPagerRefresh.doGridPagerRefresh(hob, null, null, Form.grid);
            };
        }
        #endregion

        public ABSENCECXAction(ABSENCECXForm form) : base(form) {
        }

        public ABSENCECXAction() {
        }

        protected override ABSENCECXForm CreateForm() {
            return GamlReader.LoadForm<ABSENCECXForm>("Attendance/ABSENCECX.gaml");
        }
    }
}
