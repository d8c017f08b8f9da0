using System.Collections.Generic;
using Carpa.Collections;

namespace Galbenia.Windows.Controls
{
    /// <summary>
    /// The values of a form by field name (its DataSource), between the form's data-bound controls
    /// and the action: DataBind shows them in the controls, SaveData takes the edited ones back.
    /// Fields set since the data was bound count as changes until ClearChanges.
    /// </summary>
    public class FormDataController : IFormDataController
    {
        readonly Form form;
        readonly HashSet<string> changes = new HashSet<string>();
        IHashObject data;

        internal FormDataController(Form form)
        {
            this.form = form;
        }

        /// <summary>
        /// The values; a form that was given none starts with an empty set.
        /// </summary>
        public IHashObject Data
        {
            get { return data ?? (data = new HashObject()); }
            internal set
            {
                data = value;
                changes.Clear();
            }
        }

        public bool HasChanges
        {
            get { return changes.Count > 0; }
        }

        public object GetValue(string field)
        {
            object value;
            return field != null && Data.TryGetValue(field, out value) ? value : null;
        }

        public void SetValue(string field, object value)
        {
            if (!Equals(GetValue(field), value)) changes.Add(field);
            Data[field] = value;
        }

        /// <summary>
        /// Sets the value and shows it in the controls bound to the form's data.
        /// </summary>
        public void Set(string field, object value)
        {
            SetValue(field, value);
            DataBind();
        }

        /// <summary>
        /// Takes the values that the controls hold into the data.
        /// </summary>
        public void EndEdit()
        {
            foreach (IDataBoundControl control in BoundControls()) control.SaveData(this, true);
        }

        public void ClearChanges()
        {
            changes.Clear();
        }

        internal void DataBind()
        {
            foreach (IDataBoundControl control in BoundControls()) control.DataBind(this);
        }

        internal void SaveData(bool ignoreValidation)
        {
            foreach (IDataBoundControl control in BoundControls()) control.SaveData(this, ignoreValidation);
        }

        IEnumerable<IDataBoundControl> BoundControls()
        {
            foreach (object element in form.Elements)
            {
                IDataBoundControl bound = element as IDataBoundControl;
                if (bound != null) yield return bound;
            }
        }
    }
}
