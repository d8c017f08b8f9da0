/*
 * Declares a parameterless CloseFormHandler delegate and an action that adds only an empty
 * constructor to its base.
 */
using System.Windows.Controls;
using Carpa.Silverlight;
using Carpa.Silverlight.Framework;
using Galbenia.Windows.Controls;
using Carpa.Orm;
using Carpa.Orm.Metadata;
namespace CarpaClient.Common
{
	 public delegate void CloseFormHandler();
    public class QueyConditionsAction : CarpaClient.Common.QueyConditionsActionBase
    {
        public QueyConditionsAction()
        {
        }
    }
}
