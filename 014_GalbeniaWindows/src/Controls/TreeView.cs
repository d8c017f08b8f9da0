using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Carpa.Collections;
using Galbenia.Windows.Common;

namespace Galbenia.Windows.Controls
{
    /// <summary>
    /// A tree of TreeNodes on an inner System.Windows tree view. Its nodes come from
    /// UpdateChildNodes or from DataSource: TreeNodes, or the server's tree data (a root object or
    /// a list of nodes, each {Text, Data, ChildNodes}). With IsCheckedField set the nodes show
    /// check boxes and keep their checks in that field of their data. Nodes can be dragged onto
    /// others where the tree allows drops and a TreeNodeBeginDrag handler lets the drag start.
    /// </summary>
    public class TreeView : Control, ITreeNodeOwner
    {
        readonly System.Windows.Controls.TreeView tree = new System.Windows.Controls.TreeView();
        readonly Dictionary<TreeNode, TreeViewItem> items = new Dictionary<TreeNode, TreeViewItem>();
        TreeNodeCollection childNodes = new TreeNodeCollection();
        object dataSource;
        TreeNode selectedNode;
        TreeNode dragNode;
        Point dragStart;

        public TreeView()
        {
            Content = tree;
            tree.SelectedItemChanged += delegate(object sender, RoutedPropertyChangedEventArgs<object> e)
            {
                TreeViewItem item = e.NewValue as TreeViewItem;
                ChangeSelection(item == null ? null : (TreeNode)item.Tag);
            };
            tree.AddHandler(MouseLeftButtonDownEvent, new MouseButtonEventHandler(OnNodeMouseDown), true);
            tree.AddHandler(MouseLeftButtonUpEvent, new MouseButtonEventHandler(OnNodeMouseUp), true);
            tree.AddHandler(KeyDownEvent, new KeyEventHandler(delegate(object sender, KeyEventArgs e)
            {
                EventHandler<TreeNodeKeyDownEventArgs> handler = TreeNodeKeyDown;
                if (selectedNode != null && handler != null) handler(this, new TreeNodeKeyDownEventArgs(selectedNode, e.Key));
            }), true);
            tree.PreviewMouseMove += OnDragMove;
            tree.Drop += OnDrop;
        }

        /// <summary>
        /// The top nodes.
        /// </summary>
        public TreeNodeCollection ChildNodes
        {
            get { return childNodes; }
        }

        /// <summary>
        /// The data the nodes were built from, as it was given.
        /// </summary>
        public object DataSource
        {
            get { return dataSource; }
            set
            {
                dataSource = value;
                UpdateChildNodes(TreeNodeCollection.FromDataSource(value));
            }
        }

        /// <summary>
        /// The field of the nodes' data that holds their checks.
        /// </summary>
        public string IsCheckedField { get; set; }

        public TreeNode SelectedNode
        {
            get { return selectedNode; }
            set
            {
                TreeViewItem item;
                if (value != null && items.TryGetValue(value, out item))
                {
                    for (TreeNode parent = value.ParentNode; parent != null; parent = parent.ParentNode) parent.IsExpanded = true;
                    item.IsSelected = true;
                    item.BringIntoView();
                }
                else
                {
                    if (value == null && selectedNode != null && items.TryGetValue(selectedNode, out item)) item.IsSelected = false;
                    ChangeSelection(value);
                }
            }
        }

        /// <summary>
        /// Raised before the selection moves, while SelectedNode is still the node selected
        /// before; a handler that sets Cancel keeps that node selected.
        /// </summary>
        public event EventHandler<SelectionBeforeChangeEventArgs> BeforeSelectionChange;

        public event EventHandler SelectionChanged;

        public event EventHandler TreeNodeClick;

        public event EventHandler TreeNodeDoubleClick;

        public event EventHandler<TreeNodeKeyDownEventArgs> TreeNodeKeyDown;

        /// <summary>
        /// Raised as each node is shown, to give it an icon or a colour.
        /// </summary>
        public event EventHandler<TreeNodeRenderingEventArgs> TreeNodeRendering;

        public event EventHandler<TreeNodeIsCheckedChangedEventArgs> TreeNodeIsCheckedChanged;

        public event EventHandler<TreeNodeToggleExpandedEventArgs> TreeNodeToggleExpanded;

        /// <summary>
        /// Raised when a drag of a node starts; it starts only if a handler clears Cancel.
        /// </summary>
        public event EventHandler<TreeNodeBeginDragEventArgs> TreeNodeBeginDrag;

        /// <summary>
        /// Raised when a node is dropped on another; the node moves there only if a handler clears
        /// Cancel.
        /// </summary>
        public event EventHandler<TreeNodeDropEventArgs> TreeNodeDrop;

        /// <summary>
        /// Puts nodes in place of the top nodes and shows them.
        /// </summary>
        public void UpdateChildNodes(TreeNodeCollection nodes)
        {
            childNodes = nodes ?? new TreeNodeCollection();
            foreach (TreeNode node in childNodes) node.ParentNode = null;
            items.Clear();
            tree.Items.Clear();
            foreach (TreeNode node in childNodes) tree.Items.Add(CreateItem(node));
            if (selectedNode != null && !items.ContainsKey(selectedNode)) ChangeSelection(null);
        }

        /// <summary>
        /// Selects the first node, in tree order, whose data has value in field, and returns it;
        /// null when there is none.
        /// </summary>
        public TreeNode LocateNode(string field, object value)
        {
            foreach (TreeNode node in AllNodes(childNodes))
            {
                IHashObject data = node.Data as IHashObject;
                object fieldValue = data == null ? null : data[field];
                if (fieldValue != null && value != null && fieldValue.ToString() == value.ToString())
                {
                    SelectedNode = node;
                    return node;
                }
            }
            return null;
        }

        /// <summary>
        /// The data of every node, in tree order, with the nodes' checks written to IsCheckedField.
        /// </summary>
        public IList SaveData()
        {
            List<object> rows = new List<object>();
            foreach (TreeNode node in AllNodes(childNodes))
            {
                IHashObject data = node.Data as IHashObject;
                if (data != null && !string.IsNullOrEmpty(IsCheckedField)) data[IsCheckedField] = node.IsChecked;
                if (node.Data != null) rows.Add(node.Data);
            }
            return rows;
        }

        void ITreeNodeOwner.OnNodeChanged(TreeNode node)
        {
            TreeViewItem item;
            if (items.TryGetValue(node, out item)) item.Header = CreateHeader(node);
        }

        void ITreeNodeOwner.OnNodeCheckedChanged(TreeNode node, bool oldValue)
        {
            IHashObject data = node.Data as IHashObject;
            if (data != null && !string.IsNullOrEmpty(IsCheckedField)) data[IsCheckedField] = node.IsChecked;
            ((ITreeNodeOwner)this).OnNodeChanged(node);
            EventHandler<TreeNodeIsCheckedChangedEventArgs> handler = TreeNodeIsCheckedChanged;
            if (handler != null) handler(this, new TreeNodeIsCheckedChangedEventArgs(node, oldValue));
        }

        void ITreeNodeOwner.OnNodeExpandedChanged(TreeNode node)
        {
            TreeViewItem item;
            if (items.TryGetValue(node, out item)) item.IsExpanded = node.IsExpanded;
            else OnToggleExpanded(node);
        }

        void ITreeNodeOwner.OnChildNodesChanged(TreeNode node)
        {
            TreeViewItem item;
            if (!items.TryGetValue(node, out item)) return;
            item.Items.Clear();
            foreach (TreeNode child in node.ChildNodes) item.Items.Add(CreateItem(child));
        }

        protected virtual void OnToggleExpanded(TreeNode node)
        {
            EventHandler<TreeNodeToggleExpandedEventArgs> handler = TreeNodeToggleExpanded;
            if (handler != null) handler(this, new TreeNodeToggleExpandedEventArgs(node));
        }

        /// <summary>
        /// The item of a node and of its children; the node's renderers run first.
        /// </summary>
        protected virtual TreeViewItem CreateItem(TreeNode node)
        {
            node.TreeView = this;
            IHashObject data = node.Data as IHashObject;
            if (data != null && !string.IsNullOrEmpty(IsCheckedField)) node.LoadChecked(data.GetValue<bool>(IsCheckedField, false));
            TreeViewItem item = new TreeViewItem { Tag = node };
            items[node] = item;
            item.Header = CreateHeader(node);
            foreach (TreeNode child in node.ChildNodes)
            {
                child.ParentNode = node;
                item.Items.Add(CreateItem(child));
            }
            item.IsExpanded = node.IsExpanded;
            RoutedEventHandler toggled = delegate(object sender, RoutedEventArgs e)
            {
                if (e.OriginalSource != item) return;
                node.LoadExpanded(item.IsExpanded);
                OnToggleExpanded(node);
            };
            item.Expanded += toggled;
            item.Collapsed += toggled;
            return item;
        }

        UIElement CreateHeader(TreeNode node)
        {
            TreeNodeRenderingEventArgs e = new TreeNodeRenderingEventArgs(node) { Icon = node.Icon };
            EventHandler<TreeNodeRenderingEventArgs> handler = TreeNodeRendering;
            if (handler != null) handler(this, e);
            NodeHeader header = new NodeHeader(node);
            if (!string.IsNullOrEmpty(IsCheckedField))
            {
                CheckBox check = new CheckBox { IsChecked = node.IsChecked, VerticalAlignment = VerticalAlignment.Center };
                check.Click += delegate { node.IsChecked = check.IsChecked == true; };
                header.Children.Add(check);
            }
            if (!string.IsNullOrEmpty(e.Icon))
            {
                header.Children.Add(new System.Windows.Controls.Image { Source = Primitives.ButtonBase.LoadImage(e.Icon), Stretch = Stretch.None, Margin = new Thickness(0, 0, 2, 0) });
            }
            TextBlock text = new TextBlock { Text = node.Text, VerticalAlignment = VerticalAlignment.Center };
            if (!string.IsNullOrEmpty(e.TextColor)) text.Foreground = ColorUtils.CreateSolidColorBrush(e.TextColor);
            header.Children.Add(text);
            return header;
        }

        void ChangeSelection(TreeNode node)
        {
            if (node == selectedNode) return;
            EventHandler<SelectionBeforeChangeEventArgs> before = BeforeSelectionChange;
            if (before != null)
            {
                SelectionBeforeChangeEventArgs e = new SelectionBeforeChangeEventArgs();
                before(this, e);
                if (e.Cancel)
                {
                    TreeViewItem item;
                    if (selectedNode != null && items.TryGetValue(selectedNode, out item)) item.IsSelected = true;
                    return;
                }
            }
            selectedNode = node;
            EventHandler handler = SelectionChanged;
            if (handler != null) handler(this, EventArgs.Empty);
        }

        /// <summary>
        /// The node whose own header (not its expander or children) holds the element.
        /// </summary>
        static TreeNode HeaderNodeOf(object element)
        {
            for (DependencyObject e = element as DependencyObject; e != null && !(e is TreeViewItem); e = e is Visual ? VisualTreeHelper.GetParent(e) : LogicalTreeHelper.GetParent(e))
            {
                NodeHeader header = e as NodeHeader;
                if (header != null) return header.Node;
            }
            return null;
        }

        void OnNodeMouseDown(object sender, MouseButtonEventArgs e)
        {
            TreeNode node = HeaderNodeOf(e.OriginalSource);
            dragNode = node;
            dragStart = e.GetPosition(tree);
            if (node == null || e.ClickCount != 2) return;
            EventHandler handler = TreeNodeDoubleClick;
            if (handler != null) handler(this, EventArgs.Empty);
        }

        void OnNodeMouseUp(object sender, MouseButtonEventArgs e)
        {
            dragNode = null;
            TreeNode node = HeaderNodeOf(e.OriginalSource);
            EventHandler handler = TreeNodeClick;
            if (node != null && node == selectedNode && handler != null) handler(this, EventArgs.Empty);
        }

        void OnDragMove(object sender, MouseEventArgs e)
        {
            if (dragNode == null || e.LeftButton != MouseButtonState.Pressed || !AllowDrop) return;
            Vector moved = e.GetPosition(tree) - dragStart;
            if (Math.Abs(moved.X) < SystemParameters.MinimumHorizontalDragDistance && Math.Abs(moved.Y) < SystemParameters.MinimumVerticalDragDistance) return;
            TreeNode node = dragNode;
            dragNode = null;
            TreeNodeBeginDragEventArgs args = new TreeNodeBeginDragEventArgs(node);
            EventHandler<TreeNodeBeginDragEventArgs> handler = TreeNodeBeginDrag;
            if (handler != null) handler(this, args);
            if (!args.Cancel) DragDrop.DoDragDrop(tree, new DataObject(typeof(TreeNode), node), DragDropEffects.Move);
        }

        void OnDrop(object sender, DragEventArgs e)
        {
            TreeNode node = e.Data.GetData(typeof(TreeNode)) as TreeNode;
            TreeNode target = HeaderNodeOf(e.OriginalSource);
            if (node == null || target == null) return;
            for (TreeNode parent = target; parent != null; parent = parent.ParentNode)
            {
                if (parent == node) return;
            }
            TreeNodeDropEventArgs args = new TreeNodeDropEventArgs(node, target);
            EventHandler<TreeNodeDropEventArgs> handler = TreeNodeDrop;
            if (handler != null) handler(this, args);
            if (args.Cancel || args.Action != TreeNodeDropAction.Move) return;
            node.Remove();
            target.ChildNodes.Add(node);
            target.UpdateChildNodes(target.ChildNodes);
        }

        static IEnumerable<TreeNode> AllNodes(IEnumerable<TreeNode> nodes)
        {
            foreach (TreeNode node in nodes)
            {
                yield return node;
                foreach (TreeNode child in AllNodes(node.ChildNodes)) yield return child;
            }
        }

        /// <summary>
        /// The header of a node's item: its check box, icon and text.
        /// </summary>
        sealed class NodeHeader : StackPanel
        {
            public NodeHeader(TreeNode node)
            {
                Node = node;
                Orientation = Orientation.Horizontal;
            }

            public TreeNode Node { get; private set; }
        }
    }
}
