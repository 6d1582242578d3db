/*
 * Represents a manufacturer with an ID, a name and a model list, where two instances are equal
 * when name and ID match.
 */
using System;
using System.Collections.Generic;
using MITEVEX.LANNERO.Common;

namespace MITEVEX.LANNERO.Domain.Formula.Usage
{
    [Serializable]
    public class Manufacturer : IEquatable<Manufacturer>
    {
        private readonly List<Model> _modelList;

        /// <summary>
        /// Builds a default with ID "0", the localized include-all text as its name, and a list
        /// holding one default Model.
        /// </summary>
        public Manufacturer() : this("0", LocalizedConstants.IncludeAllDisplayText, new List<Model> { new Model() })
        {
        }

        public Manufacturer(string id, string name, List<Model> modelList)
        {
            ID = id;
            Name = name;
            _modelList = modelList;
        }

        public string Name { get; set; }
        public string ID { get; set; }

        public List<Model> ModelList => _modelList;

        /// <summary>
        /// Name and ID are both compared with ordinal string equality; the model list is ignored.
        /// The argument must not be null.
        /// </summary>
        public bool Equals(Manufacturer other)
        {
            if (Name == other.Name && ID == other.ID)
                return true;
            return false;
        }

        /// <summary>
        /// XOR of the two hashes, with a null string counted as 0; equal Name and ID always give
        /// equal hashes, matching Equals.
        /// </summary>
        public override int GetHashCode()
        {
            int hashManufacturer = Name == null ? 0 : Name.GetHashCode();
            int hashId = ID == null ? 0 : ID.GetHashCode();

            return hashManufacturer ^ hashId;
        }
    }
}
