/*
 * Turns a flat DataTable of rows linked by id and parent id into a tree of nodes. Init first
 * groups all rows by their parent-id value in a Hashtable, then InitNode walks down from rootId,
 * creating one DbTreeNodeData per row and attaching it under its parent. The top-level nodes go to
 * the supplied rootNode, or to this object's own ChildNodes when none is given. Rows not reachable
 * from rootId are left out.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;

namespace Galbenia.Web.Script
{
    public class DbTreeDataSource : ITreeNode
    {
        public DbTreeDataSource(DataTable table, string textFieldName, string idFieldName, string parentIdFieldName, object rootId)
            : this(null, table, textFieldName, idFieldName, parentIdFieldName, rootId)
        {
        }

        private ITreeNode rootNode;
        private DataTable table;
        private string textFieldName;
        private string idFieldName;
        private string parentIdFieldName;
        private object rootId;
        private Hashtable tableCache;

        public DbTreeDataSource(ITreeNode rootNode, DataTable table, string textFieldName, string idFieldName, string parentIdFieldName, object rootId)
        {
            this.rootNode = rootNode;

            if (table == null)
            {
                throw new ArgumentNullException("table");
            }
            if (String.IsNullOrEmpty(textFieldName))
            {
                throw new ArgumentNullException("textFieldName");
            }
            if (String.IsNullOrEmpty(idFieldName))
            {
                throw new ArgumentNullException("idFieldName");
            }
            if (String.IsNullOrEmpty(parentIdFieldName))
            {
                throw new ArgumentNullException("parentIdFieldName");
            }
            if (rootId == null)
            {
                throw new ArgumentNullException("rootId");
            }

            this.table = table;
            this.textFieldName = textFieldName;
            this.idFieldName = idFieldName;
            this.parentIdFieldName = parentIdFieldName;
            // rootId is converted to the parent-id column's type so it equals the boxed keys read
            // from the rows; an int 0 would not match a long 0 key.
            this.rootId = Convert.ChangeType(rootId, table.Columns[parentIdFieldName].DataType);

            Init();
        }

        private void Init()
        {
            tableCache = new Hashtable();

            foreach (DataRow row in table.Rows)
            {
                object parentId = row[parentIdFieldName];
                // Rows with a null parent id are grouped under DBNull.Value; sibling order follows
                // row order in the table.
                IList<DataRow> rows = (IList<DataRow>)tableCache[parentId];
                if (rows == null)
                {
                    rows = new List<DataRow>();
                    tableCache[parentId] = rows;
                }
                rows.Add(row);
            }

            InitNode(rootNode ?? this, rootId);
        }

        private void InitNode(ITreeNode node, object parentId)
        {
            IList<DataRow> rows = (IList<DataRow>)tableCache[parentId];
            if (rows != null)
            {
                foreach (DataRow row in rows)
                {
                    DbTreeNodeData childNode = new DbTreeNodeData(row, textFieldName);
                    object childId = row[idFieldName];
                    // Descendants are built before the child is attached; ids must not form a
                    // cycle reachable from rootId, or this recursion does not end.
                    InitNode(childNode, childId);
                    node.ChildNodes.Add(childNode);
                }
            }
        }

        private TreeNodeCollection childNodes = new TreeNodeCollection();

        public TreeNodeCollection ChildNodes
        {
            get { return childNodes; }
        }

        public object GetScriptData()
        {
            return null;
        }
    }

    class DbTreeNodeData : TreeNodeData
    {
        /// <summary>
        /// The text column is cast to string, so a DBNull text value throws InvalidCastException.
        /// </summary>
        public DbTreeNodeData(DataRow row, string textFieldName)
            : base((string)row[textFieldName], DbHelper.DataRowToObject(row))
        {
        }
    }
}
