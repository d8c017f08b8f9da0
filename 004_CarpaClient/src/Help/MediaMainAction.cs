/*
 * Opens the help media page: the parameterless constructor lets ObjectFactory create the action,
 * CreateForm loads its form from a GAML layout file, and Initialize adds nothing beyond the base
 * class.
 */
using CarpaClient.CreateMenu;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Plug;
using CarpaClient.Vch;
using CarpaClient.Utils;
using Carpa.Collections;
using Galbenia.Windows.Framework;
using Galbenia.Windows.Common;
using CarpaServer.OtherInOutBill.Proxy;
using CarpaServer.Help.Proxy;

namespace CarpaClient.Help
{
    public class MediaMainAction : PageAction<MediaMainForm, MediaMainServiceProxy>
    {
        public MediaMainAction(MediaMainForm form)
            : base(form)
        {
        }

        public MediaMainAction()
        {
        }

        protected override MediaMainForm CreateForm()
        {
            // The path is relative to the GAML resource root, and the form type given here must
            // match the layout's root.
            return GamlReader.LoadForm<MediaMainForm>("Help/MediaMain.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
        }
    }  
}
