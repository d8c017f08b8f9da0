using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Controls;
using System.Xml.Linq;
using Carpa.Collections;
using Galbenia.Web.Script.Proxy;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;

namespace Galbenia.Windows.Gaml
{
    /// <summary>
    /// Builds forms from their views. A .gaml view is XML: the root element stands for the form
    /// (its attributes set the form's properties), each element below it is a control, by its tag
    /// (TagLibrary: no prefix for the framework's controls, "prefix:Tag" for a registered library),
    /// each attribute sets the control's property of that name, "Name" names it in the form, and
    /// child elements go into the control's content ("Type.Property" elements into that property).
    /// The view comes from the server (SilverlightService.GetResourceText of the page's assembly) or
    /// from an assembly's embedded resource.
    /// </summary>
    public static class GamlReader
    {
        static readonly Dictionary<string, string> views = new Dictionary<string, string>();
        static SilverlightServiceProxy service;

        /// <summary>
        /// A new T with the view at url ("Folder/Page.gaml", relative to the page assembly's
        /// resource folder on the server).
        /// </summary>
        public static T LoadForm<T>(string url) where T : Form
        {
            T form = Activator.CreateInstance<T>();
            // A form whose constructor built its view (PageForm, .xaml) keeps it; a form with a
            // .xaml view of its own (the XAML step's InitializeComponent) loads that one.
            if (form.Content == null)
            {
                MethodInfo initialize = typeof(T).GetMethod("InitializeComponent", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                if (initialize != null)
                {
                    try
                    {
                        initialize.Invoke(form, null);
                    }
                    catch (TargetInvocationException ex)
                    {
                        System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(ex.InnerException).Throw();
                    }
                }
                else LoadFormView(form, url);
            }
            form.Url = url;
            return form;
        }

        internal static void LoadFormView(Form form, string url)
        {
            form.Url = url;
            Assembly assembly = PageManager.DefaultAssembly ?? form.GetType().Assembly;
            string key = assembly.GetName().Name + "|" + url;
            string text;
            if (!views.TryGetValue(key, out text))
            {
                if (service == null) service = new SilverlightServiceProxy();
                text = service.GetResourceText(assembly.GetName().Name, url);
                views[key] = text;
            }
            Load(form, text, url);
        }

        /// <summary>
        /// Loads the view held as the embedded resource resourceName of type's assembly into form.
        /// </summary>
        public static void LoadFormControl(Form form, Type type, string resourceName)
        {
            using (Stream stream = type.Assembly.GetManifestResourceStream(resourceName))
            {
                if (stream == null) throw new IOException(string.Format("“{0}”中没有资源“{1}”", type.Assembly.FullName, resourceName));
                Load(form, new StreamReader(stream).ReadToEnd(), resourceName);
            }
        }

        static void Load(Form form, string text, string viewName)
        {
            XElement root = XDocument.Parse(text).Root;
            SetProperties(form, root, viewName);
            List<object> children = root.Elements().Select(e => Create(form, e, viewName)).Where(c => c != null).ToList();
            if (children.Count == 1)
            {
                form.Content = children[0];
            }
            else
            {
                StackPanel panel = new StackPanel();
                foreach (object child in children) panel.Children.Add((System.Windows.UIElement)child);
                form.Content = panel;
            }
            // The form's fields still null (the XAML step's, for a .xaml view that no loader reads) take the
            // view's elements of their names where the type fits, as InitializeComponent finds each named element.
            foreach (FieldInfo field in form.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
            {
                object element = field.GetValue(form) == null ? form.FindControl(field.Name) : null;
                if (field.FieldType.IsInstanceOfType(element)) field.SetValue(form, element);
            }
        }

        /// <summary>
        /// The control of the element with its properties and children; null for a property element
        /// (set on the parent).
        /// </summary>
        static object Create(Form form, XElement element, string viewName)
        {
            string prefix = element.GetPrefixOfNamespace(element.Name.Namespace);
            TagInfo tag = TagLibrary.FindTag(prefix, element.Name.LocalName);
            if (tag == null) throw new InvalidOperationException(string.Format("视图“{0}”中的标签“{1}”未注册", viewName, Describe(element)));
            object control = Activator.CreateInstance(tag.Type);
            string name = SetProperties(control, element, viewName);
            foreach (XElement child in element.Elements())
            {
                if (child.Name.LocalName.Contains("."))
                {
                    string propName = child.Name.LocalName.Substring(child.Name.LocalName.IndexOf('.') + 1);
                    PropertyInfo prop = FindProperty(tag.Type, propName);
                    if (prop == null) throw new InvalidOperationException(string.Format("视图“{0}”中“{1}”没有属性“{2}”", viewName, Describe(element), propName));
                    foreach (XElement item in child.Elements()) AddChild(control, prop, Create(form, item, viewName));
                    continue;
                }
                if (!tag.IsUIObjectContainer) throw new InvalidOperationException(string.Format("视图“{0}”中的标签“{1}”不能包含控件", viewName, Describe(element)));
                AddChild(control, TagLibrary.GetContentProperty(tag.Type), Create(form, child, viewName));
            }
            IControl iControl = control as IControl;
            IVersionPermitProvider permit = ClientSettings.VersionPermitProvider;
            string versionTag = (string)element.Attribute("VersionTag"), moduleTag = (string)element.Attribute("ModuleTag");
            if (iControl != null && permit != null && (versionTag != null || moduleTag != null) && !permit.GetVisible(control, versionTag, moduleTag))
            {
                iControl.IsVisible = false;
            }
            if (name != null || iControl != null) form.RegisterElement(name, control);
            if (name != null && tag.ServerContextPropName != null && !(control is IServerContextControl))
            {
                form.ServerContextControls[name] = new PropertyBinding(control, FindProperty(tag.Type, tag.ServerContextPropName));
            }
            return control;
        }

        static void AddChild(object parent, PropertyInfo prop, object child)
        {
            if (prop == null) throw new InvalidOperationException(string.Format("“{0}”不能包含控件", parent.GetType().FullName));
            IList list = prop.GetValue(parent, null) as IList;
            if (list != null && !(child is IList)) list.Add(child);
            else GamlUtils.SetControlProp(parent, prop, prop.Name, child);
        }

        /// <summary>
        /// Sets the properties that the element's attributes name; returns the element's name.
        /// </summary>
        static string SetProperties(object control, XElement element, string viewName)
        {
            string name = null;
            foreach (XAttribute attribute in element.Attributes())
            {
                if (attribute.IsNamespaceDeclaration) continue;
                string propName = attribute.Name.LocalName;
                PropertyInfo prop = FindProperty(control.GetType(), propName);
                // The edition and module tags are the reader's (ClientSettings.RegisterVersionPermitProvider).
                if (prop == null && (propName == "VersionTag" || propName == "ModuleTag")) continue;
                if (prop == null) throw new InvalidOperationException(string.Format("视图“{0}”中“{1}”没有属性“{2}”", viewName, Describe(element), propName));
                object value = GamlUtils.ConvertPropValue(attribute.Value, propName, prop.PropertyType);
                GamlUtils.SetControlProp(control, prop, propName, value);
                if (propName == "Name") name = attribute.Value;
            }
            return name;
        }

        /// <summary>
        /// The public property name of type, the most derived one where a control hides a base
        /// property under its own type (CheckBox.IsChecked is bool, not bool?).
        /// </summary>
        internal static PropertyInfo FindProperty(Type type, string name)
        {
            for (Type t = type; t != null; t = t.BaseType)
            {
                PropertyInfo prop = t.GetProperty(name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static | BindingFlags.DeclaredOnly);
                if (prop != null) return prop;
            }
            return null;
        }

        static string Describe(XElement element)
        {
            string prefix = element.GetPrefixOfNamespace(element.Name.Namespace);
            return string.IsNullOrEmpty(prefix) ? element.Name.LocalName : prefix + ":" + element.Name.LocalName;
        }

        /// <summary>
        /// A tag's ServerContextPropName: the property that takes the control's server context value.
        /// </summary>
        sealed class PropertyBinding : IServerContextControl
        {
            readonly object control;
            readonly PropertyInfo prop;

            public PropertyBinding(object control, PropertyInfo prop)
            {
                if (prop == null) throw new InvalidOperationException(string.Format("“{0}”没有服务器数据属性", control.GetType().FullName));
                this.control = control;
                this.prop = prop;
            }

            public IHashObject RequireClientInfo()
            {
                return new HashObject();
            }

            public void SetServerContextValue(object value)
            {
                GamlUtils.SetControlProp(control, prop, prop.Name, value);
            }
        }
    }
}
