/*
 * Competitor is an immutable ID and name pair: both fields are readonly, set only by the
 * constructor, and read only through getters.
 */
namespace MITEVEX.LANNERO.Domain.Search
{
    public class Competitor
    {
        #region private members

        readonly string _id, _name;
        #endregion private members

        #region constructor
        public Competitor(string id, string name)
        {
            _id = id;
            _name = name;
        }
        #endregion constructor
        #region public properties
        public string Name
        {
            get { return _name; }
        }

        public string Id
        {
            get { return _id; }
        }
        #endregion public properties
    }
}
