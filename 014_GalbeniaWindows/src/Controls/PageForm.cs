using System;
using Galbenia.Windows.Gaml;

namespace Galbenia.Windows.Controls
{
    /// <summary>
    /// A form that builds its own view: InitializeComponent loads the .gaml view that its
    /// GamlForm attribute's Path names, else the one its class name gives ("CarpaClient.Report.
    /// StockAgeDetailForm" loads "Report/StockAgeDetail.gaml" of its assembly).
    /// </summary>
    public class PageForm : Form
    {
        protected virtual void InitializeComponent()
        {
            GamlReader.LoadFormView(this, ViewPath(GetType()));
        }

        internal static string ViewPath(Type type)
        {
            GamlFormAttribute gamlForm = (GamlFormAttribute)Attribute.GetCustomAttribute(type, typeof(GamlFormAttribute));
            if (gamlForm != null && !string.IsNullOrEmpty(gamlForm.Path)) return gamlForm.Path;
            string name = type.FullName;
            string root = type.Assembly.GetName().Name + ".";
            if (name.StartsWith(root, StringComparison.Ordinal)) name = name.Substring(root.Length);
            if (name.EndsWith("Form", StringComparison.Ordinal)) name = name.Substring(0, name.Length - "Form".Length);
            return name.Replace('.', '/') + ".gaml";
        }
    }
}
