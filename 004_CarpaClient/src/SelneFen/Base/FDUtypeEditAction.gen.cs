/*
 * Declares FDUtypeEditAction as a PageAction over FDUtypeEditForm and its service proxy, holds the
 * record-copy fields, and loads the form from its layout file.
 */
using CarpaClient.Base;
#pragma warning disable 0169
#pragma warning disable 1591
namespace SelneFen.Base
{
    using Galbenia;
    using Carpa.Collections;
    using System.Windows;
    using Galbenia.Windows;
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Gaml;
    using System.Windows.Browser;

    using SelneFen;
using SelneFen.Common;

using SelneFen.Base;
using Galbenia.Windows.Common;

using CarpaServer.Common;
using CarpaServer.Base.Proxy;

    partial class FDUtypeEditAction : Galbenia.Windows.Controls.PageAction<FDUtypeEditForm, FDUtypeEditServiceProxy>
    {

        /// <summary>
        /// Deep clone of ServerContext["fdutypeinfo"], taken in Initialize for modes other than
        /// New. SetFormData reloads the form from it after a create.
        /// </summary>
        private Carpa.Collections.IHashObject fdutypeCopyInfo; 

        /// <summary>
        /// Handed to SetBsfData together with the form when the form is reloaded after a create.
        /// </summary>
        private Carpa.Collections.IHashObject fdutypeCustomInfo;

        public FDUtypeEditAction(FDUtypeEditForm form)
            : base(form)
        {
        }

        public FDUtypeEditAction()
        {
        }

        protected override FDUtypeEditForm CreateForm()
        {
            return GamlReader.LoadForm<FDUtypeEditForm>("Base/FDUtypeEdit.gaml");
        }
        
    }

}
#pragma warning restore 1591
#pragma warning restore 0169
