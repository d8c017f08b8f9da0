using System;
using System.Collections.Generic;
using System.Data;
using Galbenia.Web.Script;

namespace EvteVex.Selector
{
    /// <summary>
    /// 选择器条件树的公用函数
    /// </summary>
    public static class SelectorUtils
    {
        /// <summary>
        /// 把表中父ID为 parentId 的行加为 parentNode 的子节点，再逐层加它们的子行。
        /// parentId 为 null 时从根行开始：父ID为空或不是表中任一行ID的行。
        /// 节点数据同其它条件节点：checked、idfield 和本行的ID。
        /// </summary>
        public static void AddChildNode(DataTable table, TreeNodeData parentNode, object parentId, string idField, string parentField, string textField)
        {
            HashSet<string> ids = new HashSet<string>();
            foreach (DataRow row in table.Rows)
                ids.Add(Convert.ToString(row[idField]));

            foreach (DataRow row in table.Rows)
            {
                string parent = Convert.ToString(row[parentField]);
                bool isChild = parentId == null
                    ? string.IsNullOrEmpty(parent) || !ids.Contains(parent)
                    : parent == Convert.ToString(parentId);
                if (!isChild) continue;

                string id = Convert.ToString(row[idField]);
                TreeNodeData node = new TreeNodeData(Convert.ToString(row[textField]));
                node.Data = new HashObject(new string[] { "checked", "idfield", "data" }, new object[] { true, idField, id });
                parentNode.AddChild(node);
                if (id != parent)
                    AddChildNode(table, node, id, idField, parentField, textField);
            }
        }
    }
}
