/*
 * Shows a page whose label displays the accountsubject value that the opener passes in as a page
 * parameter. Initialize copies that value once, after the base setup.
 */
using Carpa;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using CarpaServer.vch.Proxy;


namespace CarpaClient.vch
{
    /// <summary>
    /// ShowAccountSubjectAction用于处理ShowAccountSubjectForm窗体的功能。
    /// </summary>
    public class ShowAccountSubjectAction : PageAction<ShowAccountSubjectForm, ShowAccountSubjectServiceProxy>
    {
        #region overrides
        public override void Initialize()
        {
            base.Initialize();
            Form.labAccountSubject.Text = PageParams.GetValue<string>("accountsubject");
        }
        #endregion
        public ShowAccountSubjectAction(ShowAccountSubjectForm form)
            : base(form)
        {
        }
        public ShowAccountSubjectAction()
        {
        }
        protected override ShowAccountSubjectForm CreateForm()
        {
            // The page layout is loaded from the vch/ShowAccountSubject.gaml file.
            return GamlReader.LoadForm<ShowAccountSubjectForm>("vch/ShowAccountSubject.gaml");
        }
    }
}
