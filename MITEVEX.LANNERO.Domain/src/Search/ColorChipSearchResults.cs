/*
 * A chip-number search result that adds a color name and the list of ColorChipTool entries for the
 * chip. The list reference is stored as given and is read-only from outside.
 */
using System.Collections.Generic;
using MITEVEX.LANNERO.Domain.Formula.ColorChip;

namespace MITEVEX.LANNERO.Domain.Search
{
    public class ColorChipSearchResults : ChipNumberSearchResultsBase
    {
        public string ColorName { get; private set; }
        public List<ColorChipTool> ColorChipTools { get; private set; }

        public ColorChipSearchResults(string salesNumber, string qualityDescription, string applicationLayer, string colorName, List<ColorChipTool> colorChipTools)
            : base(salesNumber, qualityDescription, applicationLayer)
        {
            ColorName = colorName;
            ColorChipTools = colorChipTools;
        }
    }
}
