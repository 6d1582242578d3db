using System.Data;

namespace MITEVEX.LANNERO.DataAccess.DataProvider
{
    /// <summary>
    /// Forward-only reader over one buffered result table. Column names ignore case and NULL is DBNull.
    /// </summary>
    public class DataReader : IDataReader
    {
        private readonly DataTable _table;
        private int _row = -1;

        public DataReader(DataTable table)
        {
            _table = table;
        }

        public bool Read()
        {
            return ++_row < _table.Rows.Count;
        }

        public object this[string columnName]
        {
            get { return _table.Rows[_row][columnName]; }
        }

        public object this[int index]
        {
            get { return _table.Rows[_row][index]; }
        }

        public void Dispose()
        {
            _table.Dispose();
        }
    }
}
