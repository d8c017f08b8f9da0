/*
 * Drives the boss summary report page: it loads its form from a GAML file, fills header labels
 * from the page parameters, and exposes export and print permission checks. A configuration dialog
 * can trigger a reload of the paged tree grid. Initialize needs the page parameters chvstartdate,
 * chvenddate and sfullname to be present when it runs.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using CarpaClient.Plug;
using CarpaServer.QP.Stat.Proxy;
using Galbenia.Windows.Gaml;

namespace CarpaClient.QP.Stat
{
    /*
     * 类名: StatBossListAction
     * 描述: 老板报表
     */
    public class StatBossListAction : ReportBasePager<StatBossListForm, StatBossListServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();

            this.Form.grid.IsShowTreeExpand = true;
            // The hint reads start date, then 至, then end date, each taken as a string from the
            // page parameters.
            this.Form.hint.Text = this.PageParams["chvstartdate"].ToString() + "至" + this.PageParams["chvenddate"].ToString();
            // An empty sfullname falls back to the fixed label 所辖分支机构, and any other value is
            // shown as it is.
            this.Form.stype.Text = this.PageParams["sfullname"].ToString() == "" ? "所辖分支机构" : this.PageParams["sfullname"].ToString();
            this.Form.stype.IsVisible = SysData.IfSType;
        }

        #region 权限控制
        public override bool ExportLimit()
        {
            return Limit.LIMIT_QP_BOSSLIST_EXPORT;
        }
        public override bool PrintLimit()
        {
            return Limit.LIMIT_QP_BOSSLIST_PRINT;
        }
        #endregion

        internal void DoConfig(object sender, EventArgs e)
        {
            PageAction action = ObjFty.New<BossListConfigAction>();

            action.ExecuteModal();

            // On Ok the pager reloads, passing the grid's current tree-expand setting and
            // isCollapse set to true.
            action.Form.Ok += (sender1, e1) =>
                                  {
                                      IHashObject para = new HashObject();
                                      para["isShowExpandTree"] = this.Form.grid.IsShowTreeExpand;
                                      para["isCollapse"] = true;
                                      this.Form.grid.Pager.Refresh(para);
                                  };
        }

        #region 构造
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="form">窗口</param>
        public StatBossListAction(StatBossListForm form)
            : base(form)
        {
        }
        /// <summary>
        /// 构造函数
        /// </summary>
        public StatBossListAction()
            : base()
        {
        }
        #endregion

        protected override StatBossListForm CreateForm()
        {
            return GamlReader.LoadForm<StatBossListForm>("QP/Stat/StatBossList.gaml");
        }
    }
}
