/*
 * Provides the navigation-rights action's constructors and its CreateForm. CreateForm builds the
 * form from Service/UserNavSet.gaml when the action is created without one.
 */
using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaClient.Common;
using Galbenia.Windows.Gaml;

namespace CarpaClient.Service
{
    partial class UserNavSetAction
    {
        public UserNavSetAction(UserNavSetForm form)
            : base(form)
        {
        }

        public UserNavSetAction()
        {
        }

        protected override UserNavSetForm CreateForm()
        {
            return GamlReader.LoadForm<UserNavSetForm>("Service/UserNavSet.gaml");
        }
    }
}
