/*
 * Drives a paged report form for a detail summary. On initialization it puts the page parameter
 * bfullname into the form's btype text. Export and print are always allowed, and the form is built
 * from the Common/LanvatoARDetailSummary.gaml layout.
 */
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Plug;
using Galbenia.Windows.Common;
using CarpaServer.Common;

namespace CarpaClient.Common
{
    public class LanvatoARDetailSummaryAction : ReportBasePager<LanvatoARDetailSummaryForm, CarpaServer.Common.Proxy.LanvatoARDetailSummaryServiceProxy>
    {
        /// <summary>
        /// 执行器初始化
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            // Runs after base.Initialize() so the base setup is done before the btype text is
            // written; the text is the name the caller passed in PageParams.
            Form.btype.Text =PageParams.GetValue<string>("bfullname");
        }
               
        /// <summary>
        /// 是否有导出报表权限
        /// </summary>
        /// <returns></returns>
        public override bool ExportLimit()
        {
            // Returns true with no permission lookup, so every user may export; PrintLimit below
            // does the same for printing.
            return true;
        }
        /// <summary>
        /// 是否有打印报表权限
        /// </summary>
        /// <returns></returns>
        public override bool PrintLimit()
        {
            return true;
        }

        #region 构造、初始化
        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="form"></param>
        public LanvatoARDetailSummaryAction(LanvatoARDetailSummaryForm form)
            : base(form)
        { }

        /// <summary>
        /// 构造
        /// </summary>
        public LanvatoARDetailSummaryAction()
        { }




        /// <summary>
        /// 创建窗体对象
        /// </summary>
        /// <returns></returns>
        protected override LanvatoARDetailSummaryForm CreateForm()
        {
            // Overrides the base factory for the form; the layout path is given to
            // GamlReader.LoadForm as a relative resource path.
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<LanvatoARDetailSummaryForm>("Common/LanvatoARDetailSummary.gaml");
        }


        #endregion
    }
}
