using System.Collections.Generic;

namespace MITEVEX.LANNERO.Domain.Formula
{
    /// <summary>
    /// A string list that the default and capacity-taking constructors pre-fill with empty strings,
    /// while the params constructor takes the given messages as they are.
    /// </summary>
    public class FormulaMessageListCollection : List<string>
    {
        private const int DEFAULT_CAPACITY = 6;

        public FormulaMessageListCollection()
            : this(DEFAULT_CAPACITY)
        {
        }

        public FormulaMessageListCollection(int capacity) : base(capacity)
        {
            Initialize();
        }

        public FormulaMessageListCollection(params string[] messages) : base(messages)
        {
        }

        /// <summary>
        /// Adds one empty string per slot of Capacity, so the default constructor yields six
        /// entries, capacity 0 yields none, and a negative capacity throws in the base constructor.
        /// </summary>
        private void Initialize()
        {
            for (int i = 0; i < Capacity; i++)
            {
                Add(string.Empty);
            }
        }
    }
}
