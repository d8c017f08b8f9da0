/*
 * Binds a form's single name editor and sends its button's click to
 * DocManagementFolderAddAction.doAdd. The editor is kept in an internal field so code in the same
 * assembly can reach it.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
namespace CarpaClient.DocManagement
{
	public class DocManagementFolderAddForm : Galbenia.Windows.Controls.Form
	{
        internal Galbenia.Windows.Controls.TextEdit name;

		protected override void InitializeAction()
        {
           this.name = this.GetControl<Galbenia.Windows.Controls.TextEdit>("name");
           Galbenia.Windows.Controls.Button button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
           // Throws if Action is not a DocManagementFolderAddAction.
           DocManagementFolderAddAction action = (DocManagementFolderAddAction)Action;

           button1.Click += new EventHandler(action.doAdd);
        }
	}
}
