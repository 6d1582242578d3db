/*
 * Scale error for a balance in the underload range. It uses that text as the default message
 * unless the caller supplies another.
 */
namespace MITEVEX.LANNERO.ScaleIntegration.ScaleControllers
{
    public class ScaleBalanceInUnderloadRangeException : ScaleException
    {
        public ScaleBalanceInUnderloadRangeException()
            : base("Balance in underload range")
        {
        }

        public ScaleBalanceInUnderloadRangeException(string message)
            : base(message)
        {
        }
    }
}
