/*
 * Plain mutable struct holding four identification strings. GenericScaleController fills them, in
 * this order, from the four fields of a DEVICEINFO reply.
 */
namespace MITEVEX.LANNERO.ScaleIntegration.ScaleControllers
{
    public struct ScaleInformation
    {
        public string ModelNumber;
        public string SerialNumber;
        public string FirmwareVersion;
        public string SoftwareVersion;

        public ScaleInformation(string modelNumber, string serialNumber, string firmwareVersion, string softwareVersion)
        {
            ModelNumber = modelNumber;
            SerialNumber = serialNumber;
            FirmwareVersion = firmwareVersion;
            SoftwareVersion = softwareVersion;
        }
    }
}
