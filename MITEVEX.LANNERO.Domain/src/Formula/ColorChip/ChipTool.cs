/*
 * Holds a color tool's code, name and an integer check flag, all fixed at construction because the
 * setters are private.
 */
namespace MITEVEX.LANNERO.Domain.Formula.ColorChip
{
    public class ChipTool
    {
        public string ColorToolCode { get; private set; }
        public string ColorToolName { get; private set; }
        /// <summary>
        /// Stored as an int, not a bool; the shown code puts no limit on its values.
        /// </summary>
        public int IsColorToolChecked { get; private set; }

        public ChipTool(string colorToolCode, string colorToolName, int isColorToolChecked)
        {
            ColorToolCode = colorToolCode;
            ColorToolName = colorToolName;
            IsColorToolChecked = isColorToolChecked;
        }
    }
}
