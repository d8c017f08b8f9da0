using System.Data;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.Windows.Controls;
using Xunit;
using TreeNode = Galbenia.Windows.Controls.TreeNode;
using TreeNodeCollection = Galbenia.Windows.Controls.TreeNodeCollection;

namespace Tests.ClientFramework.Panel
{
    /// <summary>
    /// A tree's nodes: filled from a page service's tree data, then built, moved and taken apart
    /// by the pages (the tree view that shows them needs WPF, which Mono lacks).
    /// </summary>
    public class TreeNodeTests
    {
        [Fact]
        public void AServiceTreeBecomesNodesWithTheirRowsAndChildren()
        {
            // ItemClassifyService.GetTreeTable's answer, as the server writes it and the proxy reads it.
            DataTable table = new DataTable();
            table.Columns.Add("typeid", typeof(string));
            table.Columns.Add("parid", typeof(string));
            table.Columns.Add("fullname", typeof(string));
            table.Rows.Add("00001", "00000", "办公");
            table.Rows.Add("0000100001", "00001", "差旅");
            table.Rows.Add("00002", "00000", "生产");
            JavaScriptSerializer serializer = JavaScriptSerializer.CreateInstance();
            string json = serializer.Serialize(new DbTreeDataSource(table, "fullname", "typeid", "parid", "00000"));
            object treeData = WebServiceProxy.ToClient(serializer.DeserializeObject(json));

            TreeNodeCollection nodes = TreeNodeCollection.FromDataSource(treeData);

            Assert.Equal(new[] { "办公", "生产" }, System.Linq.Enumerable.Select(nodes, n => n.Text));
            TreeNode child = Assert.Single(nodes[0].ChildNodes);
            Assert.Equal("差旅", child.Text);
            Assert.Same(nodes[0], child.ParentNode);
            Assert.Equal("0000100001", ((Carpa.Collections.IHashObject)child.Data).GetValue<string>("typeid"));
            Assert.False(nodes[1].HasChildren);
        }

        [Fact]
        public void ChildrenKnowTheirParentAndLeaveIt()
        {
            var root = new TreeNode { Text = "全部" };
            var a = new TreeNode { Text = "A" };
            var b = new TreeNode { Text = "B" };
            root.UpdateChildNodes(new TreeNodeCollection { a });
            root.AppendChild(b);

            Assert.Same(root, b.ParentNode);

            a.Remove();
            Assert.Null(a.ParentNode);
            Assert.Equal(new[] { b }, root.ChildNodes);
        }
    }
}
