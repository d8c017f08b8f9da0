// Stands in for the Silverlight runtime: Silverlight loaded a page's XAML text from its package at
// run time (Application.LoadComponent), where WPF expects compiled BAML. The XAML step's generated
// InitializeComponent calls this with the embedded XAML instead.
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Markup;
using System.Xaml;

namespace System.Windows
{
    public static class SilverlightComponent
    {
        /// <summary>
        /// Loads "/Assembly;component/path.xaml" from that assembly's embedded resources into
        /// component, and returns the scope holding each x:Name.
        /// </summary>
        public static INameScope LoadComponent(object component, Uri resourceLocator)
        {
            string location = resourceLocator.OriginalString.TrimStart('/');
            int split = location.IndexOf(";component/", StringComparison.Ordinal);
            string assemblyName = location.Substring(0, split);
            string resourceName = location.Substring(split + ";component/".Length);
            Assembly assembly = FindAssembly(assemblyName) ?? component.GetType().Assembly;
            Stream stream = assembly.GetManifestResourceStream(resourceName);
            if (stream == null) throw new IOException(string.Format("“{0}”中没有资源“{1}”", assembly.FullName, resourceName));

            NameScope names = new NameScope();
            using (stream)
            {
                XamlXmlReader reader = new XamlXmlReader(stream, new ClientSchemaContext(), new XamlXmlReaderSettings { LocalAssembly = assembly });
                XamlObjectWriter writer = new XamlObjectWriter(reader.SchemaContext, new XamlObjectWriterSettings
                {
                    RootObjectInstance = component,
                    ExternalNameScope = names,
                    RegisterNamesOnExternalNamescope = true,
                });
                XamlServices.Transform(reader, writer);
            }
            DependencyObject element = component as DependencyObject;
            if (element != null) NameScope.SetNameScope(element, names);
            return names;
        }

        static Assembly FindAssembly(string name)
        {
            return AppDomain.CurrentDomain.GetAssemblies().FirstOrDefault(a => a.GetName().Name == name);
        }

        /// <summary>
        /// Silverlight's pages name assemblies of their own build ("assembly=Carpa.Windows.Controls")
        /// and its SDK namespace; both resolve to the loaded assembly that holds the namespace. The
        /// presentation namespace maps, through the XmlnsDefinition attributes of the loaded
        /// assemblies, first to System.Windows's namespaces (Silverlight's own types), then to those
        /// of the control libraries: an element is the first public type of its name found there,
        /// as the XAML step (Directory.Build.targets) types its fields.
        /// </summary>
        sealed class ClientSchemaContext : XamlSchemaContext
        {
            const string Presentation = "http://schemas.microsoft.com/winfx/2006/xaml/presentation";
            readonly Assembly[] assemblies = AppDomain.CurrentDomain.GetAssemblies();
            readonly string[] presentationNamespaces;

            public ClientSchemaContext()
            {
                presentationNamespaces = assemblies
                    .SelectMany(a => a.GetCustomAttributes(typeof(XmlnsDefinitionAttribute), false).Cast<XmlnsDefinitionAttribute>())
                    .Where(d => d.XmlNamespace == Presentation).Select(d => d.ClrNamespace).Distinct()
                    .OrderBy(n => n.StartsWith("System.", StringComparison.Ordinal) ? 0 : 1).ToArray();
            }

            protected override Assembly OnAssemblyResolve(string assemblyName)
            {
                return FindAssembly(new AssemblyName(assemblyName).Name) ?? base.OnAssemblyResolve(assemblyName);
            }

            protected override XamlType GetXamlType(string xamlNamespace, string name, params XamlType[] typeArguments)
            {
                if (xamlNamespace == Presentation + "/sdk") xamlNamespace = Presentation;
                if (xamlNamespace == Presentation && (typeArguments == null || typeArguments.Length == 0))
                {
                    Type type = presentationNamespaces.SelectMany(n => assemblies.Select(a => a.GetType(n + "." + name))).FirstOrDefault(t => t != null && t.IsPublic);
                    return type == null ? null : GetXamlType(type);
                }
                XamlType xamlType = base.GetXamlType(xamlNamespace, name, typeArguments);
                if (xamlType != null || !xamlNamespace.StartsWith("clr-namespace:", StringComparison.Ordinal)) return xamlType;
                string ns = xamlNamespace.Substring("clr-namespace:".Length).Split(';')[0];
                Type clrType = assemblies.Select(a => a.GetType(ns + "." + name)).FirstOrDefault(t => t != null);
                return clrType == null ? null : GetXamlType(clrType);
            }
        }
    }
}
