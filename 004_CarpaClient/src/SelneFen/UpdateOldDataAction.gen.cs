/*
 * Binds UpdateOldDataAction to its form and to CarpaServer.Proxy.UpdateOldDataServiceProxy, and
 * loads the form from its layout file.
 */
using CarpaClient;
#pragma warning disable 0169
#pragma warning disable 1591
namespace SelneFen
{
    using Carpa.Collections;
    using Galbenia.Windows.Gaml;
    using SelneFen;
    using SelneFen;
    using Galbenia.Windows.Controls;
    using Galbenia.Windows;
    using CarpaClientScheme.Input;
    using SelneFen.Common;
    using CarpaServer.Common.Proxy;
    using SelneFen.Common;
    using CarpaServer.Proxy;

    /// <summary>
    /// 帐套升级Action
    /// </summary>
    public partial class UpdateOldDataAction : Galbenia.Windows.Controls.PageAction<UpdateOldDataForm, CarpaServer.Proxy.UpdateOldDataServiceProxy>
    {
        public UpdateOldDataAction(UpdateOldDataForm form)
            : base(form)
        {
        }

        public UpdateOldDataAction()
        {
        }

        protected override UpdateOldDataForm CreateForm()
        {
            // The layout path has no folder prefix, unlike the Base and Vch pages in this program.
            return GamlReader.LoadForm<UpdateOldDataForm>("UpdateOldData.gaml");
        }
    }

}
#pragma warning restore 1591
#pragma warning restore 0169
