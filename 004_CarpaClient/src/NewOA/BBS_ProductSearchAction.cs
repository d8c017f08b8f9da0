using System;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.NewOA.Proxy;

namespace CarpaClient.NewOA
{
    /// <summary>
    /// 产品查询条件：查询字段(产品名称、作者、产品编号)和产品目录由服务端给出；确定后条件写入页面参数，
    /// 产品列表(BBS_ProductListAction)在本窗口关闭时取回页面参数并刷新。
    /// </summary>
    public class BBS_ProductSearchAction : PageAction<BBS_ProductSearchForm, BBS_ProductSearchServiceProxy>
    {
        public BBS_ProductSearchAction(BBS_ProductSearchForm form) : base(form) { }

        public BBS_ProductSearchAction() { }

        protected override BBS_ProductSearchForm CreateForm()
        {
            return GamlReader.LoadForm<BBS_ProductSearchForm>("NewOA/BBS_ProductSearch.gaml");
        }

        public void doSel(object sender, EventArgs e)
        {
            IHashObject data = Form.SaveData();
            foreach (string key in data.Keys)
            {
                PageParams[key] = data[key];
            }
            Form.DoOk();
        }
    }
}
