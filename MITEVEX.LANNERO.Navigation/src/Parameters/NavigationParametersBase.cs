using MITEVEX.LANNERO.Common.Serialization;

namespace MITEVEX.LANNERO.Navigation.Parameters
{
    /// <summary>
    /// Provides a base implementation for parameters used when performing navigation.
    /// </summary>
    public abstract class NavigationParametersBase : INavigationParameters
    {
        /// <summary>
        /// Converts the current parameter to a query string.       
        /// </summary>
        /// <returns></returns>        
        public string ToQueryString()
        {
            // A new serializer is built per call; the reflection and attribute rules it applies
            // (such as SerializeAsInt32) decide the query keys, so renaming a property changes the
            // URL.
            var serializer = new QueryStringSerializer();
            return serializer.Serialize(this);
        }
    }
}
