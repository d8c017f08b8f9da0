/*
 * Page action that loads its form from a gaml file. On Initialize it shows the supplier-name
 * column only when SysData.IfSType is set, binds the grid to the service's paged data source and
 * sizes the grid to the host width.
 */
using Galbenia.Windows.Controls;
using CarpaServer.PersonalHomePage.Proxy;

namespace CarpaClient.PersonalHomePage
{
    public class ContactInformationWarmAction : PageAction<ContactInformationWarmForm, ContactInformationWarmServiceProxy>
    {
        public ContactInformationWarmAction(ContactInformationWarmForm form)
            : base(form)
        {
        }

        public ContactInformationWarmAction()
        {
        }

        protected override ContactInformationWarmForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<ContactInformationWarmForm>("PersonalHomePage/ContactInformationWarm.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
            base.Form.IntercourseSettinggrid.FindColumn("sfullname").IsVisible = SysData.IfSType;
            base.Form.IntercourseSettinggrid.PagerDataSource = base.Service.GetIntercourseSettingDataSource();

            System.Windows.Size applicationHostSize = Galbenia.Windows.Common.UIUtils.ApplicationHostSize;
            // The fixed 260 leaves room beside the grid; for example, a 1280-wide host gives a
            // 1020-wide grid.
            base.Form.IntercourseSettinggrid.Width = applicationHostSize.Width - 260;
        }
    }
}
