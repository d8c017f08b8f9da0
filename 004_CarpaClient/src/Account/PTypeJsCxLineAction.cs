/*
 * Paged report page with two variants chosen by the ntype page param. "0" selects the
 * LIMIT_PTYP_SKJSFX export and print permissions and grid config 1. Any other value selects the
 * LIMIT_PTYP_FKJSFX permissions and config 2. Handlers open a detail page from the selected row,
 * show row tips, and filter the PUserCode and PFullName columns.
 */
using System;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Account.Proxy;
using CarpaClient.Plug;
namespace CarpaClient.Account
{
    public class PTypeJsCxLineAction : ReportBasePager<PTypeJsCxLineForm, PTypeJsCxLineServiceProxy>
    {
        #region 构造方法
        public PTypeJsCxLineAction(PTypeJsCxLineForm form)
            : base(form)
        { 
        }
        public PTypeJsCxLineAction()
        {
        }
        #endregion

        #region 初始化操作
        public override void Initialize()
        {
            base.Initialize();
        }
        #endregion

        #region 导出权限控制
        public override bool ExportLimit()
        {
            // ntype must be present in PageParams; it is compared as a string, so only "0" picks
            // the first permission set.
            if (PageParams["ntype"].ToString() == "0")
                return Limit.LIMIT_PTYP_SKJSFX_EXPORT;
            else
                return Limit.LIMIT_PTYP_FKJSFX_EXPORT;
        }
        #endregion

        #region 获取打印权限
        public override bool PrintLimit()
        {
            if (PageParams["ntype"].ToString() == "0")
                return Limit.LIMIT_PTYP_SKJSFX_PRINT;
            else
                return Limit.LIMIT_PTYP_FKJSFX_PRINT;
        }
        #endregion

        #region 查看明细账单击事件
        public void doShowDetail(object sender, System.EventArgs e)
        {
            // Opens a PTypeJsCxDetailAction for the selected grid row, using the ptypeid and
            // typeid field pair.
            new DetailTwoTraveler("ptypeid", "typeid").ShowDetail(Form.grid, ObjectFactory.Create<PageAction>(typeof(PTypeJsCxDetailAction)));
        }
        #endregion

        #region 鼠标划过列表触发
        /// <summary>
        /// 提示
        /// </summary>
        public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            new SetTipLineTraveler().Set(sender, e);
        }
        #endregion

        #region 单位不含有录入码
        public void doFilter(object sender, System.EventArgs e)
        {
            new FilterTraveler("ptype").PtypeNoEntryCodeFilterReplace(Form.grid, "PUserCode", "PFullName");
        }
        #endregion
        #region 加载初始化Grd
        public void doFormLoading(object sender, System.EventArgs e)
        {
            // The grid config is picked on form loading using the same ntype test as the
            // permission checks, so the layout and permissions stay in step.
            Form.grid.ConfigID = PageParams["ntype"].ToString() == "0" ? 1 : 2;
        }
        #endregion

        #region 创建UI实体
        protected override PTypeJsCxLineForm CreateForm()
        {
            return GamlReader.LoadForm<PTypeJsCxLineForm>("Account/PTypeJsCxLine.gaml");
        }
        #endregion

    }
}
