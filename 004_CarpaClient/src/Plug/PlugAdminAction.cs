/*
 * Drives the plug-in administration page. Initialize fetches the installed plug-ins and fills four
 * grids: plug-ins, assemblies, limit points and page info. Double-clicking a plug-in narrows the
 * other three grids to that plug-in and switches to the detail view. Installing uploads a file,
 * asks for target accounts through a modal AccountListAction and asks before each existing
 * assembly is overwritten. It then sends everything to the service and reloads. Uninstalling
 * checks the selection first, asks for accounts through the same dialog with a different
 * selecttype and refreshes the grids from the service reply.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Collections;
using System.Collections.Generic;
using Galbenia.Windows.Controls;
using Carpa.Net;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using CarpaServer.Proxy;
using MessageBox = Galbenia.Windows.Common.MessageBox;

namespace CarpaClient.Plug
{
    /// <summary>
    /// 插件管理页面
    /// </summary>
    public class PlugAdminAction : PageAction<PlugAdminForm, PlugAdminServiceProxy>
    {
        /// <summary>
        /// Last full result of GetInstalledPlugs. Only InitalData replaces it, so SelectPlug
        /// filters against this snapshot even after an uninstall has refreshed the grids.
        /// </summary>
        IHashObject _data = new HashObject();
        public PlugAdminAction(PlugAdminForm form)
            : base(form)
        {
        }
        public PlugAdminAction()
        {
        }

        #region 载入页面

        public override void Initialize()
        {
            base.Initialize();
            InitalData();
        }

        #endregion

        #region 初始化数据
        //初始化已经安装的插件
        //初始化程序集信息
        //初始化限制点信息
        //初始化页面信息
        private void InitalData()
        {
            #region ...
            // The call is asynchronous: _data and the grids change only when the callback runs,
            // not when InitalData returns.
            Service.GetInstalledPlugs(delegate(IHashObject data){
                _data = data;
                LoadData(data);
            });
            #endregion
        }

        private void LoadData(IHashObject data)
        {
            #region ...
            // Each grid gets the full list for its key, unfiltered by plug-in.
            IList plugdatas = data.GetValue<IList>("pluglist");
            IList assemblydatas = data.GetValue<IList>("assemblylist");
            IList limitpointdatas = data.GetValue<IList>("limitpointlist");
            IList infodatas = data.GetValue<IList>("pageinfolist");
            Form.grid.Refresh(plugdatas);
            Form.gridassembly.Refresh(assemblydatas);
            Form.gridlimitpoint.Refresh(limitpointdatas);
            Form.gridpageinfo.Refresh(infodatas);
            #endregion
        }

        /// <summary>
        /// Keeps the rows that belong to one plug-in. dbname is matched against the plug-in's
        /// database ignoring case, and plugname must match exactly.
        /// </summary>
        private IList GetSelectedPlugInfo(IList list, IHashObject pluginfo)
        {
            #region ...
            IList source = new HashObjectList();
            foreach (IHashObject d in list)
            {
                // Example: a row with dbname "ABC" matches database "abc", but plugname "Demo"
                // does not match "demo".
                if (d.GetValue<string>("dbname").ToLower() == pluginfo.GetValue<string>("database").ToLower() && d.GetValue<string>("plugname") == pluginfo.GetValue<string>("plugname"))
                {
                    source.Add(d);
                }
            }
            return source;
            #endregion
        }
        #endregion

        #region 双击插件，切换到插件资料页面
        /// <summary>
        /// true shows the plug-in list and hides the detail list and back button; false does the
        /// reverse.
        /// </summary>
        private void DisplayPlug(bool flag)
        {
            #region ...

            Form.grid.IsVisible = flag;
            Form.plugdislplay.IsVisible = flag;
            Form.infolist.IsVisible = !flag;
            this.Form.backdisplay.IsVisible = !flag;
            #endregion
        }

        /// <summary>
        /// Returns without filtering when no row is selected.
        /// </summary>
        private void SelectPlug(IHashObject data)
        {
            #region ...

            IHashObject info = Form.grid.SelectedRowData;
            if (info == null) return;
            IList assemblylist = data.GetValue<IList>("assemblylist");
            IList limitpointlist = data.GetValue<IList>("limitpointlist");
            IList infolist = data.GetValue<IList>("pageinfolist");
            this.Form.gridassembly.Refresh(this.GetSelectedPlugInfo(assemblylist, info));
            this.Form.gridlimitpoint.Refresh(this.GetSelectedPlugInfo(limitpointlist, info));
            this.Form.gridpageinfo.Refresh(this.GetSelectedPlugInfo(infolist, info));

            #endregion
        }

        public void doRowDoubleClick(object sender, EventArgs e)
        {
            #region ...

            // Filtering must come before the switch so the detail grids show only the chosen
            // plug-in.
            this.SelectPlug(_data);
            this.DisplayPlug(false);
            #endregion
        }
        #endregion

        #region 返回到插件列表

        public void doback(object sender, EventArgs e)
        {
            DisplayPlug(true);
        }
        #endregion

        #region 查看插件应用清单点击时触发

        /// <summary>
        /// Switches views without refiltering, so the detail grids show whatever they last held.
        /// </summary>
        public void docheckdetail(object sender, EventArgs e)
        {
            DisplayPlug(false);
        }

        #endregion

        #region 安装插件

        public void doInstallPlug(object sender, EventArgs e)
        {
            #region ...

            // The server's reply to the upload is expected to carry pluginfo and, optionally,
            // assemblylist.
            Form.fileUpload.Submit<IHashObject>(
                delegate(IHashObject data)
                {
                    Install(data);
                 }
            );
            #endregion
        }

        private void Install(IHashObject data)
        {
            #region ...
            // selecttype 0 puts the shared account dialog in install mode; uninstall passes 1.
            PageAction action = ObjectFactory.Create<PageAction>(typeof(AccountListAction));
            IHashObject pluginfo = data.GetValue<IHashObject>("pluginfo");
            action.PageParams["appropriateversion"] = pluginfo.GetValue<string>("appropriateversion");
            action.PageParams["selecttype"] = 0;
            action.PageParams["plugname"] = pluginfo.GetValue<string>("plugname", "");
            action.PageParams["newversion"] = pluginfo.GetValue<string>("plugversion");
            action.ExecuteModal();
            // The Ok handler is attached to the dialog's form after ExecuteModal returns, and
            // installing happens only inside it.
            action.Form.Ok += new EventHandler<CancelEventArgs>(
                delegate(object s1, CancelEventArgs e1)
                {
                    data["accountlist"] = action.Form.PageParams.GetValue<IList>("grid");//将选择的应用账套信息传后台进行保存
                    IList assemblylist = data.GetValue<IList>("assemblylist", new HashObjectList());
                    // Only assemblies flagged isexists prompt the user, and only a confirmed
                    // prompt sets overrite; a declined prompt leaves the assembly unflagged.
                    foreach (IHashObject a in assemblylist)
                    {
                        if (a.GetValue<bool>("isexists", false) && UIUtils.Confirm(string.Format("新添加的程序集{0}在目标位置已经存在，确定覆盖？", a.GetValue<string>("name"))))
                        {
                            a["overrite"] = true;
                        }
                    }
                    // Sends the accounts chosen in the dialog and the possibly flagged assemblies
                    // to the service.
                    this.DoConfig(data, assemblylist);
                }


            );
            #endregion
        }

        private void DoConfig(IHashObject data, IList assemblylist)
        {
            #region ...

            // Writes the list back, so the flags set in the Ok handler travel with the request
            // even when the list was a new empty default.
            data["assemblylist"] = assemblylist;
            Service.InstallPlug(data, delegate(IHashObject result)
            {
                #region...

                // Fills the grids from the install reply, then InitalData fetches the installed
                // list again. That refresh also updates _data and overwrites the grids when its
                // callback arrives.
                LoadData(result);
                //重新加载已经安装的应用
                InitalData();
                MessageBox.Show("安装成功！");
                #endregion
            });
            #endregion
        }
        #endregion

        #region 卸载插件

        /// <summary>
        /// The selection check runs first, so a missing or uninstalled row is reported before the
        /// account dialog opens.
        /// </summary>
        public void dounistallplug(object sender, EventArgs e)
        {
            #region ...

            this.unistallcheck();
            IHashObject pluginfo = Form.grid.SelectedRowData;
            PageAction action = ObjectFactory.Create<PageAction>(typeof(AccountListAction));
            action.PageParams["plugname"] = pluginfo.GetValue<string>("plugname", "");
            action.PageParams["appropriateversion"] = pluginfo.GetValue<string>("appropriateversion");
            action.PageParams["selecttype"] = 1;
            action.ExecuteModal();
            action.Form.Ok += new EventHandler<CancelEventArgs>(
                delegate(object s1, CancelEventArgs e1)
                {
                    pluginfo["accountlist"] = action.Form.PageParams.GetValue<IList>("grid");
                    // wholedelete is read from the dialog as a boolean and sent with the selected
                    // accounts in the same pluginfo object that came from the grid row.
                    pluginfo["wholedelete"] = action.Form.PageParams.GetValue<bool>("wholedelete");
                    pluginfo["xmlpath"] = pluginfo.GetValue<string>("xmlpath");
                    this.Service.UnistallPlugs(pluginfo, delegate(IHashObject result)
                    {
                        #region...

                        this.LoadData(result);
                        MessageBox.Show("卸载成功！");
                        #endregion
                    });
                }


            );


            #endregion

        }

        /// <summary>
        /// A row without an isinstalled value counts as "0", meaning not installed.
        /// </summary>
        private void unistallcheck()
        {
            #region ...

            IHashObject info = Form.grid.SelectedRowData;
            UIUtils.CheckError(info == null, "请选择你要卸载的应用!");
            UIUtils.CheckError(info.GetValue<string>("isinstalled", "0") == "0", "该应用还没有安装，不能卸载。");
            #endregion
        }
        #endregion

        /// <summary>
        /// The form layout is read from the GAML resource Plug/PlugAdmin.gaml, which must define
        /// the grids, views and upload control used above.
        /// </summary>
        protected override PlugAdminForm CreateForm()
        {
            return GamlReader.LoadForm<PlugAdminForm>("Plug/PlugAdmin.gaml");
        }
    }
}
