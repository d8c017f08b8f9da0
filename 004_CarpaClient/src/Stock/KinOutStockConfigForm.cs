/*
 * Binds a long set of checkboxes, a few HPanels and an OK button of a stock in and out
 * configuration layout by name, then hooks three events to KinOutStockConfigAction. The fields
 * from inAll to SendPtypeBack are declared as one run, and those from outAll to ZGback as a second
 * run. Changing inAll or outAll calls doinchange or dooutchange, and btnOk calls doConfirm. No
 * other checkbox in either run, nor any of the four trailing show boxes, has a handler attached
 * here.
 */
namespace CarpaClient.Stock
{
	public class KinOutStockConfigForm : Galbenia.Windows.Controls.Form
	{
		/// <summary>
		/// Its Change event is routed to doinchange. The boxes declared after it, up to
		/// SendPtypeBack, are bound but not subscribed.
		/// </summary>
		internal Galbenia.Windows.Controls.CheckBox inAll;
		internal Galbenia.Windows.Controls.CheckBox cg;
		internal Galbenia.Windows.Controls.CheckBox xsth;
		internal Galbenia.Windows.Controls.CheckBox cxsth;
		internal Galbenia.Windows.Controls.CheckBox lsth;
		internal Galbenia.Windows.Controls.CheckBox by;
		internal Galbenia.Windows.Controls.CheckBox tjdbrk;
		internal Galbenia.Windows.Controls.CheckBox bjdbrk;
		internal Galbenia.Windows.Controls.CheckBox czrk;
		internal Galbenia.Windows.Controls.CheckBox hz;
		internal Galbenia.Windows.Controls.CheckBox wtdxth;
		internal Galbenia.Windows.Controls.CheckBox stdxsh;
		internal Galbenia.Windows.Controls.CheckBox cghhrk;
		internal Galbenia.Windows.Controls.CheckBox xshhrk;
		/// <summary>
		/// This is the first HPanel mixed into the checkbox list. Like the other panels further
		/// down, it is followed by the checkbox it is declared next to, here spwxck, and the action
		/// gets both.
		/// </summary>
		internal Galbenia.Windows.Controls.HPanel wxpdbck;
		internal Galbenia.Windows.Controls.CheckBox spwxck;
		internal Galbenia.Windows.Controls.CheckBox innerInStock;
		internal Galbenia.Windows.Controls.CheckBox OtherInStock;
		internal Galbenia.Windows.Controls.CheckBox ZGinstock;
		internal Galbenia.Windows.Controls.CheckBox SendPtypeBack;
		/// <summary>
		/// Its Change event is routed to dooutchange. The boxes declared after it, up to ZGback,
		/// are bound but not subscribed.
		/// </summary>
		internal Galbenia.Windows.Controls.CheckBox outAll;
		internal Galbenia.Windows.Controls.CheckBox xs;
		internal Galbenia.Windows.Controls.CheckBox ls;
		internal Galbenia.Windows.Controls.CheckBox cxs;
		internal Galbenia.Windows.Controls.CheckBox cgth;
		internal Galbenia.Windows.Controls.CheckBox bs;
		internal Galbenia.Windows.Controls.CheckBox tjdbck;
		internal Galbenia.Windows.Controls.CheckBox bjdbck;
		internal Galbenia.Windows.Controls.CheckBox czck;
		/// <summary>
		/// The panel showZs sits directly before its checkbox zs; the panels wxpdbrk, zjghck1,
		/// wxck, smwxck and innerOutStockPlanel below follow the same pattern.
		/// </summary>
		internal Galbenia.Windows.Controls.HPanel showZs;
		internal Galbenia.Windows.Controls.CheckBox zs;
		internal Galbenia.Windows.Controls.CheckBox wtdxfh;
		internal Galbenia.Windows.Controls.CheckBox stdxth;
		internal Galbenia.Windows.Controls.CheckBox cghhck;
		internal Galbenia.Windows.Controls.CheckBox xshhck;
		internal Galbenia.Windows.Controls.HPanel wxpdbrk;
		internal Galbenia.Windows.Controls.CheckBox spwxrk;
		/// <summary>
		/// The panel field ends in 1 so that the name zjghck stays free for the checkbox declared
		/// right after it.
		/// </summary>
		internal Galbenia.Windows.Controls.HPanel zjghck1;
		internal Galbenia.Windows.Controls.CheckBox zjghck;
		internal Galbenia.Windows.Controls.HPanel wxck;
		internal Galbenia.Windows.Controls.CheckBox wxd;
		internal Galbenia.Windows.Controls.HPanel smwxck;
		internal Galbenia.Windows.Controls.CheckBox smwxd;
		internal Galbenia.Windows.Controls.CheckBox integralOut;
		/// <summary>
		/// The panel and field names are used as they stand; the lookup string in InitializeAction
		/// must spell the panel name exactly the same way.
		/// </summary>
		internal Galbenia.Windows.Controls.HPanel innerOutStockPlanel;
		internal Galbenia.Windows.Controls.CheckBox innerOutStock;
		internal Galbenia.Windows.Controls.CheckBox OtherOutStock;
		internal Galbenia.Windows.Controls.CheckBox SendPtypeOutStock;
		internal Galbenia.Windows.Controls.CheckBox ZGback;
		/// <summary>
		/// These four boxes come after both runs. They are bound like the rest but receive no event
		/// here.
		/// </summary>
		internal Galbenia.Windows.Controls.CheckBox shownqty;
		internal Galbenia.Windows.Controls.CheckBox showinstock;
		internal Galbenia.Windows.Controls.CheckBox showoutstock;
		internal Galbenia.Windows.Controls.CheckBox showstock;
		/// <summary>
		/// This is the only button on the form, and its click goes to doConfirm.
		/// </summary>
		internal Galbenia.Windows.Controls.Button btnOk;

		/// <summary>
		/// The lookups below run in declaration order. Each string must match a layout control
		/// name; the field names only mirror those strings.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		protected override void InitializeAction()
		{
			inAll = GetControl<Galbenia.Windows.Controls.CheckBox>("inAll");
			cg = GetControl<Galbenia.Windows.Controls.CheckBox>("cg");
			xsth = GetControl<Galbenia.Windows.Controls.CheckBox>("xsth");
			cxsth = GetControl<Galbenia.Windows.Controls.CheckBox>("cxsth");
			lsth = GetControl<Galbenia.Windows.Controls.CheckBox>("lsth");
			by = GetControl<Galbenia.Windows.Controls.CheckBox>("by");
			tjdbrk = GetControl<Galbenia.Windows.Controls.CheckBox>("tjdbrk");
			bjdbrk = GetControl<Galbenia.Windows.Controls.CheckBox>("bjdbrk");
			czrk = GetControl<Galbenia.Windows.Controls.CheckBox>("czrk");
			hz = GetControl<Galbenia.Windows.Controls.CheckBox>("hz");
			wtdxth = GetControl<Galbenia.Windows.Controls.CheckBox>("wtdxth");
			stdxsh = GetControl<Galbenia.Windows.Controls.CheckBox>("stdxsh");
			cghhrk = GetControl<Galbenia.Windows.Controls.CheckBox>("cghhrk");
			xshhrk = GetControl<Galbenia.Windows.Controls.CheckBox>("xshhrk");
			// HPanel lookups pass HPanel as the type argument. The type given to GetControl has to
			// agree with the field type, or the assignment does not compile.
			wxpdbck = GetControl<Galbenia.Windows.Controls.HPanel>("wxpdbck");
			spwxck = GetControl<Galbenia.Windows.Controls.CheckBox>("spwxck");
			innerInStock = GetControl<Galbenia.Windows.Controls.CheckBox>("innerInStock");
			OtherInStock = GetControl<Galbenia.Windows.Controls.CheckBox>("OtherInStock");
			ZGinstock = GetControl<Galbenia.Windows.Controls.CheckBox>("ZGinstock");
			SendPtypeBack = GetControl<Galbenia.Windows.Controls.CheckBox>("SendPtypeBack");
			// The boxes of the second run are bound after every box of the first run, in the same
			// order as the field declarations.
			outAll = GetControl<Galbenia.Windows.Controls.CheckBox>("outAll");
			xs = GetControl<Galbenia.Windows.Controls.CheckBox>("xs");
			ls = GetControl<Galbenia.Windows.Controls.CheckBox>("ls");
			cxs = GetControl<Galbenia.Windows.Controls.CheckBox>("cxs");
			cgth = GetControl<Galbenia.Windows.Controls.CheckBox>("cgth");
			bs = GetControl<Galbenia.Windows.Controls.CheckBox>("bs");
			tjdbck = GetControl<Galbenia.Windows.Controls.CheckBox>("tjdbck");
			bjdbck = GetControl<Galbenia.Windows.Controls.CheckBox>("bjdbck");
			czck = GetControl<Galbenia.Windows.Controls.CheckBox>("czck");
			showZs = GetControl<Galbenia.Windows.Controls.HPanel>("showZs");
			zs = GetControl<Galbenia.Windows.Controls.CheckBox>("zs");
			wtdxfh = GetControl<Galbenia.Windows.Controls.CheckBox>("wtdxfh");
			stdxth = GetControl<Galbenia.Windows.Controls.CheckBox>("stdxth");
			cghhck = GetControl<Galbenia.Windows.Controls.CheckBox>("cghhck");
			xshhck = GetControl<Galbenia.Windows.Controls.CheckBox>("xshhck");
			wxpdbrk = GetControl<Galbenia.Windows.Controls.HPanel>("wxpdbrk");
			spwxrk = GetControl<Galbenia.Windows.Controls.CheckBox>("spwxrk");
			zjghck1 = GetControl<Galbenia.Windows.Controls.HPanel>("zjghck1");
			zjghck = GetControl<Galbenia.Windows.Controls.CheckBox>("zjghck");
			wxck = GetControl<Galbenia.Windows.Controls.HPanel>("wxck");
			wxd = GetControl<Galbenia.Windows.Controls.CheckBox>("wxd");
			smwxck = GetControl<Galbenia.Windows.Controls.HPanel>("smwxck");
			smwxd = GetControl<Galbenia.Windows.Controls.CheckBox>("smwxd");
			integralOut = GetControl<Galbenia.Windows.Controls.CheckBox>("integralOut");
			// The panel string keeps the same spelling as its field name, so both must change
			// together if the layout renames the control.
			innerOutStockPlanel = GetControl<Galbenia.Windows.Controls.HPanel>("innerOutStockPlanel");
			innerOutStock = GetControl<Galbenia.Windows.Controls.CheckBox>("innerOutStock");
			OtherOutStock = GetControl<Galbenia.Windows.Controls.CheckBox>("OtherOutStock");
			SendPtypeOutStock = GetControl<Galbenia.Windows.Controls.CheckBox>("SendPtypeOutStock");
			ZGback = GetControl<Galbenia.Windows.Controls.CheckBox>("ZGback");
			// The four trailing show boxes are looked up last, just before btnOk.
			shownqty = GetControl<Galbenia.Windows.Controls.CheckBox>("shownqty");
			showinstock = GetControl<Galbenia.Windows.Controls.CheckBox>("showinstock");
			showoutstock = GetControl<Galbenia.Windows.Controls.CheckBox>("showoutstock");
			showstock = GetControl<Galbenia.Windows.Controls.CheckBox>("showstock");
			btnOk = GetControl<Galbenia.Windows.Controls.Button>("btnOk");

			// Subscriptions come only after every lookup. inAll, outAll and btnOk must already be
			// assigned when += dereferences them, or a NullReferenceException is thrown.
			KinOutStockConfigAction action = (KinOutStockConfigAction)Action;
			// The in side and the out side each have their own handler. A checkbox that needs a
			// reaction must be subscribed here, because this form attaches handlers nowhere else.
			inAll.Change += action.doinchange;
			outAll.Change += action.dooutchange;
			// btnOk's Click is the only click subscription in this form.
			btnOk.Click += action.doConfirm;
		}

		/// <summary>
		/// The constructor is empty; all binding and wiring happens in InitializeAction.
		/// </summary>
		public KinOutStockConfigForm()
		{
		}
	}
}
