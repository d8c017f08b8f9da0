/*
 * Runs a page for managing report templates: a category tree beside a paged grid of templates.
 * Initialize sizes both controls and builds the tree from the server context's "TreeDataSource"
 * list. Once the tree has loaded it selects a default node, and doTreeViewChange refreshes the
 * grid for it. The do... handlers pass the selected node or row to child page actions through
 * PageParams and open them as modal dialogs. Most of them call the service asynchronously and
 * update the grid or tree in callbacks. After template changes, the tree is rebuilt from
 * GetReportCategoryDataSource and tree_Loaded selects the default node again.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Controls.Primitives;
using Galbenia.Windows.Gaml;
using CarpaClient.Plug;
using CarpaServer.UFO.Proxy;
using MessageBox = Galbenia.Windows.Common.MessageBox;

namespace CarpaClient.UFO
{
	/// <summary>
	/// Page action that ties the template manager form to its service proxy. Tree nodes carry their
	/// source HashObject in Data, and grid rows are read through SelectedRowData, so every handler
	/// works on whatever is selected at the moment it runs.
	/// </summary>
	public class UFOTempleManagerAction : PageAction<UFOTempleManagerForm, UFOTempleManagerServiceProxy>
	{
		PageAction report = ObjectFactory.Create<PageAction>(typeof(ReportAction));

		public UFOTempleManagerAction(UFOTempleManagerForm form) : base(form)
        {
        }

        public UFOTempleManagerAction()
        {
        }

        /// <summary>
        /// Loads the form layout from the UFO/UFOTempleManager.gaml resource instead of building
        /// controls in code.
        /// </summary>
        protected override UFOTempleManagerForm CreateForm()
		{
			return GamlReader.LoadForm<UFOTempleManagerForm>("UFO/UFOTempleManager.gaml");
		}

		public override void Initialize()
		{
			base.Initialize();
			
			// Sizes are taken from the host once, at initialization. For example, a host of 1000
			// by 800 gives the grid and tree a height of 560 and the grid a width of 780.
			Size size = UIUtils.ApplicationHostSize;
			
			Form.grid.Height = size.Height - 240;
			Form.tree.Height = size.Height - 240;
			Form.grid.Width = size.Width - 220;
			
			///以下是树的层级结构设置（一个根节点、多子分类的结构）
			BindTree(ServerContext["TreeDataSource"] as IList);
			// The default selection is made in the Loaded handler so that it runs after the nodes
			// bound just above exist in the control.
			Form.tree.Loaded += new RoutedEventHandler(tree_Loaded);
			
			((DataGrid)Form.grid).Columns["stypename"].IsVisible = AppUtilsClient.produceName != "V3";
		}
			
		///树 窗体加载完毕后，默认选中第一个节点“个人模板”
		void tree_Loaded(object sender, RoutedEventArgs e)
		{
			///树的下级默认选中“个人模板”
			Form.tree.SelectedNode = Form.tree.ChildNodes[0].ChildNodes[0];
			// Calls the selection handler directly so the grid contents and button states match
			// the default node. This assumes the first root has at least one visible child.
			doTreeViewChange(sender, e);
		}
		
		///设置按钮的状态
		private void SetBtnState(bool b)
		{
			// Every button listed here gets the same enabled state. Form.btnDelete is held as
			// btnDivCaption and Form.btnSj as btnDesign.
			Button btnAdd = Form.btnAdd;
			Button btnImport = Form.btnImport;
			Button btnDivCaption = Form.btnDelete;
			Button btnModify = Form.btnEdit;
			Button btnShare = Form.btnShare;
			Button btnDesign = Form.btnSj;
			Button btnQxShare = Form.btnQxShare;

			btnAdd.IsEnabled = b;
			btnQxShare.IsEnabled = b;
			
			btnImport.IsEnabled = b;
			
			btnDesign.IsEnabled = b;
			btnShare.IsEnabled = b;
			btnModify.IsEnabled= b;
			btnDivCaption.IsEnabled = b;
		}
		
		///绑定树结构
		private void BindTree(IList list)
		{
			// Builds a fresh collection and replaces all of the tree's nodes with it, which also
			// drops the current selection. That is why callers run tree_Loaded after rebinding.
			TreeNodeCollection tree = new TreeNodeCollection();
			// Each list element is cast to HashObject by the foreach. Only items whose
			// parenttypeid is "root" become top nodes; they are expanded and get their subtrees
			// from GetChildNode.
			foreach (HashObject obj in list)
			{
				string parenttypeid = obj.GetValue<string>("parenttypeid", string.Empty);
				///根据指标构建树结构
				if(parenttypeid == "root")
				{
					TreeNode node = new TreeNode();
					node.IsExpanded = true;
					node.Text = obj.GetValue<string>("name", string.Empty);
					node.Data = obj;
					node.UpdateChildNodes(GetChildNode(obj.GetValue<string>("typeid", string.Empty), list));
					tree.Add(node);
				}
			}
			Form.tree.UpdateChildNodes(tree);
		}
		
		///获取树节点的所有子节点
		private TreeNodeCollection GetChildNode(string parid, IList list)
		{
			// Recursively collects the children of parid by scanning the whole list once per node.
			// The parenttypeid links must not form a cycle, or the recursion never ends.
			TreeNodeCollection ChildNode = new TreeNodeCollection();
			
			foreach (HashObject obj in list)
			{							
				// Items with isshares equal to 1 are shown to every user. Other items appear only
				// when their etypeid equals the current user ID or the user ID is "00001".
				// Example: under a root with typeid "1", a shared child is always listed, while a
				// child owned by another user is listed only for "00001".
				if (obj.GetValue<int>("isshares", 0) == 1)
				{
					string parenttypeid = obj.GetValue<string>("parenttypeid", string.Empty);
					if (parenttypeid == parid)
					{
						TreeNode node = new TreeNode();
						
						///系统分类“系统模板”默认选中
						if (obj.GetValue<string>("name", string.Empty) == "系统模板")
						{
							node.IsChecked = true;
						}
						
						node.Text = obj.GetValue<string>("name", string.Empty);
						node.Data = obj;
						ChildNode.Add(node);
						// The node is added first and its own children are filled in by recursing
						// on its typeid, so the depth of the tree follows the parenttypeid chain.
						node.UpdateChildNodes(GetChildNode(obj.GetValue<string>("typeid", string.Empty), list));
					}
					// Shared items skip the owner test below, so they are never added twice.
					continue;
				}
				
				string etypeid = obj.GetValue<string>("etypeid", string.Empty);
				if (etypeid == UserInfo.UserID || UserInfo.UserID == "00001")
				{
					string parenttypeid = obj.GetValue<string>("parenttypeid", string.Empty);
					///根据指标构建树结构
					if (parenttypeid == parid)
					{
						TreeNode node = new TreeNode();
						
						///系统分类“系统模板”默认选中
						if (obj.GetValue<string>("name", string.Empty) == "系统模板")
						{
							node.IsChecked = true;
						}
						
						node.Text = obj.GetValue<string>("name", string.Empty);
						node.Data = obj;
						ChildNode.Add(node);
						node.UpdateChildNodes(GetChildNode(obj.GetValue<string>("typeid", string.Empty), list));
					}
				}
			}
			
			return ChildNode;
		}
		
		///当点击右键目录类别进行增加分类时，点击要获得目录类别的根节点时使用这个方法
		private TreeNode GetRootNode(TreeNode tr)
		{
			// Walks up ParentNode links until it reaches a node whose data has parenttypeid
			// "root", for example grandchild to child to root. The starting node must not itself
			// be a root, because a root has no parent to read; doAddTemple rejects roots before
			// calling this.
			TreeNode tr1 = new TreeNode();
			tr1 = tr.ParentNode;
			IHashObject hashobj = tr1.Data as HashObject;
			if (hashobj.GetValue<string>("parenttypeid", string.Empty) == "root")
			{
				return tr1;
			}
			return GetRootNode(tr1);
		}

		///点击目录类别时，Grid的数据也要发生变化
		public void doTreeViewChange(object sender, EventArgs e)
		{
			// Nothing happens while no node is selected.
			TreeNode node = Form.tree.SelectedNode;
			if (node == null)
			{
				return;
			}
			
			HashObject selectedNodeData = node.Data as HashObject;

			// The two listed typeids label the design button "设计模板" and disable the edit buttons.
			// For any other node, the buttons are enabled and relabeled only when the grid
			// currently holds rows, which is read before the pager refresh below.
			if (selectedNodeData.GetValue<string>("typeid") == ("0000100001") || selectedNodeData.GetValue<string>("typeid") == ("0000200001"))
			{
				(Form.btnSj as ButtonBase).Text = "设计模板";
				SetBtnState(false);
			}
			else if (((DataGrid)Form.grid).SaveData().Count > 0)
			{
				(Form.btnSj as ButtonBase).Text = "设计报表";
				SetBtnState(true);
			}
			
			((DataGrid)Form.grid).Pager.Refresh(selectedNodeData);
		}

		///增加一级分类
		public void doAddCategory(object sender, EventArgs e)
		{
			// The selected node becomes the parent of the new category: its text, typeid and
			// systype are passed to the dialog.
			TreeNode selectNode = Form.tree.SelectedNode;
			
			UFOCategoryAction pageAction = ObjectFactory.Create<UFOCategoryAction>(typeof(UFOCategoryAction));
			pageAction.PageParams["actionType"] = "新增";
			pageAction.PageParams["parentName"] = selectNode.Text;
			pageAction.PageParams["parid"] = (selectNode.Data as HashObject).GetValue<string>("typeid", string.Empty);
			pageAction.PageParams["systype"] = (selectNode.Data as HashObject).GetValue<string>("systype", string.Empty);
			// On OK, the node built by the dialog is appended under the selected node, so the tree
			// is updated in place without a rebind.
			pageAction.Form.Ok += delegate(object sender_, CancelEventArgs e_)
			{
				///解决：在一级目录下添加二级目录不能很好的分层中断（在一级目录下新增二级目录时，树的层级显示不正确）的问题
				selectNode.AppendChild(pageAction.GetTreeNode);
			};
			
			pageAction.ExecuteModal();
		}

		///删除目录分类
		public void doDeleteCategory(object sender, EventArgs e)
		{
			TreeNode selectNode = Form.tree.SelectedNode;
			HashObject obj = selectNode.Data as HashObject;
			
		    // A category whose typeid is "00000" is treated as the root and refused.
		    UIUtils.CheckError(obj.GetValue<string>("typeid", string.Empty) == "00000", "类别【" + selectNode.Text + "】为根节点，不能删除！");

			MessageBoxConfirm.ConfirmOk("确定删除分类【"+ selectNode.Text+"】？", ()=>
                                        {
                    Service.DeleteCategory(
                        obj.GetValue<string>("typeid", string.Empty), 
                        delegate(string rs)
                        {
						    // The service answers with a code string. "NC" means the category has
						    // subcategories and "N" means it holds templates, and each is routed
						    // to CheckError. After those checks, a success message is shown and
						    // the node is removed locally.
						    UIUtils.CheckError(rs == "NC", "类别【" + selectNode.Text + "】下有子分类，不能删除！");
							UIUtils.CheckError(rs == "N", "类别【" + selectNode.Text + "】下已有报表模板，不能删除！");
							MessageBox.Show("删除成功！");
							selectNode.Remove();
                        });
                    
                    });
                    }
		
		///打开设计报表
		public void doOpen(object sender, EventArgs e)
		{
			IHashObject selectItem= ((DataGrid)Form.grid).SelectedRowData;
			if(selectItem == null) return;
		
			// The existence check runs on the server, so all the following logic happens in the
			// callback.
			Service.IsExsite(selectItem.GetValue<int>("id"), delegate(bool bl)
                         {
				// For templates with classid 1 the existence result is ignored. For any other
				// template, a missing one is reported and its row is removed from the grid.
				if (selectItem.GetValue<int>("classid") != 1 && !bl)
				{
					MessageBox.Show("模板已被删除，不能设计该模板！");
					((DataGrid)Form.grid).DeleteSelectedRow();
					return;
				}				
				PageAction pageAction = null;

				// Picks the designer page. When produceName is "V3", UFOPageAction is used with
				// stypeid "00001". Otherwise, classid "1" opens UFOPageAction directly and any
				// other classid goes through UFOStypeSelectorAction first.
				if (AppUtilsClient.produceName == "V3")
				{
					pageAction = ObjectFactory.Create<PageAction>(typeof(UFOPageAction));
					pageAction.PageParams["stypeid"] = "00001";
				}
				else if ((selectItem as Carpa.Collections.HashObject).GetValue<string>("classid", string.Empty) == "1")
				{
				    pageAction = ObjectFactory.Create<PageAction>(typeof(UFOPageAction));
				}
				else
				{
					pageAction = ObjectFactory.Create<PageAction>(typeof(UFOStypeSelectorAction));
				}
				
				
				///1：行业报表；2：区域（个性）报表；modeid==1：行业报表（跟主城高协同步）；modeid==5：高协报表
				int modeid = selectItem.GetValue<int>("modeid");
				
				// Normalizes the mode: 1 and 5 are kept and any other value becomes 2. For
				// example, a modeid of 3 is passed as typeid 2, while the raw modeid is still
				// passed separately below.
				if (modeid != 1 && modeid != 5)
				{
					modeid = 2;
				}
				
				pageAction.PageParams["typeid"] = modeid;
				
				pageAction.PageParams["templeID"] = selectItem["id"];
				pageAction.PageParams["templeName"] = selectItem["templename"];
				pageAction.PageParams["actionType"] = "open";
				pageAction.PageParams["createetypeid"] = selectItem["createetypeid"];
				pageAction.PageParams["classid"] = selectItem["classid"];
				pageAction.PageParams["templecategoryID"] = selectItem["templecategoryid"];
				pageAction.PageParams["modeid"] = selectItem["modeid"];
				
				pageAction.ExecuteModal();
                         });
		}
		
		///双击“模板列表”中的行的事件
		public void doRowClick(object sender, EventArgs e)
		{
			try{
				IHashObject selectItem= ((DataGrid)Form.grid).SelectedRowData;
				if(selectItem == null) return;

				Service.IsExsite(selectItem.GetValue<int>("id"), delegate(bool bl)
				                 {
					if (selectItem.GetValue<int>("classid") != 1 && !bl)
					{
						MessageBox.Show("模板已被删除，不能打开！");
						((DataGrid)Form.grid).DeleteSelectedRow();
						return;
					}
				PageAction pageAction = null;
				
				if (AppUtilsClient.produceName == "V3")
				{
					pageAction = ObjectFactory.Create<PageAction>(typeof(UFOPageAction));
					pageAction.PageParams["stypeid"] = "00001";
				}
				else
				{
					// b is true when the template's classid is not "1" and it has no stypename.
					// Such a template goes to the selector page; otherwise its own stypeid is
					// passed straight to UFOPageAction. Example: classid "2" with an empty
					// stypename opens the selector.
					bool b = selectItem.GetValue<string>("classid", string.Empty) != "1" &&
						string.IsNullOrEmpty(selectItem.GetValue<string>("stypename", string.Empty));
					
					if (b)
					{
						pageAction = ObjectFactory.Create<PageAction>(typeof(UFOStypeSelectorAction));
					}
					else
					{
						pageAction = ObjectFactory.Create<PageAction>(typeof(UFOPageAction));
						pageAction.PageParams["stypeid"] = selectItem["stypeid"];
					}
				}
				
				///1：行业报表；2：区域（个性）报表；modeid==1：行业报表（跟主城高协模板代优汇集同步）；modeid==5：高协报表
				int modeid = selectItem.GetValue<int>("modeid");
				
				if (modeid != 1 && modeid != 5)
				{
					modeid = 2;
				}
				
				pageAction.PageParams["typeid"] = modeid;
		
				pageAction.PageParams["templeID"] = selectItem["id"];
				pageAction.PageParams["templeName"] = selectItem["templename"];
				pageAction.PageParams["actionType"] = "open";
				pageAction.PageParams["createetypeid"] = selectItem["createetypeid"];
				pageAction.PageParams["classid"] = selectItem["classid"];
				pageAction.PageParams["templecategoryID"] = selectItem["templecategoryid"];
				pageAction.PageParams["modeid"] = selectItem["modeid"];
				
				pageAction.ExecuteModal();
				                 });
			   }
		       catch(Exception ex)
			   {
				   // Exceptions raised while reading the selection or starting the call are shown
				   // to the user as a message.
				   UIUtils.ShowMessage(ex.Message);
			   }                       
		}

		///如果想更新tree的节点需要使用这个方法
		public void doModiyCategory(object sender, EventArgs e)
		{
            // The selected node must have a parent, because the parent's text is passed as
            // parentName.
            TreeNode selectNode = Form.tree.SelectedNode;

			UFOCategoryAction pageAction = ObjectFactory.Create<UFOCategoryAction>(typeof(UFOCategoryAction));
			pageAction.PageParams["parentName"] = selectNode.ParentNode.Text;
			pageAction.PageParams["parid"] = (selectNode.Data as HashObject).GetValue<string>("parenttypeid", string.Empty);
			pageAction.PageParams["name"] = (selectNode.Data as HashObject).GetValue<string>("name", string.Empty);
			pageAction.PageParams["typeid"] = (selectNode.Data as HashObject).GetValue<string>("typeid", string.Empty);
			pageAction.PageParams["systype"] = (selectNode.Data as HashObject).GetValue<string>("systype", string.Empty);

			pageAction.PageParams["actionType"] = "修改";
			// On OK, only the node's text is replaced with the dialog's new name; its Data is left
			// as it was.
			pageAction.Form.Ok += delegate(object sender_, CancelEventArgs e_)
			{
				selectNode.Text = pageAction.newTreeName;
			};
			
			pageAction.ExecuteModal();
			               
		}
		
		///增加模板
		public void doAddTemple( object sender, EventArgs e )
		{
			TreeNode selectNode = Form.tree.SelectedNode;
			IHashObject selectIndex = selectNode.Data as HashObject;

			// Templates can only be created under a category, not directly under a root node.
			UIUtils.CheckError(selectIndex.GetValue<string>("parenttypeid", string.Empty) == "root", 
			                   "只能在子节点下面新建模板或者报表！");

			// The root above the selection supplies the mode name and id, and the selected node
			// supplies the category name, id and systype.
			TreeNode rootNode = GetRootNode(selectNode);
			
			PageAction pageAction = ObjectFactory.Create<PageAction>(typeof(UFOTempleInfoAction));
			pageAction.PageParams["modename"] = rootNode.Text;
			pageAction.PageParams["modelid"] = (rootNode.Data as HashObject).GetValue<string>("typeid", string.Empty);

			pageAction.PageParams["categoryname"] = selectIndex.GetValue<string>("name", string.Empty);
			pageAction.PageParams["categoryid"] = selectIndex.GetValue<string>("typeid", string.Empty);
			pageAction.PageParams["systype"] = selectIndex.GetValue<string>("systype", string.Empty);

			pageAction.PageParams["actionType"] = "新建";
			pageAction.ExecuteModal();
		}
		
		///修改模板名称
		public void doModifyTemple( object sender, EventArgs e )
		{
			IHashObject selectData = ((DataGrid)Form.grid).SelectedRowData;
			if (selectData == null) return;
			
			// Templates with classid 1 cannot be edited. Only their creator, compared with the
			// trimmed user ID, or user "00001" may change a template.
			UIUtils.CheckError(selectData.GetValue<int>("classid") == 1,
			                   "系统模板不能修改！");
			                   
			UIUtils.CheckError(UserInfo.UserID.Trim() != selectData["createetypeid"].ToString() && UserInfo.UserID != "00001",
			                   "您不是模板【"+selectData["templename"]+ "】的创建人，不能修改！");
			Service.IsExsite(selectData.GetValue<int>("id"), delegate(bool bl)
                             {
                             	if (selectData.GetValue<int>("classid") != 1 && !bl)
	{
		MessageBox.Show("模板已被删除，不能打开！");
		((DataGrid)Form.grid).DeleteSelectedRow();
		return;
	}
	PageAction pageAction = ObjectFactory.Create<PageAction>(typeof(UFOTempleInfoAction));
	// All fields of the grid row are copied into PageParams, so the info page receives the row as
	// it appears in the grid.
	selectData.CopyTo(pageAction.PageParams);
	pageAction.ExecuteModal();
	
	pageAction.Form.Ok += delegate(object sender1, CancelEventArgs e1)
	{
		string typeid = selectData["templecategoryid"].ToString();
		///“网站栏目”、“学前教育专用”、“高协模板”类别的模板显示模板 000010000200002  000010000200001  000010000200003				
		if (typeid.Trim() != "000010000200002" && typeid.Trim() != "000010000200001" && typeid.Trim() != "000010000200003")
		{
			// Outside the three category ids listed above, the tree is reloaded from the server
			// and the default node is selected again.
			Service.GetReportCategoryDataSource(treeData =>
			                                    {
			                                    	BindTree(treeData);
			                                    	// Rebinding replaces all nodes, so the default node
			                                    	// is reselected and the grid refreshed directly.
			                                    	tree_Loaded(Form.tree, null);
			                                    });
		}
	};
	new ActionFormEvent().doClosedRefreshPage(Form.grid, pageAction);
                             });                   
		}
		
		///删除模板
		public void doDeleteTemple( object sender, EventArgs e )
		{
			IHashObject selectGrid = ((DataGrid)Form.grid).SelectedRowData;
			if(selectGrid == null) return;
			// Deletion has the same guards as modification: templates with classid 1 and templates
			// created by other users are refused, except for user "00001".
			UIUtils.CheckError(selectGrid.GetValue<int>("classid") == 1,
			                   "系统模板不能删除！");
			                   
	
			UIUtils.CheckError(UserInfo.UserID.Trim() != selectGrid["createetypeid"].ToString() && UserInfo.UserID != "00001",
			                   "您不是模板【"+selectGrid["templename"]+ "】的创建人，不能删除！");
			
	
			Service.IsExsite(selectGrid.GetValue<int>("id"), delegate(bool bl)
			                 {
				// A template that no longer exists on the server is removed from the grid without
				// a prompt.
				if (!bl && selectGrid.GetValue<int>("classid") != 1)
				{
					((DataGrid)Form.grid).DeleteSelectedRow();
					return;
				}

				MessageBoxConfirm.ConfirmOk("确定删除模板【"+selectGrid["templename"]+ "】？", delegate
				                            {
				                            	// The server gets the template's id, name and
				                            	// category. Its boolean result decides between a
				                            	// success message and the in-use message.
				                            	Service.DeleteTemple(selectGrid.GetValue<int>("id"), selectGrid["templename"].ToString(), selectGrid["templecategoryid"].ToString(), delegate(bool b)
				                            	                     {
				                            	                     	// After the success message, the tree is rebuilt
				                            	                     	// unless the category is one of the three excluded
				                            	                     	// ids.
				                            	                     	if (b)	MessageBox.Show("删除模板成功！", delegate
				                            	                     	                {
				                            	                     	                	string typeid = selectGrid["templecategoryid"].ToString();
				                            	                     	                	///“网站栏目”、“学前教育专用”、“高协模板”类别的模板显示模板 000010000200002  000010000200001  000010000200003
				                            	                     	                	if (typeid.Trim() != "000010000200002" && typeid.Trim() != "000010000200001" && typeid.Trim() != "000010000200003")
				                            	                     	                	{
				                            	                     	                		Service.GetReportCategoryDataSource(treeData =>
				                            	                     	                		                                    {
				                            	                     	                		                                    	BindTree(treeData);
				                            	                     	                		                                    	tree_Loaded(Form.tree, null);
				                            	                     	                		                                    });
				                            	                     	                	}
				                            	                     	                });	
				                            	                     	else	UIUtils.CheckError(true, "此模板有正在使用的报表，不能删除！");	
				                            	                     });                                                       
				                            });
			                 });
		}
		
		/// <summary>
		/// 模板分享
		/// </summary>
		public void doShare( object sender, EventArgs e )
		{
			IHashObject selectObject = ((DataGrid)Form.grid).SelectedRowData;
			if(selectObject == null) return;
			UIUtils.CheckError(selectObject.GetValue<int>("classid") == 1,
			                   "系统模板不能更改！");
			UIUtils.CheckError(UserInfo.UserID.Trim() != selectObject["createetypeid"].ToString() && UserInfo.UserID != "00001",
			                   "对不起！您不是模板【"+selectObject["templename"]+"】的创建人！");
			// The clicked button's Tag sets the direction: "1" shares the template and any other
			// value cancels sharing. The same Tag is sent as isshare.
			Button btn = sender as Button;
			HashObject par = new HashObject();
			par["id"] = selectObject["id"];
			par["isshare"] = btn.Tag;

            MessageBoxConfirm.ConfirmOk(string.Format("确定{0}模板【{1}】？", btn.Tag.ToString() == "1" ? "分享" : "取消分享", selectObject["templename"]), delegate
			{
				Service.doUpdate_ShareOrNot_Templet(par, delegate(IHashObject result)
				                                    {
					// Only "ok" and "error" result types are handled; any other type does nothing.
					switch (result["type"].ToString())
					{
						case "ok":
							MessageBox.Show(string.Format("{0}成功！", btn.Tag.ToString() == "1" ? "分享" : "取消分享"));
							// The row's isshare and share fields are updated in place and the
							// share and cancel-share buttons swap visibility, so the grid shows
							// the change without a reload.
							selectObject["isshare"] = btn.Tag;
							
							if (btn.Tag.ToString() == "1")
							{
								selectObject["share"] = "是";
								Form.btnShare.IsVisible = false;
								Form.btnQxShare.IsVisible = true;
							}
							else
							{
								selectObject["share"] = "否";
								Form.btnShare.IsVisible = true;
								Form.btnQxShare.IsVisible = false;
							}
							
							((DataGrid)Form.grid).ModifySelectedRowData(selectObject);
							
							break;
						case "error":
							MessageBox.Show(result["message"].ToString());
							break;
					}
				});
							
			});
		}

		/// <summary>
		/// 模板复制
		/// </summary>
		public void doCopy( object sender, EventArgs e )
		{
			// The tree node's data is captured before the asynchronous calls, so the grid refresh
			// after copying uses the category that was selected when the button was clicked.
			TreeNode tnode = Form.tree.SelectedNode;
			HashObject obj = tnode.Data as HashObject;
			
			IHashObject selectItem = ((DataGrid)Form.grid).SelectedRowData;
			if(selectItem == null) return;
			
			Service.IsExsite(selectItem.GetValue<int>("id"), delegate(bool bl)
			                 {
				if (selectItem.GetValue<int>("classid") != 1 && !bl)
				{
					MessageBox.Show("模板已被删除，不能复制！");
					((DataGrid)Form.grid).DeleteSelectedRow();
					return;
				}
				
				MessageBoxConfirm.ConfirmOk("确定复制模板【"+selectItem["templename"]+ "】？", delegate
				                            {
				                            	// The copy request carries the template's id, name,
				                            	// category id and classid. A false result shows
				                            	// nothing.
				                            	Service.CopyTemple(selectItem.GetValue<int>("id"), selectItem.GetValue<string>("templename"), selectItem.GetValue<string>("templecategoryid", string.Empty), selectItem.GetValue<int>("classid"), delegate(bool b)
				                            	                   {
				                            	                   	if (b) MessageBox.Show("复制模板成功！", delegate
				                            	                   	                       {
				                            	                   	                       	((DataGrid)Form.grid).Pager.Refresh(obj);
				                            	                   	                       });
				                            	                   });
				                            });
			                 });
		}
		

		///选择行的事件
		public void doGridChange( object sender, EventArgs e )
		{
			// Templates with classid 1 disable all edit buttons, and any other selected row
			// enables them. With no selection the buttons keep their current state.
			IHashObject selectGrid = ((DataGrid)Form.grid).SelectedRowData;
			if(selectGrid!=null)
			{
				if(selectGrid.GetValue<int>("classid") == 1)
					SetBtnState(false);
				else
					SetBtnState(true);
			}
					
			
			// Only one of the share and cancel-share buttons is visible at a time. The choice
			// follows the row's isshare flag, and share is shown when nothing is selected.
			if(selectGrid == null)
			{
				Form.btnShare.IsVisible = true;
				Form.btnQxShare.IsVisible = false;
			}
			else if(selectGrid.GetValue<int>("isshare", 0) == 1)
			{
				Form.btnShare.IsVisible = false;
				Form.btnQxShare.IsVisible = true;
			}
			else
			{
				Form.btnShare.IsVisible = true;
				Form.btnQxShare.IsVisible = false;
			}
		}
		
		///新建模板方法
		public void doAdd(object sender, EventArgs e)
		{
			// Opens the info page to create a template in the "个人模板" category. The parent id is
			// the selected tree node's typeid, so a node must be selected.
			PageAction pageAction = ObjectFactory.Create<PageAction>(typeof(UFOTempleInfoAction));
			pageAction.PageParams["actionType"] = "新建";
			
			///个人模板
			pageAction.PageParams["categoryname"] = "个人模板";
			pageAction.PageParams["createetypename"] = UserInfo.UserName;
			pageAction.PageParams["parenttypeid"] = (Form.tree.SelectedNode.Data as IHashObject).GetValue<string>("typeid");
			pageAction.ExecuteModal();

			// On OK, the tree is reloaded from the server and the default node is selected again.
			pageAction.Form.Ok += delegate(object sender1, CancelEventArgs e1)
			{
				///获取树的数据
				Service.GetReportCategoryDataSource(treeData =>
				                                    {
				                                    	BindTree(treeData);
				                                    	tree_Loaded(Form.tree, null);
				                                    });
			};
		}

		///模板模块之间的报表导入
		///导入报表
		public void doImport(object sender, EventArgs e)
		{
			IHashObject data = ((DataGrid)Form.grid).SelectedRowData;
			
			// Nothing happens when no row is selected or the row has no fields. Only the row's id
			// is passed to the upload page.
			if(data == null || data.Count <= 0) return;
			MessageBoxConfirm.ConfirmOk("确定要为该模板导入样式,\n\n[ 确定 ]即导入模板  [ 取消 ] 即放弃导入模板", ()=>
                   	{
				PageAction pageAction = ObjectFactory.Create<PageAction>(typeof(UFO_TempletUpLoadAction));
				pageAction.PageParams["id"] = data["id"];
				pageAction.ExecuteModal();	
                   	});
		}

		///模板模块之间的报表导出
		public void doExport(object sender, EventArgs e)
		{
			IHashObject data = ((DataGrid)Form.grid).SelectedRowData;

			if(data == null || data.Count <= 0) return;
			
			MessageBoxConfirm.ConfirmOk("确定要导出该报表模板,\n\n[ 确定 ]即导出模板  [ 取消 ] 即放弃导出模板", delegate
			                            {
				// The whole selected row is sent to the service. An "ok" result carries the file
				// path, and an "error" result carries a message.
				Service.DoExport(data, delegate(IHashObject result)
				                 {
					switch (result["type"].ToString())
					{
						case "ok":
							// The returned path is appended to the download page URL as the
							// filename parameter.
							Galbenia.Windows.Controls.BrowserUtils.Navigate("~/Vch/ExplainTextFileDownload.gspx?filename=" + ((IDictionary<string, object>)result)[ "filepath"] );
							
							// File.Exists and File.Delete run against this client's file system,
							// using the path returned by the service.
							if (System.IO.File.Exists(result.GetValue<string>( "filepath" )))    
							{           System.IO.File.Delete(result.GetValue<string>( "filepath" ));    
		                      
							}

							break;
						case "error":
							// The service's error message is passed to CheckError with a true
							// condition.
							UIUtils.CheckError(true, result["message"].ToString());

							break;
					}
				});
			                            });
		}
	}
}
