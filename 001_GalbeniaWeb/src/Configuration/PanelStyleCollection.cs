using System.Configuration;

namespace Galbenia.Web.Configuration
{
	/// <summary>
	/// A configuration collection of PanelStyleInfo elements, keyed by each element's Name.
	/// </summary>
	public class PanelStyleCollection : ConfigurationElementCollection
	{
		/// <summary>
		/// One empty property set is shared by all instances.
		/// </summary>
		private static readonly ConfigurationPropertyCollection _properties = new ConfigurationPropertyCollection();

		protected override ConfigurationPropertyCollection Properties { get { return _properties; } }
                
                public PanelStyleInfo this[int index]
		{
			get { return (PanelStyleInfo)BaseGet(index); }
			// Any element already at the index is removed first, so an assignment replaces that
			// element rather than shifting the others.
			set { if (BaseGet(index) != null) BaseRemoveAt(index); BaseAdd(index, (ConfigurationElement)(object)value); }
		}

		public void Add(PanelStyleInfo pathStyleInfo)
		{
			BaseAdd(pathStyleInfo);
		}

		public void Remove(PanelStyleInfo pathStyleInfo)
		{
			BaseRemove(GetElementKey(pathStyleInfo));
		}

		public void Clear()
		{
			BaseClear();
		}

		protected override ConfigurationElement CreateNewElement()
		{
			return new PanelStyleInfo();
		}

		protected override object GetElementKey(ConfigurationElement element)
		{
			// Because the key is Name, Remove finds an entry by its name.
			return ((PanelStyleInfo)element).Name;
		}
	}
}
