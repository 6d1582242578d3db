namespace MITEVEX.LANNERO.Domain.Preferences
{
    /// <summary>
    /// Container Size Information
    /// </summary>
    public class ContainerSize
    {
        /// <summary>
        /// Without the four-value constructor, the volume is 0 and density is not required.
        /// </summary>
        private readonly string _sizeId;
        private readonly string _sizeName;
        private readonly decimal _volumeInGallon;
        private readonly bool _densityRequired;

        /// <summary>
        /// Container Size
        /// </summary>
        /// <param name="sizeId">Container Size ID</param>
        /// <param name="sizeName">Container Size Name</param>
        public ContainerSize(string sizeId, string sizeName)
        {
            // Leaves VolumeInGallon at 0 and DensityRequired false.
            _sizeId = sizeId;
            _sizeName = sizeName;
        }

        /// <summary>
        /// Container Size
        /// </summary>
        /// <param name="sizeId">Container Size ID</param>
        /// <param name="sizeName">Container Size Name</param>
        /// <param name="volumeInGallon">Container Volume In Gallon</param>
        /// <param name="densityRequired">Is Density Value Required for this container</param>
        public ContainerSize(string sizeId, string sizeName, decimal volumeInGallon, bool densityRequired)
        {
            _sizeId = sizeId;
            _sizeName = sizeName;
            _volumeInGallon = volumeInGallon;
            _densityRequired = densityRequired;
        }

        /// <summary>
        /// Returns the Container Size ID
        /// </summary>
        public string SizeId
        {
            get { return _sizeId; }
        }

        /// <summary>
        /// Returns the Container Size Name
        /// </summary>
        public string SizeName
        {
            get { return _sizeName; }
        }

        /// <summary>
        /// Returns the Container Volume In Gallon
        /// </summary>
        public decimal VolumeInGallon
        {
            get { return _volumeInGallon; }
        }

        /// <summary>
        /// Returns if Density is required for this container
        /// </summary>
        public bool DensityRequired
        {
            get { return _densityRequired; }
        }
    }
}
