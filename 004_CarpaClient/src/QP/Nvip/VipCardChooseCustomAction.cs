/*
 * Hosts the VIP card custom-choice page, whose layout comes from its gaml file and whose
 * Initialize adds nothing beyond the base setup.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows.Gaml;
using Carpa.Net;
using CarpaServer.QP.Nvip.Proxy;

namespace CarpaClient.QP.Nvip
{
    public class VipCardChooseCustomAction : PageAction<VipCardChooseCustomForm, VipCardChooseCustomServiceProxy>
    {
       
        public override void Initialize()
        {
            base.Initialize();
           
           
            
        }       
        public VipCardChooseCustomAction(VipCardChooseCustomForm form) : base(form)
        {
        }

        /// <summary>
        /// The parameterless constructor leaves form creation to CreateForm.
        /// </summary>
        public VipCardChooseCustomAction()
        { }

        protected override VipCardChooseCustomForm CreateForm()
        {
            // The layout path is relative to the client's gaml resources.
            return GamlReader.LoadForm<VipCardChooseCustomForm>("QP/Nvip/VipCardChooseCustom.gaml");
        }
    }
}
