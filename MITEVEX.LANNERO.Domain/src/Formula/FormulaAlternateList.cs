/*
 * A list of FormulaAlternate items that also carries a face image and a flop image alongside the
 * items.
 */
using System.Collections.Generic;
using System.Drawing;

namespace MITEVEX.LANNERO.Domain.Formula
{
    public class FormulaAlternateList : List<FormulaAlternate>
    {
        private Image _faceImage;
        private Image _flopImage;

        public FormulaAlternateList() : base()
        {
        }

        /// <summary>
        /// Copies the given alternates into the list through the base List constructor and stores
        /// both images as given; the parameterless constructor leaves both images null.
        /// </summary>
        public FormulaAlternateList(IEnumerable<FormulaAlternate> alternates, Image faceImage, Image flopImage)
            : base(alternates)
        {
            _faceImage = faceImage;
            _flopImage = flopImage;
        }

        public Image FlopImage
        {
            get { return _flopImage; }
            set { _flopImage = value; }
        }

        public Image FaceImage
        {
            get { return _faceImage; }
            set { _faceImage = value; }
        }
    }
}
