using System.Collections.Generic;

namespace Galbenia.Web.Script.UI
{
    /// <summary>
    /// A menu built in code, for a DynamicMenu tag: each node becomes a menu item with its
    /// children under it.
    /// </summary>
    public class MenuNode
    {
        private readonly List<MenuNode> childNodes = new List<MenuNode>();

        public MenuNode()
        {
            Enabled = true;
        }

        public MenuNode(string text)
            : this()
        {
            Text = text;
        }

        public string Text { get; set; }
        public object Param { get; set; }
        public string Icon { get; set; }
        public string ShowPage { get; set; }
        public string NavigateUrl { get; set; }
        public bool BeginGroup { get; set; }
        public string OnClick { get; set; }
        public Shortcut Shortcut { get; set; }
        public bool Enabled { get; set; }

        public IList<MenuNode> ChildNodes { get { return childNodes; } }

        public MenuNode AddChild(string text)
        {
            MenuNode node = new MenuNode(text);
            childNodes.Add(node);
            return node;
        }

        public MenuNode AddChild(MenuNode node)
        {
            childNodes.Add(node);
            return node;
        }
    }

    /// <summary>
    /// The node above a menu's top-level items; it shows no item of its own.
    /// </summary>
    public class RootMenuNode : MenuNode
    {
    }

    /// <summary>
    /// Tells a page designer how to edit a property (what kind of name it takes).
    /// </summary>
    [System.AttributeUsage(System.AttributeTargets.Property)]
    public sealed class UIHintAttribute : System.Attribute
    {
        private readonly string uiHint;

        public UIHintAttribute(string uiHint)
        {
            this.uiHint = uiHint;
        }

        public string UIHint { get { return uiHint; } }
    }

    public static class UIHintText
    {
        public const string SkinFileName = "SkinFileName";
        public const string IconName = "IconName";
        public const string ImageName = "ImageName";
    }
}
