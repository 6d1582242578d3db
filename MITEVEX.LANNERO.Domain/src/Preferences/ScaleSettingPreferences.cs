/*
 * Stores one user's scale settings for a mix account. These cover whether the scale is enabled,
 * overpour tolerance, underpour recalculation, label type and copies, print switches, logging, the
 * RO requirement and lock-down mode. Every property is a DataMember, so all of them cross the
 * data-contract boundary. Enterprise Library validation attributes limit the overpour tolerance
 * and the label copies. Those limits apply only when a validator is run against the object, never
 * when a value is assigned.
 */
using System;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using System.Runtime.Serialization;

namespace MITEVEX.LANNERO.Domain.Preferences
{
    [DataContract]
    public class ScaleSettingPreferences
    {
        public ScaleSettingPreferences()
        {
        }

        /// <summary>
        /// Name and Comport are not parameters and remain null after this constructor. The
        /// scaleLockDownMode argument fills ScaleLockDownModeEnabled.
        /// </summary>
        public ScaleSettingPreferences(int mixAccountId, Guid userId, bool scaleEnabled,
         float overpourTolerance, string labelType, bool removeAfterSuccessDefault, bool underpourRecalculation, int labelCopies,
          bool roRequired, bool printLabelForRecordedMixes, bool loggingEnabled, bool printLabelColor, bool printLabelProduct,
          bool printLabelRecordMixColor, bool printLabelRecordMixProduct, bool scaleLockDownMode)
        {
            MixAccountID = mixAccountId;
            UserID = userId;
            ScaleEnabled = scaleEnabled;
            OverpourTolerance = overpourTolerance;
            LabelType = labelType;
            RemoveAfterSuccessDefault = removeAfterSuccessDefault;
            UnderpourRecalculation = underpourRecalculation;
            LabelCopies = labelCopies;
            RoRequired = roRequired;
            PrintLabelForRecordedMixes = printLabelForRecordedMixes;
            LoggingEnabled = loggingEnabled;
            PrintLabelColor = printLabelColor;
            PrintLabelProduct = printLabelProduct;
            PrintLabelRecordMixColor = printLabelRecordMixColor;
            PrintLabelRecordMixProduct = printLabelRecordMixProduct;
            ScaleLockDownModeEnabled = scaleLockDownMode;
        }

        /// <summary>
        /// Neither constructor assigns this, so it is set only through the property.
        /// </summary>
        [DataMember]
        public String Name { get; set; }
        [DataMember]
        public int MixAccountID { get; set; }
        [DataMember]
        public Guid UserID { get; set; }
        [DataMember]
        public bool ScaleEnabled { get; set; }
        /// <summary>
        /// Accepts 0 through 15 with both ends included, so 15 passes while 15.5 or -1 fails with
        /// the message shown.
        /// </summary>
        [RangeValidator(typeof(float), "0", RangeBoundaryType.Inclusive, "15", RangeBoundaryType.Inclusive, MessageTemplate = "Should be a number between 0 and 15")]     
        [DataMember]
        public float OverpourTolerance { get; set; }
        [DataMember]
        public string Comport { get; set; }
        [DataMember]
        public string LabelType { get; set; }
        [DataMember]
        public bool RemoveAfterSuccessDefault { get; set; }
        [DataMember]
        public bool UnderpourRecalculation { get; set; }
        /// <summary>
        /// The range check allows 0 through 9999 inclusive, so zero copies passes validation and
        /// 10000 fails.
        /// </summary>
        [NotNullValidator]
        [RangeValidator(typeof(int), "0", RangeBoundaryType.Inclusive, "9999", RangeBoundaryType.Inclusive, MessageTemplate = "Should be a number between 0 and 9999")]
        [DataMember]
        public int LabelCopies { get; set; }
        [DataMember]
        public bool RoRequired { get; set; }
        [DataMember]
        public bool PrintLabelForRecordedMixes { get; set; }
        [DataMember]
        public bool LoggingEnabled { get; set; }
        [DataMember]
        public bool PrintLabelColor { get; set; }
        [DataMember]
        public bool PrintLabelProduct { get; set; }
        [DataMember]
        public bool PrintLabelRecordMixColor { get; set; }
        [DataMember]
        public bool PrintLabelRecordMixProduct { get; set; }
        [DataMember]
        public bool ScaleLockDownModeEnabled { get; set; }

    }
}
