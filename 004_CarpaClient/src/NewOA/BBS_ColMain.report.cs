/*
 * Manages a tree of OA information columns. It sizes the tree, colours rows and nodes from each
 * record's fontcolor, sets node icons from imgfilename, and opens child pages for adding, editing,
 * moving, sorting, permissions and related views. TreeReload asks the service for the tree of the
 * current radioMenuList value and, when the tree arrives, stores that value in PageParams["s"].
 * The add, edit and sort pages trigger that reload when their form raises Ok. Node handlers go
 * through IsSelectNode first, which raises an error when no node is selected.
 */
namespace CarpaClient.NewOA
{
	using System;
	using System.Windows;
	using System.Windows.Controls;
	using System.Windows.Media.Effects;
	using System.Windows.Media.Animation;
	using System.ComponentModel;
	using System.Collections.Generic;
	using Galbenia.Windows.Controls;
	using Galbenia.Windows.Common;
	using Carpa.Collections;
	using Carpa.Net;
	using CarpaClient.Plug;
	using table = CarpaClient.NewOA.BBS_ColMainForm;
	using CarpaServer.NewOA.Proxy;
	using MessageBox = Galbenia.Windows.Common.MessageBox;
    
    
    /// <summary>
    /// 表 BBS_ColMainForm 的模型。
    /// </summary>
    public class BBS_ColMainAction : PageAction<BBS_ColMainForm, BBS_ColMainServiceProxy>
    {
        
        /// <summary>
        /// 初始化动作。
        /// </summary>
        public override void Initialize()
        {
            // 设置初始化代码
            base.Initialize();
            // The tree takes the full client width and leaves 130 units of height for the rest of
            // the form. Example: an 800×600 client gives an 800×470 tree.
            Size CsSize = Form.ClientSize;
            Form.tree.Width = CsSize.Width;
            Form.tree.Height = CsSize.Height - 130;
        }
        
        public void DoRending(object sender, DataGridRowRenderingEventArgs e)
        {
            // Each row's data must be an IHashObject, or the cast throws. Its fontcolor string is
            // used as the text colour exactly as stored.
            IHashObject nRowData = (IHashObject)e.RowData;
            string fontcolor = nRowData.GetValue<string>("fontcolor");
            e.TextColor = fontcolor;
        }
         public void DoTreeNodeRendering(object sender, TreeNodeRenderingEventArgs e) 
        { 
            IHashObject nData = (IHashObject)e.Node.Data; 
            // Every node is forced open as it renders, so the whole tree shows expanded.
            e.Node.IsExpanded = true;
            e.TextColor = nData.GetValue<string>("fontcolor"); 
            // The icon path is "images/OA/" followed by whatever OA_ColImg.ProcessImgExtension
            // returns for the node's imgfilename. That key must be present on every node.
            e.Icon = "images/OA/"+OA_ColImg.ProcessImgExtension(nData["imgfilename"].ToString());

        } 
         public void DoAdd_Click(object sender, EventArgs e)
         {
             object obj;
             // With no node selected, the new column's parent is PageParams["s"]. Otherwise the
             // selected node's typeid becomes the parent.
             if (Form.tree.SelectedNode == null)
             {
                 obj = this.PageParams["s"];
             }
             else
             {
                 obj = ((IHashObject)Form.tree.SelectedNode.Data)["typeid"];//父栏目ID
             }
             PageAction pageAction = ObjectFactory.Create<PageAction>(typeof(BBS_ColAddAction));
             pageAction.PageParams["c"] = this.PageParams["c"];
             pageAction.PageParams["s"] = obj;//父栏目ID;
             pageAction.ExecuteModal();
             // A confirmed add reloads the tree so the new column appears.
             pageAction.Form.Ok += delegate(object objectOk, CancelEventArgs eOk) { TreeReload(); };
         }

         public void DoMenuDel(object sender, EventArgs e)
         {
             // IsSelectNode must run first, because SelectedNode is dereferenced on the next line.
             IsSelectNode();
             IHashObject data = (IHashObject)Form.tree.SelectedNode.Data;
             if (data == null) UIUtils.CheckError(true, "请选择操作的栏目");
             // A column with child columns cannot be deleted. sonnumber is read with a default of
             // 0 when absent.
             if (data.GetValue<int>("sonnumber", 0) > 0)
             {
                 UIUtils.CheckError(true, "当前栏目包含子节点，禁止删除!");
             }
             // Deletion only happens after confirmation. The service then deletes by typeid and
             // returns a message, and the tree is reloaded from that message box's callback.
             MessageBoxConfirm.ConfirmOk(string.Format("是否确认删除『{0}』这个栏目? \r\n\r\n同时会将栏目下面的所有文章列表及权限删除！", data["name"]),
                delegate
                    {
                        Service.del(data["typeid"].ToString(), delegate(IHashObject result)
                                {
                                    MessageBox.Show(result["msg"].ToString(), delegate
                                            {
                                                TreeReload();
                                            });
                                });
                    });

         }

         
         public void DoMenuEdit(object sender, EventArgs e)
         {
             IsSelectNode();
             // The selected node is expanded before the edit page opens.
             Form.tree.SelectedNode.IsExpanded=true;
             PageAction pageAction = ObjectFactory.Create<PageAction>(typeof(BBS_ColModifyAction));
             // The edit page gets a clone of this page's parameters with typeid replaced, so its
             // changes to them do not touch this page's PageParams.
             IHashObject g = PageParams.Clone();
             g["typeid"] = ((IHashObject)Form.tree.SelectedNode.Data)["typeid"];
             pageAction.PageParams = g;
             pageAction.ExecuteModal();
             pageAction.Form.Ok += delegate(object objectOk, CancelEventArgs eOk) { TreeReload(); };
         }



        public void DoPurview(object sender, EventArgs e)
         {
             IsSelectNode();
             IHashObject data = (IHashObject)Form.tree.SelectedNode.Data;
             if (data != null)
             {
                 // s comes from the form's saved data, with the literal "001001" as the fallback
                 // when the key is missing.
                 string p = Form.SaveData().GetValue<string>("s", "001001");
                 PageAction pageAction = ObjectFactory.Create<PageAction>(typeof(BBS_ColRightAction));
                 pageAction.PageParams["c"] = this.PageParams["c"];
                 pageAction.PageParams["s"] = p ;
                 pageAction.PageParams["typeid"] = data["typeid"];
                 pageAction.PageParams["menuname"] = data["name"];
                 pageAction.ExecuteMDI();
             }
         }

        /// <summary>
        /// Raises the error message through UIUtils.CheckError when no tree node is selected.
        /// Callers invoke it before touching SelectedNode.
        /// </summary>
        private void IsSelectNode()
        {
            string Message = "请选择操作的栏目";
            if (Form.tree.SelectedNode == null) UIUtils.CheckError(true, Message);
        }
       

        public void DoChange(object sender, EventArgs e)
        {
            //重新分类树
            TreeReload();
        }
        private void TreeReload()
        {
            // The radio value is captured before the asynchronous call. This way PageParams["s"]
            // matches the tree that was actually requested, even if the selection changes while
            // the request is pending.
            object radioValue = Form.radioMenuList.Value;
            Service.GetTree(radioValue,
             obj =>
             {
                 Form.tree.DataSource = obj;
                 this.PageParams["s"] = radioValue;
             });
        }
        /// <summary>
        /// 排序操作
        /// </summary>
        public void DoMoveOrder_Click(object sender, EventArgs e)
        {
            PageAction pageAction = ObjectFactory.Create<PageAction>(typeof(BBS_ColAdjustSortOrder1Action));
            // The sort page works on a clone of the form's parameters, and a confirmed sort
            // reloads the tree.
            pageAction.PageParams = Form.PageParams.Clone();
            pageAction.ExecuteModal();
            pageAction.Form.Ok += delegate(object sendOk, CancelEventArgs eOk) { TreeReload(); };
        }


        /// <summary>
        /// 选中移动操作
        /// </summary>
        public void DoMove_Click(object sender, EventArgs e)
        {
            PageAction pageAction = ObjectFactory.Create<PageAction>(typeof(BBS_ColMoveAction));
            // CopyTo writes this page's parameters into the move page's existing PageParams
            // instead of replacing that object. Closing the move page refreshes the form rather
            // than reloading the tree from the service.
            this.PageParams.CopyTo(pageAction.PageParams);
            pageAction.ExecuteModal();
            pageAction.Form.Closed += (sender1, e1) => Form.Refresh();
        }

        /// <summary>
        /// 信息栏目阅读密码修改
        /// </summary>
        public void DoPasswordCheck(object sender, EventArgs e)
        {
            PageAction pageAction = ObjectFactory.Create<PageAction>(typeof(BBS_ColPasswordCheckViewAction));
            pageAction.PageParams = Form.PageParams.Clone();
            pageAction.ExecuteMDI();
        }
        
        /// <summary>
        /// 信息抽取调配
        /// </summary>
        public void DoMsgMove_Click(object sender, EventArgs e)
        {
            PageAction pageAction = ObjectFactory.Create<PageAction>(typeof(BBS_ColMessageMoveAction));
            pageAction.PageParams = Form.PageParams.Clone();
            pageAction.ExecuteModal();
        }

        /// <summary>
        /// 信息栏目阅读情况
        /// </summary>
        public void DoMessageView(object sender, EventArgs e)
        {
            PageAction pageAction = ObjectFactory.Create<PageAction>(typeof(BBS_ColMessageViewAction));
            pageAction.ExecuteMDI();
        }
   /// <summary>
        /// 单位内部通讯录
        /// </summary>
        public void DoSingle(object sender, EventArgs e) 
        {
            PageAction pageAction = ObjectFactory.Create<PageAction>(typeof(BBS_ColSinglePersonalAction));
            // The internal directory page opens with fixed c, s and typeid values instead of this
            // page's parameters.
            pageAction.PageParams["c"] = "001009";
            pageAction.PageParams["s"] = "001001";
            pageAction.PageParams["typeid"] = "00001";
            pageAction.ExecuteMDI();
        }

        /// <summary>
        /// Opened with no parameters set.
        /// </summary>
        public void DoArchitecture(object sender, EventArgs e) 
        {
            PageAction pageAction = ObjectFactory.Create<PageAction>(typeof(BBS_ColArchitectureAction));
            pageAction.ExecuteMDI();
        }
        
        public void DoLoginCheck(object sender, EventArgs e)
        {
            PageAction pageAction = ObjectFactory.Create<PageAction>(typeof(BBS_ColLoginCountCheckAction));
            pageAction.ExecuteMDI(); 
        }

        public void DoTemplate(object sender, EventArgs e)
         {
             PageAction pageAction = ObjectFactory.Create<PageAction>(typeof(BBS_ColTemplateListAction));
             // The template list also uses the fixed c and s values rather than this page's own.
             pageAction.PageParams["c"] = "001009";
             pageAction.PageParams["s"] = "001001";
             pageAction.ExecuteMDI();
         }

        /// <summary>
        /// 创作 BBS_ColMainAction  的新实例。
        /// </summary>
        /// <param name="form">要使用的 BBS_ColMainForm  窗体。</param>
        public BBS_ColMainAction(BBS_ColMainForm form) : 
                base(form)
        {
        }
        
        /// <summary>
        /// 创作 BBS_ColMainAction  的新实例。
        /// </summary>
        public BBS_ColMainAction()
        {
        }
        
        /// <summary>
        /// 创作窗体 BBS_ColMainForm。
        /// </summary>
        /// <returns>已创作的窗体。</returns>
        protected override BBS_ColMainForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<BBS_ColMainForm>("NewOA/BBS_ColMain.gaml");
        }
    }
}
