/*
 * Pairs a Lab colour with a face name and an optional id; the two-argument constructor leaves Id
 * null, and the three-argument one chains to it before setting Id.
 */
using System;
using MITEVEX.Color.Common.Model;
namespace MITEVEX.Color.Common
{
    [Serializable]
    public class Face
    {
        public Face(CIELab lab, string faceName)
        {
            Lab = lab;
            FaceName = faceName;
        }
        public Face(CIELab lab, string faceName, string id)
            : this(lab, faceName)
        {
            Id = id;
        }

        public CIELab Lab { get; set; }
        public string FaceName { get; set; }
        public string Id { get; set; }
    }
}
