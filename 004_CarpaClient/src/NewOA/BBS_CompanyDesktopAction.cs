namespace CarpaClient.NewOA
{
    using System;
    using Carpa.Collections;
    using CarpaServer.NewOA.Proxy;
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Gaml;

    /// <summary>
    /// 公司桌面(菜单 OA管理➔公司桌面)：三棵栏目树，单击栏目在本页打开该栏目的文章列表
    /// (BBS_List 的【公司桌面】再回到本页)
    /// </summary>
    public class BBS_CompanyDesktopAction : PageAction<BBS_CompanyDesktopForm, BBS_CompanyDesktopServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
        }

        public void DoTreeNodeRendering(object sender, TreeNodeRenderingEventArgs e)
        {
            IHashObject nData = (IHashObject)e.Node.Data;
            e.Node.IsExpanded = true;
            e.TextColor = nData.GetValue<string>("fontcolor");
            e.Icon = "images/OA/" + OA_ColImg.ProcessImgExtension(nData["imgfilename"].ToString());
        }

        public void DoTreeNodeClick(object sender, EventArgs e)
        {
            TreeNode node = ((TreeView)sender).SelectedNode;
            if (node == null) return;
            IHashObject pars = Form.PageParams.Clone();
            pars["typeid"] = ((IHashObject)node.Data)["typeid"];
            Form.Refresh("~/NewOA/BBS_List.gaml", pars);
        }

        public BBS_CompanyDesktopAction(BBS_CompanyDesktopForm form) : base(form)
        {
        }

        public BBS_CompanyDesktopAction()
        {
        }

        protected override BBS_CompanyDesktopForm CreateForm()
        {
            return GamlReader.LoadForm<BBS_CompanyDesktopForm>("NewOA/BBS_CompanyDesktop.gaml");
        }
    }
}
