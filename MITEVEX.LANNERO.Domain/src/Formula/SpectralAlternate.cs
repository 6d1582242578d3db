/*
 * Carries one formula alternate's identifying codes, descriptions and revision date, together with
 * a list of SpectralData readings that each hold three doubles and an integer angle.
 * SpectralAlternateList groups such alternates with a face image, a flop image and a color. The
 * constructors fix the identifying values in readonly fields. DeltaEValue and the display members
 * SpectralAlternateDisplay, FaceDescription, FlopDescription and SpectralColor stay settable and
 * can be filled in after construction.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace MITEVEX.LANNERO.Domain.Formula
{
    using Color = System.Drawing.Color;

    public class SpectralAlternate
    {
        private readonly string _brandCode;
        private readonly string _qualityCode;
        private readonly string _formulaNumber;
        private readonly string _alternateNumber;
        private readonly string _alternateDescription;
        private readonly string _productType;
        private readonly string _salesNumber;
        private readonly string _costSuffix;
        private readonly string _colorName;
        private readonly string _applicationCode;
        private readonly string _applicationDescription;
        private readonly DateTime _revisionDate;
        private readonly string _ufn;
        /// <summary>
        /// The only non-readonly backing field; its value comes from the full constructor or from
        /// the DeltaEValue setter.
        /// </summary>
        private double _deltaEValue;
        private readonly List<SpectralData> _spectralData;

        /// <summary>
        /// The full constructor stores the given spectral list reference itself, so later changes
        /// to that list show through the SpectralData property.
        /// </summary>
        public SpectralAlternate(string brandCode, string qualityCode, string formulaNumber,
                string alternateNumber, string alternateDescription, string productType,
                string salesNumber, string costSuffix, string colorName, string applicationCode,
                string applicationDescription, DateTime revisionDate, double deltaEValue,
                string ufn, List<SpectralData> spectralData)
        {
            _brandCode = brandCode;
            _qualityCode = qualityCode;
            _formulaNumber = formulaNumber;
            _alternateNumber = alternateNumber;
            _alternateDescription = alternateDescription;
            _productType = productType;
            _salesNumber = salesNumber;
            _costSuffix = costSuffix;
            _colorName = colorName;
            _applicationCode = applicationCode;
            _applicationDescription = applicationDescription;
            _revisionDate = revisionDate;
            _deltaEValue = deltaEValue;
            _ufn = ufn;
            _spectralData = spectralData;
        }

        /// <summary>
        /// Leaves AlternateDescription, CostSuffix, ColorName, ApplicationCode,
        /// ApplicationDescription and SpectralData null, RevisionDate at DateTime.MinValue and
        /// DeltaEValue at 0. Its parameters run productType, salesNumber, ufn, then
        /// alternateNumber, which is a different order from the full constructor.
        /// </summary>
        public SpectralAlternate(string brandCode, string qualityCode, string formulaNumber,
                                 string productType, string salesNumber, string ufn, string alternateNumber)
        {
            _brandCode = brandCode;
            _qualityCode = qualityCode;
            _formulaNumber = formulaNumber;
            _alternateNumber = alternateNumber;
            _productType = productType;
            _salesNumber = salesNumber;
            _ufn = ufn;
        }

        public string BrandCode
        {
            get { return _brandCode; }
        }

        public string QualityCode
        {
            get { return _qualityCode; }
        }

        public string FormulaNumber
        {
            get { return _formulaNumber; }
        }

        public string AlternateNumber
        {
            get { return _alternateNumber; }
        }

        public string AlternateDescription
        {
            get { return _alternateDescription; }
        }

        public string ProductType
        {
            get { return _productType; }
        }

        public string SalesNumber
        {
            get { return _salesNumber; }
        }

        public string CostSuffix
        {
            get { return _costSuffix; }
        }

        public string ColorName
        {
            get { return _colorName; }
        }

        public string ApplicationCode
        {
            get { return _applicationCode; }
        }

        public string ApplicationDescription
        {
            get { return _applicationDescription; }
        }

        public DateTime RevisionDate
        {
            get { return _revisionDate; }
        }

        public double DeltaEValue
        {
            get { return _deltaEValue; }
            set { _deltaEValue = value; }
        }

        public string Ufn
        {
            get { return _ufn; }
        }

        /// <summary>
        /// Returns the stored list itself, so callers can add or remove readings even though there
        /// is no setter; it is null after the short constructor.
        /// </summary>
        public List<SpectralData> SpectralData
        {
            get { return _spectralData; }
        }

        public string SpectralAlternateDisplay { get; set; }
        public string FaceDescription { get; set; }
        public string FlopDescription { get; set; }
        /// <summary>
        /// System.Drawing.Color through the alias above, so it holds Color.Empty until it is
        /// assigned.
        /// </summary>
        public Color SpectralColor { get; set; }
    }

    /// <summary>
    /// A SpectralAlternate list that also carries face and flop images and one color; the
    /// parameterless constructor leaves the images null and the color empty.
    /// </summary>
    public class SpectralAlternateList : List<SpectralAlternate>
    {
        public SpectralAlternateList() : base()
        {
        }

        /// <summary>
        /// Copies the alternates through the base constructor and stores both images; SpectralColor
        /// is not set here.
        /// </summary>
        public SpectralAlternateList(IEnumerable<SpectralAlternate> alternates, Image faceImage, Image flopImage)
            : base(alternates)
        {
            FaceImage = faceImage;
            FlopImage = flopImage;
        }

        public Image FlopImage { get; set; }

        public Image FaceImage { get; set; }

        public Color SpectralColor {get; set; }
    }

    /// <summary>
    /// Holds three doubles and an integer angle, all fixed at construction with no range checks;
    /// the properties are declared in the order Angle, B, A, L, but the constructor takes l, a, b,
    /// angle.
    /// </summary>
    public class SpectralData
    {
        private readonly double _l;
        private readonly double _a;
        private readonly double _b;
        private readonly int _angle;

        public SpectralData(double l, double a, double b, int angle)
        {
            _l = l;
            _a = a;
            _b = b;
            _angle = angle;
        }

        public int Angle
        {
            get { return _angle; }
        }

        public double B
        {
            get { return _b; }
        }

        public double A
        {
            get { return _a; }
        }

        public double L
        {
            get { return _l; }
        }
    }
}
