/*
 * Ties DogCertificateForm to DogCertificateServiceProxy through the generic PageAction base. Its
 * only added behavior is CreateForm, which returns the form loaded from the
 * Other/DogCertificate.gaml layout.
 */
using CarpaClient.Tc;
using Galbenia.Windows.Controls;
using CarpaServer.Other.Proxy;
using System.Windows.Controls;
using System.Windows;
using Galbenia.Windows.Gaml;
using GraspControls;
using Galbenia.Windows.Common;
using Carpa.Collections;

namespace CarpaClient.Other
{
    public class DogCertificateAction : PageAction<DogCertificateForm, DogCertificateServiceProxy>
    {
        public override void Initialize()
        {
            // Only calls the base, so all initialization comes from PageAction.
            base.Initialize();
        }
        public DogCertificateAction(DogCertificateForm form) : base(form) { }
        public DogCertificateAction() : base() { }

        protected override DogCertificateForm CreateForm()
        {
            return GamlReader.LoadForm<DogCertificateForm>("Other/DogCertificate.gaml");
        }
    }
}
