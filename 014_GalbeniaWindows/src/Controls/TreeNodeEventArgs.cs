using System;

namespace Galbenia.Windows.Controls
{
    public class TreeNodeRenderingEventArgs : EventArgs
    {
    }

    public class TreeNodeIsCheckedChangedEventArgs : EventArgs
    {
    }

    public class TreeNodeToggleExpandedEventArgs : EventArgs
    {
    }

    public class AfterTreeNodeToggleExpandedEventArgs : EventArgs
    {
    }

    public class TreeNodeKeyDownEventArgs : EventArgs
    {
    }

    public class TreeNodeBeginDragEventArgs : EventArgs
    {
    }

    public enum TreeNodeDropAction
    {
        Move,
    }

    public class TreeNodeDropEventArgs : EventArgs
    {
    }
}
