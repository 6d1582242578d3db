/*
 * Reports a save-mix outcome. EnumMember on each value lets data contract serialization send it by
 * name.
 */
using System.Runtime.Serialization;

namespace MITEVEX.LANNERO.Domain.Scale
{
    /// <summary>
    /// Results from the PerformSaveMix()
    /// </summary>
    [DataContract]
    public enum SaveMixResult
    {
        [EnumMember]
        Failed,
        [EnumMember]
        Successful,
        [EnumMember]
        Duplicate
    }
}
