/*
 * Page action that binds the custom-item list form to its service proxy. Beyond calling the base
 * initialization it adds no behavior: the save handler is empty, and the form is built by loading
 * the GAML layout at Base/PlusCustomItemList.gaml.
 */
using System.Windows;
using CarpaClient.Plug;
using CarpaServer.Base.Proxy;
using Galbenia.Windows.Common.Internal;
using Carpa.Collections;
using System.Windows.Browser;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Common;

namespace CarpaClient.Base
{
    public class PlusCustomItemListAction : PageAction<PlusCustomItemListForm,PlusCustomItemListServiceProxy>
    {
        
        public override void Initialize()
        {
            base.Initialize();
        }
        public void onSaveClick()
        {
        }


        public PlusCustomItemListAction(PlusCustomItemListForm form)
            : base(form)
        {
        }

        public PlusCustomItemListAction()
        {
        }

        protected override PlusCustomItemListForm CreateForm()
        {
            return GamlReader.LoadForm<PlusCustomItemListForm>("Base/PlusCustomItemList.gaml");
        }
    }
}
