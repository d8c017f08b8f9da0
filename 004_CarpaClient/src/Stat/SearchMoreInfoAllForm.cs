/*
 * Binds a multi-select grid form to SearchMoreInfoAllAction. Loading calls doFormLoading, and the
 * grid calls bindHistoryData before each bind and DoLayerChanging while its layer changes. Ticking
 * the grid's multi-select column calls doCheckBox, btnLine calls doSelAll and btnMx calls
 * doConfirm. The hidden fields userid, sysInputCount and typeid carry values without displaying
 * them.
 */
using Carpa.Silverlight.Framework;
using CarpaClient.Stat;
using Galbenia.Windows.Controls;

namespace CarpaClient.Stat
{
	public class SearchMoreInfoAllForm : Galbenia.Windows.Controls.Form
	{
		internal Galbenia.Windows.Controls.HiddenField userid;
		internal Galbenia.Windows.Controls.HiddenField sysInputCount;
		internal Galbenia.Windows.Controls.HiddenField typeid;
		internal Galbenia.Windows.Controls.XWGrid grid;
		internal Galbenia.Windows.Controls.XWNextLayerButton btnNext;
		internal Galbenia.Windows.Controls.Button btnLine;
		internal Galbenia.Windows.Controls.Button btnMx;

		[System.Diagnostics.DebuggerNonUserCode()]
		protected override void InitializeAction()
		{
			this.userid = this.GetControl<Galbenia.Windows.Controls.HiddenField>("userid");
			this.sysInputCount = this.GetControl<Galbenia.Windows.Controls.HiddenField>("sysInputCount");
			this.typeid = this.GetControl<Galbenia.Windows.Controls.HiddenField>("typeid");
			this.grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
			// Looked up under the exact name __卍grid卍multiSelectColumn1 and kept only as a local
			// for its Change subscription.
			Galbenia.Windows.Controls.MultiSelectColumn __卍grid卍multiSelectColumn1 = this.GetControl<Galbenia.Windows.Controls.MultiSelectColumn>("__卍grid卍multiSelectColumn1");
			// btnNext is fetched into a field but gets no handler here.
			this.btnNext = this.GetControl<Galbenia.Windows.Controls.XWNextLayerButton>("btnNext");
			this.btnLine = this.GetControl<Galbenia.Windows.Controls.Button>("btnLine");
			this.btnMx = this.GetControl<Galbenia.Windows.Controls.Button>("btnMx");

			SearchMoreInfoAllAction action = ((SearchMoreInfoAllAction)(this.Action));
			this.Loading += new System.EventHandler(action.doFormLoading);
			this.grid.BeforeDataBind += new System.EventHandler(action.bindHistoryData);
			this.grid.LayerChanging += new System.EventHandler<Galbenia.Windows.Controls.XWGridLayerChangingEventArgs>(action.DoLayerChanging);
			__卍grid卍multiSelectColumn1.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doCheckBox);
			this.btnLine.Click += new System.EventHandler(action.doSelAll);
			this.btnMx.Click += new System.EventHandler(action.doConfirm);
		}
	}
}
