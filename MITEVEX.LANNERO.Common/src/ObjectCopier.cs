/*
 * Deep-copies an object graph by writing it to memory with BinaryFormatter and reading it back.
 * Every object in the graph must be [Serializable], or Serialize throws.
 */
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace MITEVEX.LANNERO.Common
{
    /// <summary>
    /// Deep copies a [Serializable] object graph through binary serialization.
    /// </summary>
    public static class ObjectCopier
    {
        public static T Clone<T>(T source)
        {
            // Null gives default(T) without serializing.
            if (ReferenceEquals(source, null))
                return default(T);
            var formatter = new BinaryFormatter();
            using (var stream = new MemoryStream())
            {
                formatter.Serialize(stream, source);
                // Rewinds so Deserialize reads from the start.
                stream.Position = 0;
                return (T)formatter.Deserialize(stream);
            }
        }
    }
}
