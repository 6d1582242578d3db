using System;
using MITEVEX.LANNERO.Common;

namespace MITEVEX.LANNERO.Domain.Parameters
{
    /// <summary>
    /// Inputs for a colour chip search. They cannot be changed once built.
    /// </summary>
    public class ColorChipSearchParameters
    {
        private readonly int _applicationId;
        private readonly string _brandId;
        private readonly string _qualityCode;
        private readonly string _salesNumber;
        private readonly string _ufn;

        /// <summary>
        /// Color Chip Search Parameters
        /// </summary>
        /// <param name="brandId">Brand ID</param>
        /// <param name="qualityCode">Quality Code</param>
        /// <param name="salesNumber">Formula Sales Number</param>
        /// <param name="applicationId">Application ID</param>
        public ColorChipSearchParameters(string brandId, string qualityCode,
                                         string salesNumber, int applicationId) : this ("0", brandId, qualityCode, salesNumber,
                                                                                        applicationId)
        {
        }

        /// <summary>
        /// Color Chip Search Parameters
        /// </summary>
        /// <param name="ufn">UFN</param>
        /// <param name="brandId">Paint Brand ID</param>
        /// <param name="qualityCode">Paint Quality Code</param>
        /// <param name="salesNumber">Formula Sales Number</param>
        /// <param name="applicationId">Application ID</param>
         public ColorChipSearchParameters(string ufn, string brandId, string qualityCode, string salesNumber, int applicationId)
        {
            _ufn = ufn;
            _brandId = brandId;
            _qualityCode = qualityCode;
            _salesNumber = salesNumber;
            _applicationId = applicationId;
        }

        /// <summary>
        /// UFN
        /// </summary>
        public string Ufn
        {
            get { return _ufn; }
        }

        /// <summary>
        /// Paint Brand ID
        /// </summary>
        public string BrandId
        {
            get { return _brandId; }
        }

        /// <summary>
        /// Paint Quality Code
        /// </summary>
        public string QualityCode
        {
            get { return _qualityCode; }
        }

        /// <summary>
        /// Sales Number
        /// </summary>
        public string SalesNumber
        {
            get { return _salesNumber; }
        }

        /// <summary>
        /// Application Id
        /// </summary>
        public int ApplicationId
        {
            get { return _applicationId; }
        }
    }
}
