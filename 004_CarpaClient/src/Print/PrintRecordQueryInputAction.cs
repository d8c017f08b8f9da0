/*
 * Page action for the print record query input page, tied to its form type and service proxy type.
 * It builds the form from a GAML markup file and keeps the base initialization unchanged.
 */
using System.Windows;
using System.Windows.Browser;
using System.Windows.Controls;
using CarpaServer.Print.Proxy;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Carpa.Collections;

namespace CarpaClient.Print
{
    public partial class PrintRecordQueryInputAction : PageAction<
        PrintRecordQueryInputForm, PrintRecordQueryInputServiceProxy>
    {
        #region 构造函数
        public PrintRecordQueryInputAction(
            PrintRecordQueryInputForm form)
            : base(form)
        {
        }

        public PrintRecordQueryInputAction()
            : base()
        {
        }
        #endregion

        #region 产生页面相关
        /// <summary>
        /// 产生表的对象 
        /// </summary>
        /// <returns></returns>
        protected override PrintRecordQueryInputForm CreateForm()
        {
            // The form is loaded by relative path from the GAML resource, so renaming or moving
            // that file breaks page creation.
            return GamlReader.LoadForm<PrintRecordQueryInputForm>("Print/PrintRecordQueryInput.gaml");
        }
        #endregion

        #region 业务处理相关
        public override void Initialize()
        {
            base.Initialize();
        }
        #endregion
    }
}
