using System;
using System.Collections.Generic;

using System.Security.Cryptography;
using System.IO.IsolatedStorage;

using System.Runtime.Serialization.Json;

using Carpa.Net;
using Carpa.Collections;
using Galbenia.Windows.Gaml;
using Carpa.Silverlight.Framework;
using Galbenia.Windows.Common;

#if WinLib
using System.Windows;
using System.Windows.Controls;
using System.Windows.Browser;

using CarpaServer.Proxy;
#endif


using Galbenia.Windows.Controls;
using CarpaClient.Controls;

using CarpaServer.NewOA.Proxy;

namespace CarpaClient.NewOA
{
    public class BBS_PersonalLeftMenuAction : PageAction<BBS_PersonalLeftMenuForm, BBS_PersonalLeftMenuServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();

        }

        public void DoTreeNodeClick(object sender, EventArgs e) 
        {
            BBS_PersonalViewFrameAction action = (BBS_PersonalViewFrameAction)Form.ParentForm.Action;

            TreeView view = sender as TreeView;

            TreeNode selectedNode = view.SelectedNode;
            string typeid = ((IHashObject)selectedNode.Data)["typeid"].ToString();
            string temp;
            Dictionary<string, string> myDic = new Dictionary<string, string>();
            myDic.Add("001003001001","~/NewOA/BBS_PersonalInbox.gaml");
            myDic.Add("001003001002","~/NewOA/BBS_PersonalOutbox.gaml");
            if (myDic.TryGetValue(typeid, out temp))
            { 
                action.PersonalViewShow(temp);
            }
            
        }

        public void DoTreeNodeRendering(object sender, TreeNodeRenderingEventArgs e) 
        {
            e.Node.IsExpanded = true;
        }

        public BBS_PersonalLeftMenuAction(BBS_PersonalLeftMenuForm form)
            : base(form)
        {
        }

        public BBS_PersonalLeftMenuAction()
        {
        }

        protected override BBS_PersonalLeftMenuForm CreateForm()
        {
            return GamlReader.LoadForm<BBS_PersonalLeftMenuForm>("NewOA/BBS_PersonalLeftMenu.gaml");
        }
    }
}
