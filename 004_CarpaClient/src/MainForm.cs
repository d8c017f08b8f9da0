/*
 * Binds the main window's controls to fields and routes their events to MainAction.
 * InitializeAction first fetches every control by name with GetControl, keeping some as internal
 * fields and using others, the hotkeys, unnamed image buttons, menu items and images, only as
 * locals. It then casts the form's Action to MainAction and subscribes its handlers. Many controls
 * share one handler; nine image buttons and two menu items all call DoTopMenuClick, so such
 * handlers must work out the source from the sender. Warning 1591, a missing XML comment on a
 * public member, is turned off for the rest of the file.
 */
#pragma warning disable 1591

namespace CarpaClient
{
	/// <summary>
	/// 窗口 #MainForm 的视图类
	/// </summary>
	public class MainForm : Galbenia.Windows.Controls.Form
	{
		/// <summary>
		/// The ten hidden fields, canmodify through CruVer, get no handler in InitializeAction;
		/// because they are internal, other code in the same assembly can still reach them.
		/// </summary>
		internal Galbenia.Windows.Controls.HiddenField canmodify;
		internal Galbenia.Windows.Controls.HiddenField showAlarm;
		internal Galbenia.Windows.Controls.HiddenField tryMessage;
		internal Galbenia.Windows.Controls.HiddenField accountMessage;
		internal Galbenia.Windows.Controls.HiddenField guideAuth;
		internal Galbenia.Windows.Controls.HiddenField edition;
		internal Galbenia.Windows.Controls.HiddenField OutputMessageAndClose;
		internal Galbenia.Windows.Controls.HiddenField produceName;
		internal Galbenia.Windows.Controls.HiddenField QpVer;
		internal Galbenia.Windows.Controls.HiddenField CruVer;
		/// <summary>
		/// messagePlay and the logo, layout and popup-menu fields from here down to V1topRightImage
		/// have no event wired here, so whatever uses them lives outside this method.
		/// </summary>
		internal Galbenia.Windows.Controls.MediaPlayer messagePlay;
		internal Galbenia.Windows.Controls.VBlock topleft;
		internal Galbenia.Windows.Controls.Image topleftlogo;
		internal Galbenia.Windows.Controls.Image topleftlogoV3;
		internal Galbenia.Windows.Controls.GridBlock topcenter;
		internal Galbenia.Windows.Controls.VBlock toprightV3A8;
		internal Galbenia.Windows.Controls.GridBlock V3A8topRightImage;
		/// <summary>
		/// Each of the two popup menus, testV3A8 and testV1, is followed in the lookups by one
		/// item, __menuItem1 or __menuItem2, and both items call DoTopMenuClick like the top image
		/// buttons.
		/// </summary>
		internal Galbenia.Windows.Controls.PopupMenu testV3A8;
		internal Galbenia.Windows.Controls.VBlock topleftV1;
		internal Galbenia.Windows.Controls.Image topleftlogoV1;
		internal Galbenia.Windows.Controls.VBlock topright;
		internal Galbenia.Windows.Controls.GridBlock V1topRightImage;
		internal Galbenia.Windows.Controls.PopupMenu testV1;
		/// <summary>
		/// Menu, menuleft, menucenter, menuright and menuBarHBlock have no handler of their own in
		/// this method.
		/// </summary>
		internal Galbenia.Windows.Controls.GridBlock Menu;
		internal Galbenia.Windows.Controls.GridBlock menuleft;
		internal Galbenia.Windows.Controls.GridBlock menucenter;
		internal Galbenia.Windows.Controls.GridBlock menuright;
		internal Galbenia.Windows.Controls.HBlock menuBarHBlock;
		/// <summary>
		/// menebarname is the only control here whose click event passes MenuItemClickEventArgs,
		/// handled by DoMenuBarItemClick. Its Loaded is wired as a RoutedEventHandler to
		/// MainAction_Loaded, while the Loaded of the form and of mdiPanel use a plain
		/// EventHandler.
		/// </summary>
		internal Galbenia.Windows.Controls.MenuBar menebarname;
		internal Galbenia.Windows.Controls.HBlock MenuFilterPanel;
		/// <summary>
		/// MenuFilter is the only control of a CarpaClient type rather than a Galbenia one, and it
		/// gets no handler here.
		/// </summary>
		internal CarpaClient.Controls.FilterPages MenuFilter;
		internal Galbenia.Windows.Controls.GridBlock deNavGridBlock;
		internal Galbenia.Windows.Controls.HBlock hBlock;
		/// <summary>
		/// hBlock, deNav and deNavCloseall get no handler; the clicks go to the image buttons
		/// fetched around them, __imageButton12 to __imageButton14.
		/// </summary>
		internal Galbenia.Windows.Controls.HBlock deNav;
		internal Galbenia.Windows.Controls.HBlock deNavCloseall;
		internal Galbenia.Windows.Controls.VBlock mdibgpanel;
		/// <summary>
		/// Its three items, __menuItem3 to __menuItem5, are fetched right after it, and all of them
		/// share DoRigthMenuClick.
		/// </summary>
		internal Galbenia.Windows.Controls.PopupMenu PopupMenuRightClick;
		/// <summary>
		/// Its Loaded event goes to DoMDILoaded through a plain EventHandler, unlike the routed
		/// Loaded of menebarname.
		/// </summary>
		internal Galbenia.Windows.Controls.MDIPanel mdiPanel;
		internal Galbenia.Windows.Controls.GridBlock adBanner;
		/// <summary>
		/// adbg, adimgonlin and adimgRe all run doAdClick, so the three share one entry point; only
		/// adclose runs doCloseAd.
		/// </summary>
		internal Galbenia.Windows.Controls.ImageButton adbg;
		internal Galbenia.Windows.Controls.ImageButton adimgonlin;
		internal Galbenia.Windows.Controls.ImageButton adimgRe;
		internal Galbenia.Windows.Controls.ImageButton adclose;
		/// <summary>
		/// statusbar, a GridBlock, and statusBar, the StatusBar, differ only in case; C# is
		/// case-sensitive, so they are separate fields.
		/// </summary>
		internal Galbenia.Windows.Controls.GridBlock statusbar;
		internal Galbenia.Windows.Controls.StatusBar statusBar;
		/// <summary>
		/// strTimer and the five text labels after it, opUser to fperiod, get no handler here.
		/// </summary>
		internal Galbenia.Windows.Controls.Label strTimer;
		internal Galbenia.Windows.Controls.TextLabel opUser;
		internal Galbenia.Windows.Controls.TextLabel userAccount;
		internal Galbenia.Windows.Controls.TextLabel period;
		internal Galbenia.Windows.Controls.TextLabel Stype;
		internal Galbenia.Windows.Controls.TextLabel fperiod;
		/// <summary>
		/// btnBox is the only ImageAnimation and gets no handler; btnIM, next to it, runs doIM.
		/// </summary>
		internal Galbenia.Windows.Controls.ImageAnimation btnBox;
		internal Galbenia.Windows.Controls.Image btnIM;
		/// <summary>
		/// NavPage shares doNav with the unnamed __image5.
		/// </summary>
		internal Galbenia.Windows.Controls.Image NavPage;
		internal Galbenia.Windows.Controls.ImageButton personIndex;
		
		/// <summary>
		/// With DebuggerNonUserCode, stepping skips this method when Just My Code is on, so
		/// stepping through event flow lands in the MainAction handlers.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		protected override void InitializeAction()
		{
			// 初始化控件成员
			this.canmodify = this.GetControl<Galbenia.Windows.Controls.HiddenField>("canmodify");
			this.showAlarm = this.GetControl<Galbenia.Windows.Controls.HiddenField>("showAlarm");
			this.tryMessage = this.GetControl<Galbenia.Windows.Controls.HiddenField>("tryMessage");
			this.accountMessage = this.GetControl<Galbenia.Windows.Controls.HiddenField>("accountMessage");
			this.guideAuth = this.GetControl<Galbenia.Windows.Controls.HiddenField>("guideAuth");
			this.edition = this.GetControl<Galbenia.Windows.Controls.HiddenField>("edition");
			this.OutputMessageAndClose = this.GetControl<Galbenia.Windows.Controls.HiddenField>("OutputMessageAndClose");
			this.produceName = this.GetControl<Galbenia.Windows.Controls.HiddenField>("produceName");
			this.QpVer = this.GetControl<Galbenia.Windows.Controls.HiddenField>("QpVer");
			this.CruVer = this.GetControl<Galbenia.Windows.Controls.HiddenField>("CruVer");
			// The hotkeys, unnamed image buttons, menu items and images are locals, so nothing
			// outside this method can reach them; their only use is the subscriptions below.
			Galbenia.Windows.Controls.Hotkey __hotkey1 = this.GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey1");
			Galbenia.Windows.Controls.Hotkey __hotkey2 = this.GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey2");
			Galbenia.Windows.Controls.Hotkey __hotkey3 = this.GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey3");
			Galbenia.Windows.Controls.Hotkey __hotkey4 = this.GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey4");
			Galbenia.Windows.Controls.Hotkey __hotkey5 = this.GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey5");
			this.messagePlay = this.GetControl<Galbenia.Windows.Controls.MediaPlayer>("messagePlay");
			this.topleft = this.GetControl<Galbenia.Windows.Controls.VBlock>("topleft");
			this.topleftlogo = this.GetControl<Galbenia.Windows.Controls.Image>("topleftlogo");
			this.topleftlogoV3 = this.GetControl<Galbenia.Windows.Controls.Image>("topleftlogoV3");
			this.topcenter = this.GetControl<Galbenia.Windows.Controls.GridBlock>("topcenter");
			this.toprightV3A8 = this.GetControl<Galbenia.Windows.Controls.VBlock>("toprightV3A8");
			this.V3A8topRightImage = this.GetControl<Galbenia.Windows.Controls.GridBlock>("V3A8topRightImage");
			// __imageButton1 to __imageButton6 are fetched after V3A8topRightImage, and
			// __imageButton7 to __imageButton11 after V1topRightImage; below, the two runs are
			// wired in the same pattern.
			Galbenia.Windows.Controls.ImageButton __imageButton1 = this.GetControl<Galbenia.Windows.Controls.ImageButton>("__imageButton1");
			Galbenia.Windows.Controls.ImageButton __imageButton2 = this.GetControl<Galbenia.Windows.Controls.ImageButton>("__imageButton2");
			Galbenia.Windows.Controls.ImageButton __imageButton3 = this.GetControl<Galbenia.Windows.Controls.ImageButton>("__imageButton3");
			Galbenia.Windows.Controls.ImageButton __imageButton4 = this.GetControl<Galbenia.Windows.Controls.ImageButton>("__imageButton4");
			Galbenia.Windows.Controls.ImageButton __imageButton5 = this.GetControl<Galbenia.Windows.Controls.ImageButton>("__imageButton5");
			Galbenia.Windows.Controls.ImageButton __imageButton6 = this.GetControl<Galbenia.Windows.Controls.ImageButton>("__imageButton6");
			this.testV3A8 = this.GetControl<Galbenia.Windows.Controls.PopupMenu>("testV3A8");
			Galbenia.Windows.Controls.MenuItem __menuItem1 = this.GetControl<Galbenia.Windows.Controls.MenuItem>("__menuItem1");
			this.topleftV1 = this.GetControl<Galbenia.Windows.Controls.VBlock>("topleftV1");
			this.topleftlogoV1 = this.GetControl<Galbenia.Windows.Controls.Image>("topleftlogoV1");
			this.topright = this.GetControl<Galbenia.Windows.Controls.VBlock>("topright");
			this.V1topRightImage = this.GetControl<Galbenia.Windows.Controls.GridBlock>("V1topRightImage");
			Galbenia.Windows.Controls.ImageButton __imageButton7 = this.GetControl<Galbenia.Windows.Controls.ImageButton>("__imageButton7");
			Galbenia.Windows.Controls.ImageButton __imageButton8 = this.GetControl<Galbenia.Windows.Controls.ImageButton>("__imageButton8");
			Galbenia.Windows.Controls.ImageButton __imageButton9 = this.GetControl<Galbenia.Windows.Controls.ImageButton>("__imageButton9");
			Galbenia.Windows.Controls.ImageButton __imageButton10 = this.GetControl<Galbenia.Windows.Controls.ImageButton>("__imageButton10");
			Galbenia.Windows.Controls.ImageButton __imageButton11 = this.GetControl<Galbenia.Windows.Controls.ImageButton>("__imageButton11");
			this.testV1 = this.GetControl<Galbenia.Windows.Controls.PopupMenu>("testV1");
			Galbenia.Windows.Controls.MenuItem __menuItem2 = this.GetControl<Galbenia.Windows.Controls.MenuItem>("__menuItem2");
			this.Menu = this.GetControl<Galbenia.Windows.Controls.GridBlock>("Menu");
			this.menuleft = this.GetControl<Galbenia.Windows.Controls.GridBlock>("menuleft");
			this.menucenter = this.GetControl<Galbenia.Windows.Controls.GridBlock>("menucenter");
			this.menuright = this.GetControl<Galbenia.Windows.Controls.GridBlock>("menuright");
			this.menuBarHBlock = this.GetControl<Galbenia.Windows.Controls.HBlock>("menuBarHBlock");
			this.menebarname = this.GetControl<Galbenia.Windows.Controls.MenuBar>("menebarname");
			this.MenuFilterPanel = this.GetControl<Galbenia.Windows.Controls.HBlock>("MenuFilterPanel");
			this.MenuFilter = this.GetControl<CarpaClient.Controls.FilterPages>("MenuFilter");
			this.deNavGridBlock = this.GetControl<Galbenia.Windows.Controls.GridBlock>("deNavGridBlock");
			Galbenia.Windows.Controls.ImageButton __imageButton12 = this.GetControl<Galbenia.Windows.Controls.ImageButton>("__imageButton12");
			this.hBlock = this.GetControl<Galbenia.Windows.Controls.HBlock>("hBlock");
			this.deNav = this.GetControl<Galbenia.Windows.Controls.HBlock>("deNav");
			Galbenia.Windows.Controls.ImageButton __imageButton13 = this.GetControl<Galbenia.Windows.Controls.ImageButton>("__imageButton13");
			this.deNavCloseall = this.GetControl<Galbenia.Windows.Controls.HBlock>("deNavCloseall");
			Galbenia.Windows.Controls.ImageButton __imageButton14 = this.GetControl<Galbenia.Windows.Controls.ImageButton>("__imageButton14");
			this.mdibgpanel = this.GetControl<Galbenia.Windows.Controls.VBlock>("mdibgpanel");
			this.PopupMenuRightClick = this.GetControl<Galbenia.Windows.Controls.PopupMenu>("PopupMenuRightClick");
			Galbenia.Windows.Controls.MenuItem __menuItem3 = this.GetControl<Galbenia.Windows.Controls.MenuItem>("__menuItem3");
			Galbenia.Windows.Controls.MenuItem __menuItem4 = this.GetControl<Galbenia.Windows.Controls.MenuItem>("__menuItem4");
			Galbenia.Windows.Controls.MenuItem __menuItem5 = this.GetControl<Galbenia.Windows.Controls.MenuItem>("__menuItem5");
			this.mdiPanel = this.GetControl<Galbenia.Windows.Controls.MDIPanel>("mdiPanel");
			this.adBanner = this.GetControl<Galbenia.Windows.Controls.GridBlock>("adBanner");
			this.adbg = this.GetControl<Galbenia.Windows.Controls.ImageButton>("adbg");
			this.adimgonlin = this.GetControl<Galbenia.Windows.Controls.ImageButton>("adimgonlin");
			this.adimgRe = this.GetControl<Galbenia.Windows.Controls.ImageButton>("adimgRe");
			this.adclose = this.GetControl<Galbenia.Windows.Controls.ImageButton>("adclose");
			this.statusbar = this.GetControl<Galbenia.Windows.Controls.GridBlock>("statusbar");
			this.statusBar = this.GetControl<Galbenia.Windows.Controls.StatusBar>("statusBar");
			this.strTimer = this.GetControl<Galbenia.Windows.Controls.Label>("strTimer");
			this.opUser = this.GetControl<Galbenia.Windows.Controls.TextLabel>("opUser");
			this.userAccount = this.GetControl<Galbenia.Windows.Controls.TextLabel>("userAccount");
			this.period = this.GetControl<Galbenia.Windows.Controls.TextLabel>("period");
			this.Stype = this.GetControl<Galbenia.Windows.Controls.TextLabel>("Stype");
			this.fperiod = this.GetControl<Galbenia.Windows.Controls.TextLabel>("fperiod");
			// __image1 to __image5 are plain Image controls, yet they are subscribed to Click
			// below just like the buttons.
			Galbenia.Windows.Controls.Image __image1 = this.GetControl<Galbenia.Windows.Controls.Image>("__image1");
			this.btnBox = this.GetControl<Galbenia.Windows.Controls.ImageAnimation>("btnBox");
			this.btnIM = this.GetControl<Galbenia.Windows.Controls.Image>("btnIM");
			Galbenia.Windows.Controls.Image __image2 = this.GetControl<Galbenia.Windows.Controls.Image>("__image2");
			Galbenia.Windows.Controls.Image __image3 = this.GetControl<Galbenia.Windows.Controls.Image>("__image3");
			Galbenia.Windows.Controls.Image __image4 = this.GetControl<Galbenia.Windows.Controls.Image>("__image4");
			this.NavPage = this.GetControl<Galbenia.Windows.Controls.Image>("NavPage");
			this.personIndex = this.GetControl<Galbenia.Windows.Controls.ImageButton>("personIndex");
			Galbenia.Windows.Controls.Image __image5 = this.GetControl<Galbenia.Windows.Controls.Image>("__image5");

			// 初始化事件
			MainAction theAction = (MainAction)this.Action;
			// The cast above throws InvalidCastException if Action is not a MainAction. Closing
			// passes CancelEventArgs, so OnClosing can set Cancel to keep the window open.
			this.Closing += new System.EventHandler<System.ComponentModel.CancelEventArgs>(theAction.OnClosing);
			// The order of subscription between different events does not change when each one
			// fires.
			this.Loaded += new System.EventHandler(theAction.onLoaded);
			this.Loading += new System.EventHandler(theAction.onLoading);
			// Hotkeys raise Execute rather than Click; the five go, in lookup order, to DoCancel,
			// DoExit, DoRefresh, DoCtrlB and DoSearch.
			__hotkey1.Execute += new System.EventHandler(theAction.DoCancel);
			__hotkey2.Execute += new System.EventHandler(theAction.DoExit);
			__hotkey3.Execute += new System.EventHandler(theAction.DoRefresh);
			__hotkey4.Execute += new System.EventHandler(theAction.DoCtrlB);
			__hotkey5.Execute += new System.EventHandler(theAction.DoSearch);
			__imageButton1.Click += new System.EventHandler(theAction.DoTopMenuClick);
			__imageButton2.Click += new System.EventHandler(theAction.DoTopMenuClick);
			__imageButton3.Click += new System.EventHandler(theAction.DoTopMenuClick);
			__imageButton4.Click += new System.EventHandler(theAction.DoTopMenuClick);
			__imageButton5.Click += new System.EventHandler(theAction.DoTopMenuClick);
			// __imageButton6 ends the first run with DoshowMenu instead of DoTopMenuClick;
			// __imageButton11 does the same for the second run, which has one DoTopMenuClick
			// button fewer, four against five.
			__imageButton6.Click += new System.EventHandler(theAction.DoshowMenu);
			__menuItem1.Click += new System.EventHandler(theAction.DoTopMenuClick);
			__imageButton7.Click += new System.EventHandler(theAction.DoTopMenuClick);
			__imageButton8.Click += new System.EventHandler(theAction.DoTopMenuClick);
			__imageButton9.Click += new System.EventHandler(theAction.DoTopMenuClick);
			__imageButton10.Click += new System.EventHandler(theAction.DoTopMenuClick);
			__imageButton11.Click += new System.EventHandler(theAction.DoshowMenu);
			__menuItem2.Click += new System.EventHandler(theAction.DoTopMenuClick);
			this.menebarname.ItemClick += new System.EventHandler<Galbenia.Windows.Controls.MenuItemClickEventArgs>(theAction.DoMenuBarItemClick);
			this.menebarname.Loaded += new System.Windows.RoutedEventHandler(theAction.MainAction_Loaded);
			__imageButton12.Click += new System.EventHandler(theAction.DoOftenMenuSet);
			__imageButton13.Click += new System.EventHandler(theAction.DoOftenMenuSet);
			// DoCloseAll is bound to __imageButton14 alone.
			__imageButton14.Click += new System.EventHandler(theAction.DoCloseAll);
			__menuItem3.Click += new System.EventHandler(theAction.DoRigthMenuClick);
			__menuItem4.Click += new System.EventHandler(theAction.DoRigthMenuClick);
			__menuItem5.Click += new System.EventHandler(theAction.DoRigthMenuClick);
			this.mdiPanel.Loaded += new System.EventHandler(theAction.DoMDILoaded);
			this.adbg.Click += new System.EventHandler(theAction.doAdClick);
			this.adimgonlin.Click += new System.EventHandler(theAction.doAdClick);
			this.adimgRe.Click += new System.EventHandler(theAction.doAdClick);
			this.adclose.Click += new System.EventHandler(theAction.doCloseAd);
			// __image1 runs DoRegist, and __image2 to __image4 map one to one onto doNotePad,
			// doScratchPad and doCalc.
			__image1.Click += new System.EventHandler(theAction.DoRegist);
			this.btnIM.Click += new System.EventHandler(theAction.doIM);
			__image2.Click += new System.EventHandler(theAction.doNotePad);
			__image3.Click += new System.EventHandler(theAction.doScratchPad);
			__image4.Click += new System.EventHandler(theAction.doCalc);
			// NavPage and the unnamed __image5 reach the same doNav handler, so a click on either
			// one takes the same path.
			this.NavPage.Click += new System.EventHandler(theAction.doNav);
			// personIndex is the only ImageButton field outside the ad banner group, and its
			// handler is DoShowIndexPage.
			this.personIndex.Click += new System.EventHandler(theAction.DoShowIndexPage);
			__image5.Click += new System.EventHandler(theAction.doNav);
		}
	}
}
