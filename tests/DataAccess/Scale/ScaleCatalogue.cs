using Xunit;

namespace Backend.Tests.DataAccess.Scale
{
    // Catalogue rows the scale tests read, ids 9xxx: formula 9001 (RX9001) painting colour WA9001 of
    // make 901 in 2001-2005, and the two active ratios 9001/9002 of clear P9. Plain SQL, because no
    // project call writes the catalogue.
    internal static class ScaleCatalogue
    {
        private static bool _loaded;

        public static void Load()
        {
            if (_loaded) return;
            Db.Scalar(@"USE LANNERO;
REPLACE INTO formula (unique_formula_number, formula_number, sls_no, alt_no, brd_id, ql_cd, app_id, gnc_nm, dsc) VALUES (9001, 'RX9001', 'S9001', '1', 'B9', 'Q9', 1, 'Red 9', 'Bright');
REPLACE INTO manufacturer (mfg_id, mfg_name) VALUES (901, 'Make 9');
DELETE FROM formula_usage WHERE unique_formula_number = 9001;
INSERT INTO formula_usage (unique_formula_number, mfg_id, beg_year, end_year, ext_cd) VALUES (9001, 901, 2001, 2003, 'WA9001'), (9001, 901, 2003, 2005, 'WA9001');
REPLACE INTO product (product_id, product_name) VALUES ('P9', 'Clear 9');
REPLACE INTO mix_ratio (ratio_id, product_id, brand_id, category_id, additive_1, mix_ratio) VALUES (9001, 'P9', 'B9', 'CC', 'H9', '4:1'), (9002, 'P9', 'B9', 'CC', 'H8', '2:1');");
            _loaded = true;
        }
    }

    [CollectionDefinition("Scale")]
    public class ScaleCollection
    {
    }
}
