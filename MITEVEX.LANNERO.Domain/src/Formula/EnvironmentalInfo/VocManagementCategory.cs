/*
 * Extends an ID/name pair with three flags: default, deleted and required. The constructors chain
 * toward the four-argument one, which passes id and name to the base, and any flag not supplied is
 * false.
 */
namespace MITEVEX.LANNERO.Domain.Formula.EnvironmentalInfo
{
    public class VocManagementCategory : IDNamePair
    {
        private bool _isDefault;
        private bool _isDeleted;
        private bool _isRequired;

        public bool IsDefault
        {
            get { return _isDefault; }
            set { _isDefault = value; }
        }

        public bool IsDeleted
        {
            get { return _isDeleted; }
            set { _isDeleted = value; }
        }

        public bool IsRequired
        {
            get { return _isRequired; }
            set { _isRequired = value; }
        }

        public VocManagementCategory(string id, string name)
            : this(id, name, false, false) { }
        public VocManagementCategory(string id, string name, bool isDefault)
            : this(id, name, isDefault, false) { }
        public VocManagementCategory(string id, string name, bool isDefault, bool isDeleted)
            : base (id, name)
        {
            _isDefault = isDefault;
            _isDeleted = isDeleted;
        }

        /// <summary>
        /// Only this overload sets the required flag, and it runs the four-argument constructor
        /// first. Every shorter constructor leaves the flag false.
        /// </summary>
        public VocManagementCategory(string id, string name, bool isDefault, bool isDeleted, bool isRequired)
            : this(id, name, isDefault, isDeleted)
        {
            _isRequired = isRequired;
        }
    }
}
