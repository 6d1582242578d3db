/*
 * Checks that a scale formula keeps its mix account id encrypted and that the mix results type,
 * once XML-serialized, carries that encrypted value and decrypts it on the way back.
 */
using System.IO;
using System.Xml.Serialization;
using MITEVEX.LANNERO.Domain.Scale;
using Xunit;

namespace Backend.Tests.Domain
{
    public class ScaleTests
    {
        /// <summary>
        /// Only the account id varies between calls; the many positional nulls leave every other
        /// formula field unset.
        /// </summary>
        private static ScaleFormula Formula(string mixAccountId) =>
            new ScaleFormula(mixAccountId, 7, 1, null, "T100", "01", 1m, "QT", null, null, null, null, null, null, null, null, null, null,
                null, null, null, null, null, null, null, null, null, null, null, true, false, null, null, null, null, null, null, null, null,
                "1", null, null, "12345", false, null);

        [Fact]
        public void TheAccountIdTravelsEncryptedAndComesBackDecrypted()
        {
            var formula = Formula("1001");
            // The property already returns the encrypted form, so it differs from the plain
            // "1001".
            Assert.NotEqual("1001", formula.MixAccountID);

            // The scale client writes the results as XML, where the account id is element "RxA".
            var xml = new XmlSerializer(typeof(ScaleMixResults));
            var text = new StringWriter();
            xml.Serialize(text, new ScaleMixResults { EncryptedMixAccountID = formula.MixAccountID });
            // The serialized element holds exactly the encrypted text the formula exposes.
            Assert.Contains("<RxA>" + formula.MixAccountID + "</RxA>", text.ToString());

            var results = (ScaleMixResults)xml.Deserialize(new StringReader(text.ToString()));
            // After deserializing, the plain account id is recovered from the encrypted element.
            Assert.Equal("1001", results.MixAccountID);
        }
    }
}
