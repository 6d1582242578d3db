/*
 * Scale error for a scale not set to grams. It uses that default message unless the caller
 * supplies another.
 */
namespace MITEVEX.LANNERO.ScaleIntegration.ScaleControllers
{
    public class ScaleNotInGramsException : ScaleException
    {
        public ScaleNotInGramsException()
            : base("Scale not set to grams.")
        {
        }

        public ScaleNotInGramsException(string message)
            : base(message)
        {
        }
    }
}
