/*
 * Holds a color chip tool's ID, name, a flag for showing manufacturer and page, and its list of
 * chip locations. Only the location list can change after construction, through the ChipLocations
 * setter.
 */
using System.Collections.Generic;

namespace MITEVEX.LANNERO.Domain.Formula.ColorChip
{
    public class ColorChipTool
    {
        private readonly int _colorChipToolID;
        private readonly string _colorChipToolName;
        private readonly bool _displayManufacturerAndPage;
        /// <summary>
        /// Not readonly, so the ChipLocations setter can replace it. The constructor keeps the
        /// caller's list reference, so changes made through either reference show in both.
        /// </summary>
        private List<ColorChipLocation> _chipLocations;

        public ColorChipTool(int colorChipToolID, string colorChipToolName, bool displayManufacturerAndPage, List<ColorChipLocation> chipLocations)
        {
            _colorChipToolID = colorChipToolID;
            _colorChipToolName = colorChipToolName;
            _displayManufacturerAndPage = displayManufacturerAndPage;
            _chipLocations = chipLocations;
        }

        public int ColorChipToolID
        {
            get { return _colorChipToolID; }
        }

        public string ColorChipToolName
        {
            get { return _colorChipToolName; }
        }

        public bool DisplayManufacturerAndPage
        {
            get { return _displayManufacturerAndPage; }
        }

        public List<ColorChipLocation> ChipLocations
        {
            get { return _chipLocations; }
            set { _chipLocations = value; }
        }
    }
}
