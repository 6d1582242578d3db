/*
 * Declares a small disposable reader that advances row by row and exposes values by column name or
 * index.
 */
using System;

namespace MITEVEX.LANNERO.DataAccess.DataProvider
{
    public interface IDataReader : IDisposable
    {
        bool Read();
        Object this[string columnName] { get; }
        Object this[int index] { get; }
    }
}
