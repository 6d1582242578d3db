/*
 * Lists the supported illuminant and observer pairings; the enum has one member.
 */
namespace MITEVEX.Color.Common.Astm
{
    public enum AvailableIlluminantObservers
    {
        IlluminantD65_1964Observer        
    }
}
