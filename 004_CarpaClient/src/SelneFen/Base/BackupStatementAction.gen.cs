/*
 * Binds BackupStatementAction to its form and service proxy types through PageAction, and tells
 * the base class how to build the form from a layout file.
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

    partial class BackupStatementAction : Galbenia.Windows.Controls.PageAction<BackupStatementForm, BackupStatementServiceProxy>
    {
        /// <summary>
        /// Wraps a form instance passed in by the caller instead of loading one.
        /// </summary>
        public BackupStatementAction(BackupStatementForm form)
            : base(form)
        {
        }

        /// <summary>
        /// No form is passed here; CreateForm is the override that supplies one from the layout.
        /// </summary>
        public BackupStatementAction()
        {
        }

        protected override BackupStatementForm CreateForm()
        {
            // Loads the form from the Base/BackupStatement.gaml layout path.
            return GamlReader.LoadForm<BackupStatementForm>("Base/BackupStatement.gaml");
        }
    }

}
#pragma warning restore 1591
#pragma warning restore 0169
