/*
 * Pairs an alternate number string with an integer mix count; the constructor sets both, and both
 * stay publicly settable afterwards.
 */
namespace MITEVEX.LANNERO.Domain.Formula
{
    public class AlternateUsage
    {
        public string AlternateNumber { get; set; }
        public int NumberOfMixes { get; set; }

        public AlternateUsage(string alternateNumber, int numberOfMixes)
        {
            AlternateNumber = alternateNumber;
            NumberOfMixes = numberOfMixes;
        }
    }
}
