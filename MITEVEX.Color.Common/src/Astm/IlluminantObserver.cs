using System;
using System.Collections.Generic;
using MITEVEX.Color.Common.Model;

namespace MITEVEX.Color.Common.Astm
{
    /// <summary>
    /// Table entries keyed and sorted by wavelength; header properties are set only inside the
    /// assembly, by the factory.
    /// </summary>
    [Serializable]
    public class IlluminantObserver : SortedList<int, IlluminantObserverEntry>
    {
        /// <summary>
        /// This constructor is only accessible within the assembly and is 
        /// meant to limit consumers to instantiate this type through a factory (i.e. <see cref="IlluminantObserverFactory.Create()"/>).
        /// </summary>
        internal IlluminantObserver()
        {

        }

        public string IlluminantName { get; internal set; }
        public int WavelengthIncrement { get; internal set; }
        public string Description { get; internal set; }
        public string AstmTable { get; internal set; }
        public string AstmPublicationNumber { get; internal set; }
        public WhitePoint WhitePoint { get; internal set; }
    }
}
