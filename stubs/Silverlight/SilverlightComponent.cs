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
        /// and its SDK namespace; both resolve to the loaded assembly that holds the namespace.
        /// </summary>
        sealed class ClientSchemaContext : XamlSchemaContext
        {
            public ClientSchemaContext() : base(System.Windows.Markup.XamlReader.GetWpfSchemaContext().ReferenceAssemblies) { }

            protected override Assembly OnAssemblyResolve(string assemblyName)
            {
                return FindAssembly(new AssemblyName(assemblyName).Name) ?? base.OnAssemblyResolve(assemblyName);
            }

            protected override XamlType GetXamlType(string xamlNamespace, string name, params XamlType[] typeArguments)
            {
                if (xamlNamespace == "http://schemas.microsoft.com/winfx/2006/xaml/presentation/sdk")
                    xamlNamespace = "http://schemas.microsoft.com/winfx/2006/xaml/presentation";
                XamlType type = base.GetXamlType(xamlNamespace, name, typeArguments);
                if (type != null || !xamlNamespace.StartsWith("clr-namespace:", StringComparison.Ordinal)) return type;
                string ns = xamlNamespace.Substring("clr-namespace:".Length).Split(';')[0];
                Type clrType = AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(ns + "." + name)).FirstOrDefault(t => t != null);
                return clrType == null ? null : GetXamlType(clrType);
            }
        }
    }
}
