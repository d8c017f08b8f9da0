using CarpaClient.Utils;

using Carpa.Silverlight.Framework;
using Carpa.Silverlight.Framework.Library.Constraint;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Controls.Extensions;

namespace CarpaClient.Base
{
	public partial class SearchMoreOperatorForm : Form
	{
	}
}
