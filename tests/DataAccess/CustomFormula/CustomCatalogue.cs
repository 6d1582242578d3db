using System;
using MITEVEX.LANNERO.DataAccess;
using MITEVEX.LANNERO.Domain.Formula;
using Xunit;

namespace Backend.Tests.DataAccess.CustomFormula
{
    // Catalogue rows the custom formula tests read, application 66, ids 66xx: standard formula 6601
    // (brand BRC, quality QC1, prefix RC) with toners T661/T662 in its recipe and T663 spare, the
    // quality's three cost suffixes, and make 6601. Plain SQL, because no project call writes them.
    public class CustomCatalogue
    {
        public const int App = 66;

        public CustomCatalogue()
        {
            Db.Scalar(@"USE LANNERO;
REPLACE INTO brand VALUES ('BRC', 'Brand C'), ('BRD', 'Brand D');
REPLACE INTO quality (ql_cd, brd_id, quality_name, formula_prefix) VALUES ('QC1', 'BRC', 'Basecoat C', 'RC'), ('QC2', 'BRC', 'Solid C', 'SC'), ('QD1', 'BRD', 'Basecoat D', 'RD');
REPLACE INTO application_layer VALUES ('LC1', 'Base C'), ('LC2', 'Clear C');
REPLACE INTO formula (unique_formula_number, formula_number, sls_no, alt_no, brd_id, ql_cd, app_cd, app_id, gnc_nm, dsc, cost_suffix, label_id, prd_typ, cost_level, effective_date, photo_ind, category_code)
  VALUES (6601, 'RC6601', 'RC -6601', '01', 'BRC', 'QC1', 'LC1', 66, 'Blue C', 'Blue metallic', 'B', 'L1', 'BC', '2', '2020-02-03', 'Y', 'CC'),
  (6602, 'SC6602', 'SC -6602', '01', 'BRC', 'QC2', 'LC2', 66, 'Grey C', 'Grey', 'A', 'L2', 'SS', '1', '2021-01-01', 'N', 'CC');
REPLACE INTO ingredient VALUES ('T661', 'S661', 'White C', 'BRC', 'QC1', 4000, 1.2, 10), ('T662', 'S662', 'Blue C', 'BRC', 'QC1', 4000, 1.1, 20), ('T663', 'S663', 'Red C', 'BRC', 'QC1', 4000, 1.05, 2000);
REPLACE INTO formula_ingredient VALUES (6601, 'T661', 300, 1), (6601, 'T662', 100, 2);
REPLACE INTO formula_message VALUES (6601, 'en-US', 1, 'Stir well'), (6601, 'en-US', 2, 'Use 2K clear'), (6601, 'fr-FR', 1, 'Bien remuer');
REPLACE INTO profit_level VALUES ('BRC', 'QC1', 'RC', '1', 'A', 'BC', 15), ('BRC', 'QC1', 'RC', '2', 'B', 'BC', 50), ('BRC', 'QC1', 'RC', '3', 'C', 'BC', 1000);
REPLACE INTO manufacturer VALUES (6601, 'Make C');
REPLACE INTO model (mfg_id, model_id, model_name) VALUES (6601, 1, 'Model C');");
        }

        // A new custom formula of the user, cloned from standard formula 6601 (or ufn of application app).
        public static int Clone(Guid user, string ufn = "6601", int app = App) =>
            ((ICustomFormulaHeaderDataAccess)new CustomFormulaHeaderDataAccess("en-US")).CloneStandardFormula(
                new FormulaHeader("BRC", "QC1", "RC", "6601", null, "Darker", "LC1", null, "B", null) { Ufn = ufn, AlternateNumber = "01", SalesNumber = "RC -6601" },
                "GAL", user, user, app);
    }

    [CollectionDefinition("CustomFormula")]
    public class CustomFormulaCollection : ICollectionFixture<CustomCatalogue>
    {
    }
}
