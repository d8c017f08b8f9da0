using CarpaClient.Utils;

using Carpa.Silverlight.Framework;
using Galbenia.Windows.Controls;

namespace CarpaClient.Base
{
	public partial class SearchMoreOperatorForm : Form
	{
	}
}
