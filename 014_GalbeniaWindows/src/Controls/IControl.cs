using Carpa.Collections;

namespace Galbenia.Windows.Controls
{
    /// <summary>
    /// A control of a form: what the form and the actions reach it by (its name, state and size),
    /// whatever System.Windows class it derives from. A form lists its controls in Form.Controls.
    /// </summary>
    public interface IControl
    {
        string Name { get; set; }

        bool IsEnabled { get; set; }

        bool IsVisible { get; set; }

        bool IsTabStop { get; set; }

        double Width { get; set; }

        double Height { get; set; }

        /// <summary>
        /// Whether the form's focus moves into the control.
        /// </summary>
        bool CanFocus { get; }

        Form Form { get; }

        bool Focus();
    }

    /// <summary>
    /// The values of a form by field name: the form's DataSource while its controls show and edit
    /// them.
    /// </summary>
    public interface IFormDataController
    {
        object GetValue(string field);

        void SetValue(string field, object value);
    }

    /// <summary>
    /// A control that is told the form it is placed on when the form's view is loaded.
    /// </summary>
    public interface IFormInject
    {
        void SetForm(Form form);
    }

    /// <summary>
    /// A control whose data comes from the page service when its form loads: the form sends what
    /// RequireClientInfo gives under the control's name, and the service's answer under that name
    /// goes to SetServerContextValue.
    /// </summary>
    public interface IServerContextControl
    {
        IHashObject RequireClientInfo();

        void SetServerContextValue(object value);
    }
}
