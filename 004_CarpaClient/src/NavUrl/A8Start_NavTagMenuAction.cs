/*
 * Builds a grid of navigation tiles for one navigation tag and opens the matching menu page when a
 * tile is clicked. Initialize reads the tag from the page parameters. doLoad fetches that tag's
 * menus, and CreateMenu rebuilds the grid from them with the form's AddBillVBlock placed last.
 * doAddBill opens an editor for the tag's menus and rebuilds from its returned list, reloading
 * from the service when the list is empty. defineNav checks authority for the clicked tile's limit
 * name, creates and runs that menu, then writes an event log entry.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

using Carpa;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Controls;


using CarpaClient;
using CarpaClient.Common;
using CarpaClient.Plug;
using CarpaServer;
using CarpaServer.Proxy;
using CarpaServer.NavUrl.Proxy;
using ZalmeZa.NavUrl.Proxy;
using CarpaClient.CreateMenu;
using CarpaServer.Start.Proxy;


namespace CarpaClient.NavUrl
{
    /// <summary>
    /// 导航菜单
    /// </summary>
    public class A8Start_NavTagMenuAction : PageAction<A8Start_NavTagMenuForm, A8Start_NavTagMenuServiceProxy>
    {
        /// <summary>
        /// Set once in Initialize from navtag, defaulting to 0 when the key is absent. It is then
        /// passed to the editor and to every QueryMenus call.
        /// </summary>
        private int NavTag;
        public override void Initialize()
        {
            base.Initialize();
            NavTag = PageParams.GetValue<int>("navtag",0);
        }
        /// <summary>
        /// 编辑菜单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void doAddBill(object sender, EventArgs e)
        {
            // Editing does nothing at all while SysData.IsInvocation is 0.
            if (SysData.IsInvocation == 0) return;
            var action = ObjectFactory.Create<oftenUsingFuncAction>(typeof(oftenUsingFuncAction));
            action.PageParams["navtag"] = NavTag;
            // The editor receives the same tag under both the navtag and type keys.
            action.PageParams["type"] = NavTag;
            action.ExecuteModal();

            // The grid is rebuilt only when the editor's Ok event fires. A null or empty
            // ReturnData falls back to reloading this tag's menus from the service.
            action.Form.Ok += (sForm, eForm) =>
            {
                var list = action.ReturnData;
                if (list == null || list.Count <= 0) Service.QueryMenus(NavTag, result =>
                {
                    CreateMenu(result);
                });
                else CreateMenu(list);
            };
        }
        /// <summary>
        /// 创建菜单
        /// </summary>
        /// <param name="navData"></param>
        private void CreateMenu(IList navData)
        {
            var AddBillVBlock = Form.AddBillVBlock;
            // Clearing first makes repeated calls replace the tiles rather than append to them.
            // AddBillVBlock was captured above and is re-added at the end of each rebuild.
            Form.hbItems.Items.Clear();
            var temp = Form.hbItems;
            temp.AllowDrop = true;
            // The number of grid columns comes from SysData.personnaviconcount.
            temp.ColumnCount = SysData.personnaviconcount;
            int i = 1;
            
            foreach (IHashObject data in navData)
            {
                VBlock block1 = new VBlock();
                block1.Width = 200;
                block1.HAlign = System.Windows.HorizontalAlignment.Center;
                block1.VAlign = System.Windows.VerticalAlignment.Center;
                ImageButton img = new ImageButton();
                // Icons cycle through six images: i = 1 to 5 keep their own number, i = 6 uses 6,
                // i = 7 wraps to 1 and i = 12 uses 6 again.
                img.Image = String.Format("images/A8/team{0}.png", i % 6 == 0 ? 6 : i % 6);
                img.UrlKind = UrlKind.StaticResources;
                img.Width = 64;
                img.Height = 64;
                img.Margin = new Thickness(0, 20, 0, 0);
                // Both the icon and the label carry limitname in Tag, so defineNav finds the menu
                // name whichever of the two is clicked.
                img.Tag = data["limitname"].ToString();
                img.Click += new EventHandler(defineNav);
                block1.Items.Add(img);
                HPanel line0 = new HPanel();
                line0.HAlign = System.Windows.HorizontalAlignment.Center;
                line0.VAlign = System.Windows.VerticalAlignment.Center;
                line0.Margin = new Thickness(0, 15, 0, 0);
                Galbenia.Windows.Controls.Label label1 = new Galbenia.Windows.Controls.Label();
                label1.Text = data["menuname"].ToString();
                label1.Tag = data["limitname"].ToString();
                label1.Click += new EventHandler(defineNav);
                line0.Items.Add(label1);
                block1.Items.Add(line0);
                temp.Items.Add(block1);
                i++;
            }
            //组件加队尾
            temp.Items.Add(AddBillVBlock);
            temp.Render();
        }
        /// <summary>
        /// 导航
        /// </summary>
        /// <param name="item"></param>
        public void defineNav(object sender, EventArgs e)
        {
            // The sender must be a FrameworkElement whose Tag holds the limit name; CreateMenu
            // sets this on every icon and label.
            String limName = (sender as FrameworkElement).Tag.ToString();
            A8StartServiceProxy service = new CarpaServer.Start.Proxy.A8StartServiceProxy();
            // The new proxy uses the same RequestId as this page's service.
            service.RequestId = Service.RequestId;
            service.HasAuthority(limName, result =>
            {
                // When HasAuthority returns false, CheckError is given true together with the
                // no-permission message.
                UIUtils.CheckError(!result, "对不起，您没有此项操作的权限！");

                // The menu named by limName, such as LIMIT_BRAND_SALE_QUERY, is created by
                // MenuFactory. It receives this form, the sender and the event before
                // ExecuteCreatPage runs.
                BaseMenu menu = new MenuFactory<BaseMenu>() { ClassName = limName }.ReturnMenu();
                menu._Form = this.Form;
                menu._evt = e;
                menu._sender = sender;
                menu.ExecuteCreatPage();

                // Logging is queued on the dispatcher after the page is created. For LIMIT_RESET
                // and LIMIT_YEAR_CLOSE the returned log id is stored on the menu's action, and
                // other names ignore it.
                Form.Dispatcher.BeginInvoke(() =>
                {
                    new MainServiceProxy().AddEventLog(limName, id =>
                    {
                        switch(limName)
                        {
                            case "LIMIT_RESET":
                                {
                                    CarpaClient.CreateMenu.LIMIT_RESET rest = (CarpaClient.CreateMenu.LIMIT_RESET)menu;
                                    rest.action.logid = id;
                                    break; 
                                }
                            case "LIMIT_YEAR_CLOSE":
                                {
                                    CarpaClient.CreateMenu.LIMIT_YEAR_CLOSE rest = (CarpaClient.CreateMenu.LIMIT_YEAR_CLOSE)menu;
                                    rest.action.logid = id;
                                    break;
                                }
                            default: break;
                        }
                        
                    });
                    
                });
            });

        }
        /// <summary>
        /// 加载菜单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void doLoad(object sender, EventArgs e)
        {
            // The first load fetches the menus for the current tag and builds the grid from them.
            Service.QueryMenus(this.NavTag,(list) => 
            {
                this.CreateMenu(list);
            });
        }
        public A8Start_NavTagMenuAction(A8Start_NavTagMenuForm form)
            : base(form)
        { }

        public A8Start_NavTagMenuAction()
        { }

        protected override A8Start_NavTagMenuForm CreateForm()
        {
            return GamlReader.LoadForm<A8Start_NavTagMenuForm>("NavUrl/A8Start_NavTagMenu.gaml");
        }
    }
}
