/*
 * Binds the two labels of a certificate form, CerNumber and SafeNumber, to internal fields and
 * casts the form's Action to DogCertificateAction. No event handler is attached, so the only
 * effects of InitializeAction are the two lookups and the cast.
 */
namespace CarpaClient.Other
{
	using System.Windows.Controls;
	using System.Windows;
	using System.Windows.Ink;
	using System.Windows.Media.Animation;
	using System;
	using Galbenia.Windows.Controls;
	using Label = Galbenia.Windows.Controls.Label;

    public class DogCertificateForm : Form
    {
        internal Galbenia.Windows.Controls.Label CerNumber;
        internal Galbenia.Windows.Controls.Label SafeNumber;

        protected override void InitializeAction()
        {
            this.CerNumber = this.GetControl<Label>("CerNumber");
            this.SafeNumber = this.GetControl<Label>("SafeNumber");

            var action = (DogCertificateAction)this.Action;
        }
    }
}
