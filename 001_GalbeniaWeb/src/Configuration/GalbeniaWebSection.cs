using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;

namespace Galbenia.Web.Configuration
{
    /// <summary>
    /// The &lt;galbenia.web&gt; section of Web.config (declared as
    /// &lt;section name="galbenia.web" type="Galbenia.Web.Configuration.GalbeniaWebSection, Galbenia.Web" /&gt;):
    /// the pages assembly, compression and debugging switches, the default skin, extra style
    /// sheets, and the assemblies whose resources are served (with their local folders).
    /// Without the section every setting has its default.
    /// </summary>
    public sealed class GalbeniaWebSection : ConfigurationSection
    {
        private const string SectionName = "galbenia.web";
        private static ApplicationSettingsData applicationSettings;

        [ConfigurationProperty("pagesAssembly")]
        public string PagesAssembly { get { return (string)this["pagesAssembly"]; } }

        [ConfigurationProperty("enableCompression", DefaultValue = true)]
        public bool EnableCompression { get { return (bool)this["enableCompression"]; } }

        [ConfigurationProperty("enableDebugJs", DefaultValue = false)]
        public bool EnableDebugJs { get { return (bool)this["enableDebugJs"]; } }

        [ConfigurationProperty("isWebUnitAssembly", DefaultValue = false)]
        public bool IsWebUnitAssembly { get { return (bool)this["isWebUnitAssembly"]; } }

        [ConfigurationProperty("defaultSkinName")]
        public string DefaultSkinName { get { return (string)this["defaultSkinName"]; } }

        /// <summary>
        /// Style sheets added to every page, separated by commas.
        /// </summary>
        [ConfigurationProperty("additionalCss")]
        public string AdditionalCss { get { return (string)this["additionalCss"]; } }

        [ConfigurationProperty("assemblies")]
        [ConfigurationCollection(typeof(AssemblyInfo))]
        public AssemblyInfoCollection Assemblies { get { return (AssemblyInfoCollection)this["assemblies"]; } }

        [ConfigurationProperty("panelStyles")]
        [ConfigurationCollection(typeof(PanelStyleInfo))]
        public PanelStyleCollection PanelStyles { get { return (PanelStyleCollection)this["panelStyles"]; } }

        public static ApplicationSettingsData ApplicationSettings
        {
            get
            {
                if (applicationSettings == null)
                {
                    applicationSettings = new ApplicationSettingsData(ConfigurationManager.GetSection(SectionName) as GalbeniaWebSection);
                }
                return applicationSettings;
            }
        }

        /// <summary>
        /// The section's settings as the framework reads them; PathMap also takes the maps that
        /// Platform.RegisterPathMap adds.
        /// </summary>
        public sealed class ApplicationSettingsData
        {
            private readonly Hashtable pathMap = Hashtable.Synchronized(new Hashtable(StringComparer.OrdinalIgnoreCase));
            private readonly Hashtable assemblyResourcePaths = new Hashtable(StringComparer.OrdinalIgnoreCase);
            private readonly List<string> additionalCssList = new List<string>();

            internal ApplicationSettingsData(GalbeniaWebSection section)
            {
                EnableCompression = true;
                if (section == null) return;
                PagesAssembly = section.PagesAssembly;
                EnableCompression = section.EnableCompression;
                EnableDebugJs = section.EnableDebugJs;
                IsWebUnitAssembly = section.IsWebUnitAssembly;
                DefaultSkinName = section.DefaultSkinName;
                if (!String.IsNullOrEmpty(section.AdditionalCss))
                {
                    foreach (string css in section.AdditionalCss.Split(','))
                    {
                        if (css.Trim().Length > 0) additionalCssList.Add(css.Trim());
                    }
                }
                foreach (AssemblyInfo info in section.Assemblies)
                {
                    if (!String.IsNullOrEmpty(info.Path)) pathMap[info.Path] = info.Name;
                    if (!String.IsNullOrEmpty(info.ResourcePath)) assemblyResourcePaths[info.Name] = info.ResourcePath;
                }
            }

            public string PagesAssembly { get; private set; }
            public bool EnableCompression { get; private set; }
            public bool EnableDebugJs { get; private set; }
            public bool IsWebUnitAssembly { get; private set; }
            public string DefaultSkinName { get; private set; }
            public IList<string> AdditionalCssList { get { return additionalCssList; } }

            /// <summary>
            /// URL path names to assembly names.
            /// </summary>
            public Hashtable PathMap { get { return pathMap; } }

            /// <summary>
            /// Assembly names to the local folders that hold their resources (served instead of
            /// the embedded copies while debugging).
            /// </summary>
            public Hashtable AssemblyResourcePaths { get { return assemblyResourcePaths; } }
        }
    }

    /// <summary>
    /// An assembly of pages and resources: its name, the URL path that maps to it, and a local
    /// folder holding its resources.
    /// </summary>
    public sealed class AssemblyInfo : ConfigurationElement
    {
        [ConfigurationProperty("name", IsRequired = true, IsKey = true)]
        public string Name { get { return (string)this["name"]; } }

        [ConfigurationProperty("path")]
        public string Path { get { return (string)this["path"]; } }

        [ConfigurationProperty("resourcePath")]
        public string ResourcePath { get { return (string)this["resourcePath"]; } }
    }

    public sealed class AssemblyInfoCollection : ConfigurationElementCollection
    {
        protected override ConfigurationElement CreateNewElement()
        {
            return new AssemblyInfo();
        }

        protected override object GetElementKey(ConfigurationElement element)
        {
            return ((AssemblyInfo)element).Name;
        }
    }

    /// <summary>
    /// A named panel style.
    /// </summary>
    public sealed class PanelStyleInfo : ConfigurationElement
    {
        [ConfigurationProperty("name", IsRequired = true, IsKey = true)]
        public string Name { get { return (string)this["name"]; } }

        [ConfigurationProperty("cssClass")]
        public string CssClass { get { return (string)this["cssClass"]; } }
    }
}
