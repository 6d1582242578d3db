using System;

namespace MITEVEX.LANNERO.Domain
{
    /// <summary>
    /// An id with its display name, as read from a lookup list.
    /// </summary>
    [Serializable]
    public class IDNamePair
    {
        public IDNamePair(string id, string name)
        {
            ID = id;
            Name = name;
        }

        public string ID { get; set; }
        public string Name { get; set; }
    }
}
