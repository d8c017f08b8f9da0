using System.Runtime.CompilerServices;
using System.Windows.Markup;

[assembly: InternalsVisibleTo("Tests")]
// The framework's controls answer to the presentation namespace of a page's XAML, after
// System.Windows's own types (the XAML step and SilverlightComponent.LoadComponent read this).
[assembly: XmlnsDefinition("http://schemas.microsoft.com/winfx/2006/xaml/presentation", "Galbenia.Windows.Controls")]
