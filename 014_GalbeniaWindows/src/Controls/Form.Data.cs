using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Input;
using Carpa.Collections;
using Carpa.Net;

namespace Galbenia.Windows.Controls
{
    /// <summary>
    /// The form's data: DataSource shown in its data-bound controls, SaveData taking their values
    /// back, Change raised when the user edits a control; and what the form holds besides its
    /// controls.
    /// </summary>
    public partial class Form
    {
        FormDataController dataController;
        IHashObject formParams;

        /// <summary>
        /// Raised when the user changes the value of one of the form's controls.
        /// </summary>
        public event EventHandler Change;

        public FormDataController DataController
        {
            get { return dataController ?? (dataController = new FormDataController(this)); }
        }

        /// <summary>
        /// The values the form's data-bound controls show; setting them binds the controls.
        /// </summary>
        public IHashObject DataSource
        {
            get { return DataController.Data; }
            set
            {
                DataController.Data = value;
                DataController.DataBind();
            }
        }

        /// <summary>
        /// The controls' values in the form's data; validation failures abort.
        /// </summary>
        public IHashObject SaveData()
        {
            return SaveData(false, false);
        }

        public IHashObject SaveData(bool ignoreValidation)
        {
            return SaveData(ignoreValidation, false);
        }

        /// <summary>
        /// The controls' values in the form's data; with newData, a copy of them that the caller may
        /// change without touching the form's data.
        /// </summary>
        public IHashObject SaveData(bool ignoreValidation, bool newData)
        {
            DataController.SaveData(ignoreValidation);
            return newData ? DataController.Data.Clone() : DataController.Data;
        }

        /// <summary>
        /// The controls' values as SaveData(ignoreValidation, newData) gives them; without
        /// includeEmpty, in a copy that leaves out the values that are null or empty.
        /// </summary>
        public IHashObject SaveData(bool ignoreValidation, bool newData, bool includeEmpty)
        {
            IHashObject data = SaveData(ignoreValidation, newData || !includeEmpty);
            if (includeEmpty) return data;
            foreach (string key in data.Keys.ToList())
            {
                object value = data[key];
                if (value == null || value as string == String.Empty) data.Remove(key);
            }
            return data;
        }

        /// <summary>
        /// Values that the opener and the action hand each other, beside the page parameters.
        /// </summary>
        public IHashObject FormParams
        {
            get { return formParams ?? (formParams = new HashObject()); }
            set { formParams = value; }
        }

        /// <summary>
        /// What the form gives back to its opener.
        /// </summary>
        public object Result { get; set; }

        /// <summary>
        /// The address of the form's view ("Folder/Page.gaml").
        /// </summary>
        public string Url { get; internal set; }

        /// <summary>
        /// The page service of the form's action.
        /// </summary>
        public PageServiceProxy Service
        {
            get { return Action == null ? null : Action.PageService; }
        }

        /// <summary>
        /// The forms placed inside this one.
        /// </summary>
        public Form[] ChildForms
        {
            get
            {
                List<Form> forms = new List<Form>();
                FindChildForms(this, forms);
                return forms.ToArray();
            }
        }

        static void FindChildForms(DependencyObject parent, List<Form> forms)
        {
            foreach (object child in LogicalTreeHelper.GetChildren(parent))
            {
                Form form = child as Form;
                if (form != null) forms.Add(form);
                else if (child is DependencyObject) FindChildForms((DependencyObject)child, forms);
            }
        }

        /// <summary>
        /// Whether the form is the one in front among the open forms; setting it brings the form to
        /// the front.
        /// </summary>
        public bool IsActive
        {
            get { return PageManager.ActiveForm == this; }
            set
            {
                if (value) PageManager.ActivateMDIForm(this);
            }
        }

        /// <summary>
        /// How Tab moves the focus among the form's controls.
        /// </summary>
        public KeyboardNavigationMode TabNavigation
        {
            get { return KeyboardNavigation.GetTabNavigation(this); }
            set { KeyboardNavigation.SetTabNavigation(this, value); }
        }

        /// <summary>
        /// Takes in the named controls that code has placed in the form's layout since its view was
        /// built, so that FindControl finds them and the form's data reads them.
        /// </summary>
        public void ResetControls()
        {
            RegisterTree(this);
        }

        void RegisterTree(DependencyObject parent)
        {
            foreach (object child in LogicalTreeHelper.GetChildren(parent))
            {
                FrameworkElement element = child as FrameworkElement;
                if (element != null && !string.IsNullOrEmpty(element.Name) && !namedElements.ContainsKey(element.Name)) RegisterElement(element.Name, element);
                DependencyObject node = child as DependencyObject;
                if (node != null) RegisterTree(node);
            }
        }

        /// <summary>
        /// Takes a control out of the form: out of its layout and of its controls.
        /// </summary>
        public void RemoveControl(object control)
        {
            if (control == null) return;
            FrameworkElement element = control as FrameworkElement;
            if (element != null && element.Parent != null)
            {
                System.Windows.Controls.Panel panel = element.Parent as System.Windows.Controls.Panel;
                System.Windows.Controls.ContentControl content = element.Parent as System.Windows.Controls.ContentControl;
                System.Windows.Controls.Decorator decorator = element.Parent as System.Windows.Controls.Decorator;
                if (panel != null) panel.Children.Remove(element);
                else if (content != null) content.Content = null;
                else if (decorator != null) decorator.Child = null;
            }
            IControl iControl = control as IControl;
            if (iControl != null) controls.Remove(iControl);
            foreach (string name in namedElements.Where(p => p.Value == control).Select(p => p.Key).ToList()) namedElements.Remove(name);
        }

        /// <summary>
        /// Shows the form as a modal dialog, without an action.
        /// </summary>
        public void ShowModal()
        {
            IsModal = true;
            PageManager.ShowModal(this);
        }

        /// <summary>
        /// Shows the form over the application, without an action, leaving the rest usable.
        /// </summary>
        public void ShowModaless()
        {
            IsModal = false;
            PageManager.ShowModeless(this);
        }

        /// <summary>
        /// The form's elements: its controls and the elements its view names.
        /// </summary>
        internal IEnumerable<object> Elements
        {
            get { return controls.Cast<object>().Union(namedElements.Values).ToList(); }
        }

        /// <summary>
        /// A control's own Change event (the editors') tells the form that the user changed data.
        /// </summary>
        void HookChange(object control)
        {
            EventInfo change = control.GetType().GetEvent("Change");
            if (change == null || change.EventHandlerType != typeof(EventHandler)) return;
            change.AddEventHandler(control, new EventHandler(delegate { OnChange(); }));
        }

        void OnChange()
        {
            EventHandler handler = Change;
            if (handler != null) handler(this, EventArgs.Empty);
        }
    }
}
