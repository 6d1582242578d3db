/*
 * Defines the configuration collection of ConnectionConfigElement entries, each written directly
 * as a "Connection" element and keyed by its ConnectionType. Indexers and Add/Remove methods wrap
 * the base collection with typed casts.
 */
using System.Configuration;

namespace MITEVEX.LANNERO.ScaleIntegration.ScaleDetectors
{
    public class ConnectionConfigCollection : ConfigurationElementCollection
    {
        public override ConfigurationElementCollectionType CollectionType
        {
            get
            {
                // BasicMap lets child entries appear directly under the parent, named by
                // ElementName, with no add, remove or clear tags.
                return ConfigurationElementCollectionType.BasicMap;
            }
        }

        protected override string ElementName
        {
            get
            {
                return "Connection";
            }
        }
        protected override ConfigurationPropertyCollection Properties
        {
            get
            {
                // The collection itself declares no attributes, so a new empty set is returned on
                // each read.
                return new ConfigurationPropertyCollection();
            }
        }

        public ConnectionConfigElement this[int index]
        {
            get
            {
                return (ConnectionConfigElement)base.BaseGet(index);
            }
            set
            {
                // Removes the entry at this index first, so the inserted value replaces it rather
                // than pushing it one place along.
                if (base.BaseGet(index) != null)
                {
                    base.BaseRemoveAt(index);
                }
                base.BaseAdd(index, value);
            }
        }
        public new ConnectionConfigElement this[string name]
        {
            get
            {
                // The key here is the ConnectionType set by GetElementKey, not a name attribute;
                // an unknown key yields null after the cast.
                return (ConnectionConfigElement)base.BaseGet(name);
            }
        }

        public void Add(ConnectionConfigElement item)
        {
            base.BaseAdd(item);
        }

        public void Remove(ConnectionConfigElement item)
        {
            base.BaseRemove(item);
        }

        public void RemoveAt(int index)
        {
            base.BaseRemoveAt(index);
        }

        protected override ConfigurationElement CreateNewElement()
        {
            return new ConnectionConfigElement();
        }

        protected override object GetElementKey(ConfigurationElement element)
        {
            return ((ConnectionConfigElement)element).ConnectionType;
        }
    }
}
