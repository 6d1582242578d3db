/*
 * Holds the Scale entries of a configuration section as a map keyed by each entry's Name, so they
 * can be read by position or by name; the configuration system builds each entry through
 * CreateNewElement.
 */
using System.Configuration;

namespace MITEVEX.LANNERO.ScaleIntegration.ScaleDetectors
{
    public class ScaleConfigCollection : ConfigurationElementCollection
    {
        public override ConfigurationElementCollectionType CollectionType
        {
            get
            {
                // BasicMap lets each entry appear directly as a child element named by
                // ElementName, with no add, remove or clear tags.
                return ConfigurationElementCollectionType.BasicMap;
            }
        }

        protected override string ElementName
        {
            get
            {
                // Only child elements with this name are read as entries.
                return "Scale";
            }
        }

        protected override ConfigurationPropertyCollection Properties
        {
            // The collection declares no attributes of its own.
            get { return new ConfigurationPropertyCollection(); }
        }

        public ScaleConfigElement this[int index]
        {
            get
            {
                return (ScaleConfigElement)BaseGet(index);
            }

            set
            {
                // Replaces the entry at this index by removing the old one first and inserting the
                // new one at the same position.
                if (BaseGet(index) != null)
                {
                    BaseRemoveAt(index);
                }
                BaseAdd(index, value);
            }
        }

        public ScaleConfigElement this[string name]
        {
            get
            {
                return (ScaleConfigElement)BaseGet(name);
            }
        }

        public void Add(ScaleConfigElement item)
        {
            BaseAdd(item);
        }

        public void Remove(ScaleConfigElement item)
        {
            BaseRemove(item);
        }

        public void RemoveAt(int index)
        {
            BaseRemoveAt(index);
        }

        protected override ConfigurationElement CreateNewElement()
        {
            return new ScaleConfigElement();
        }

        protected override object GetElementKey(ConfigurationElement element)
        {
            // Name is the key that the string indexer looks up.
            return ((ScaleConfigElement)element).Name;
        }
    }
}
