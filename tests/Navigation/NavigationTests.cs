/*
 * Checks how navigation parameter objects become query strings, both directly through
 * ToQueryString and through WebNavigationHandle, which appends them to a base page URL after a
 * "?". The first test pins property order, URL encoding and enum formatting, and the second pins
 * the cases where nothing is appended.
 */
using MITEVEX.LANNERO.Common.Constants;
using MITEVEX.LANNERO.Navigation;
using MITEVEX.LANNERO.Navigation.Parameters;
using Xunit;

namespace Backend.Tests.Navigation
{
    public class NavigationTests
    {
        [Fact]
        public void AParameterBecomesTheQueryStringOfItsUrl()
        {
            var parameter = new FormulaDetailsParameter(SearchType.Vehicle, "SW", "A&B", "01", "12345", "T100", false, "QT", 1.5m, 0);

            var url = new WebNavigationHandle(parameter).GenerateNavigationUrl("FormulaDetails.aspx");

            // "A&B" must arrive escaped as "A%26B", or its ampersand would split the query into a
            // false extra pair; the assertion also fixes the order of the first three keys.
            Assert.StartsWith("FormulaDetails.aspx?BrandID=SW&QualityCode=A%26B&AlternateNumber=01&", url);
            // The decimal 1.5m is written as "1.5".
            Assert.Contains("&Quantity=1.5&", url);
            // [SerializeAsInt32] writes the number; without it the name is written.
            Assert.EndsWith("&SearchType=2", url);
            // These parameter types write SearchType by name, unlike FormulaDetailsParameter
            // above.
            Assert.Contains("SearchType=Vehicle", new FormulaUsageParameter(SearchType.Vehicle, "1", "F", "01", false).ToQueryString());
            Assert.Contains("FormulaNumber=F7", new FormulaAlternateParameter(SearchType.Special, "SW", "QT", "F7").ToQueryString());
            Assert.Contains("FormulaNumber=F7", new FormulaQualitySearchParameters(SearchType.Special, "F7", "SW", "QT").ToQueryString());
        }

        [Fact]
        public void WithoutABaseOrParametersTheUrlIsNotExtended()
        {
            // An empty base yields an empty string even though a SearchParameters is supplied.
            Assert.Equal("", new WebNavigationHandle(new SearchParameters(SearchType.Mix)).GenerateNavigationUrl(""));
            // Parameters with nothing to write and a null parameter object both leave the base
            // unchanged, with no trailing "?".
            Assert.Equal("Home.aspx", new WebNavigationHandle(new NavigationParameters()).GenerateNavigationUrl("Home.aspx"));
            Assert.Equal("Home.aspx", new WebNavigationHandle(null).GenerateNavigationUrl("Home.aspx"));
        }
    }
}
