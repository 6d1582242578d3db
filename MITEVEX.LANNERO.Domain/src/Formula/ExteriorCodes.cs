/*
 * Wraps one color code that is set at construction and can then only be read.
 */
namespace MITEVEX.LANNERO.Domain.Formula
{
    public class ExteriorCodes
    {
        private readonly string _colorCode;

        public ExteriorCodes(string colorCode)
        {
            _colorCode = colorCode;
        }

        public string ColorCode
        {
            get { return _colorCode; }
        }
    }
}
