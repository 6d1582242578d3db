/*
 * Fills the database once for the Search collection with the catalogue rows its tests query:
 * qualities, formulas and their vehicle usage, makes, models and parts, fleet and competitor
 * colours, colour chips, and two clear ratios with a message.
 */
using Xunit;

namespace Backend.Tests.DataAccess.Search
{
    // The catalogue rows the search tests read: application 8, ids of their own (8xxx), so other
    // tests' rows do not get in the way. Plain INSERTs, because no project call writes the catalogue.
    // Formulas 8001 (B7), 8002 (Q8S) and 8004 (B7) are colour S8001; 8003 is the fleet's white;
    // 8005 paints two makes.
    public class SearchCatalogue
    {
        /// <summary>
        /// The application id that every search test passes.
        /// </summary>
        public const int App = 8;

        /// <summary>
        /// xUnit builds this fixture once for the Search collection, before its first test, and
        /// shares it across all of its tests.
        /// </summary>
        public SearchCatalogue()
        {
            // Rows without a single key are deleted and inserted again so reruns do not double
            // them; keyed rows are replaced, except quality B7, which INSERT IGNORE keeps if it is
            // already present. Formula 8001 has two usage rows for make 801 model 1, one plain on
            // part 1 and one with accent AC8 on part 2; 8004 has no usage and is reached only
            // through a competitor colour and chip CH8-1. Ratio 8002 is the default, with a
            // hardener and a message in culture xx-8 only.
            Db.Scalar(@"USE LANNERO;
DELETE FROM formula_usage WHERE unique_formula_number BETWEEN 8001 AND 8005;
DELETE FROM supplier_color WHERE unique_formula_number BETWEEN 8001 AND 8004;
DELETE FROM chip_location WHERE unique_formula_number BETWEEN 8001 AND 8004;
DELETE FROM mix_ratio_message WHERE ratio_id IN (8001, 8002);
INSERT IGNORE INTO quality (ql_cd, brd_id, quality_name, formula_prefix) VALUES ('B7', 'BR8', 'Basecoat 7', 'R');
REPLACE INTO quality (ql_cd, brd_id, quality_name, formula_prefix) VALUES ('Q8S', 'BR8', 'Solid 8', 'S');
REPLACE INTO application_layer (app_cd, app_desc) VALUES ('A8', 'Basecoat 8');
REPLACE INTO formula (unique_formula_number, formula_number, sls_no, alt_no, brd_id, ql_cd, app_cd, app_id, gnc_nm, dsc, cost_suffix) VALUES (8001, 'RX8001', 'S8001', '01', 'BR8', 'B7', 'A8', 8, 'Torch Red 8', 'Red metallic', 'C'),
  (8002, 'RX8002', 'S8001', '02', 'BR8', 'Q8S', 'A8', 8, 'Torch Red 8', 'Red solid', 'C'),
  (8003, 'RX8003', 'S8003', '01', 'BR8', 'B7', 'A8', 8, 'Fleet White 8', 'White', 'C'),
  (8004, 'RX8004', 'S8001', '03', 'BR8', 'B7', 'A8', 8, 'Torch Red 8', 'Red pearl', 'C'),
  (8005, 'RX8005', 'S8005', '01', 'BR8', 'B7', 'A8', 8, 'Two Makes 8', 'Blue', 'C');
REPLACE INTO manufacturer (mfg_id, mfg_name) VALUES (801, 'Make 8A'), (802, 'Make 8B');
REPLACE INTO model (mfg_id, model_id, model_name) VALUES (801, 1, 'Model 8-1'), (801, 2, 'Model 8-2'), (802, 5, 'Model 8-5');
REPLACE INTO vehicle_part (vehicle_part_id, culture, vehicle_part_name) VALUES (1, 'xx-8', 'Body 8'), (2, 'xx-8', 'Bumper 8'), (1, 'yy-8', 'Caisse 8');
INSERT INTO formula_usage (unique_formula_number, mfg_id, model_id, beg_year, end_year, ext_cd, act_cd, vehicle_part_id) VALUES (8001, 801, 1, 2001, 2005, 'WA8', NULL, 1), (8001, 801, 1, 2001, 2005, 'WA8', 'AC8', 2),
  (8002, 801, 1, 2006, 2008, 'WA8', NULL, 1), (8003, 802, 5, 2010, 2012, 'YZ8', NULL, 1),
  (8005, 801, 2, 1995, 1996, 'WB8', NULL, 1), (8005, 802, 5, 1995, 1996, 'YB8', NULL, 1);
REPLACE INTO competitor (competitor_id, competitor_name) VALUES ('C8A', 'Paint 8A'), ('C8B', 'Paint 8B');
REPLACE INTO fleet (fleet_code, fleet_name) VALUES ('F8', 'Fleet 8');
INSERT INTO supplier_color (fleet_code, supplier_code, supplier_root, color_code, color_name, unique_formula_number) VALUES ('F8', 'C8A', '9000', 'FC8', 'Fleet White 8', 8003),
  (NULL, 'C8B', '4455', 'X8', 'Torch Red 8', 8001), (NULL, 'C8B', '4455', 'X8', 'Torch Red 8', 8004);
REPLACE INTO color_tool (color_tool_id, color_tool_name, require_manufacturer_ind) VALUES (801, 'Deck 8', 'N');
INSERT INTO chip_location (color_tool_id, unique_formula_number, chip_number, page, binder_type, binder_name, manufacturer, effective_date) VALUES (801, 8001, 'CH8-1', '12', 'Deck', 'Reds', 'Make 8A', '2020-01-01'),
  (801, 8004, 'CH8-1', '12', 'Deck', 'Reds', 'Make 8A', '2020-01-01'), (801, 8003, 'CH8-2', '13', 'Deck', 'Whites', 'Make 8B', NULL);
REPLACE INTO product (product_id, product_name) VALUES ('P8', 'Clear 8');
REPLACE INTO mix_ratio (ratio_id, product_id, brand_id, category_id, additive_1, additive_2, additive_3, mix_ratio, is_active, is_default) VALUES (8001, 'P8', 'BR8', NULL, NULL, NULL, NULL, 'RTS', 1, 0),
  (8002, 'P8', 'BR8', NULL, 'Hardener 8', NULL, NULL, '4:1', 1, 1);
INSERT INTO mix_ratio_message (ratio_id, culture, message) VALUES (8002, 'xx-8', 'Use within 2 hours');");
        }
    }

    /// <summary>
    /// Tests marked [Collection("Search")] run one after another and share one SearchCatalogue.
    /// </summary>
    [CollectionDefinition("Search")]
    public class SearchCollection : ICollectionFixture<SearchCatalogue>
    {
    }
}
