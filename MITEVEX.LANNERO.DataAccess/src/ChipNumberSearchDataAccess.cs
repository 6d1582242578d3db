/*
 * Runs the chip number search procedure and returns one result per row. Every column is read as
 * text and nothing is filtered, so an empty list means no match.
 */
using System;
using System.Collections.Generic;
using System.Data;
using MITEVEX.LANNERO.DataAccess.DataProvider;
using MITEVEX.LANNERO.Domain.Search;
using MITEVEX.LANNERO.DataAccess;
using MITEVEX.LANNERO.Common;
using IDbCommand = MITEVEX.LANNERO.DataAccess.DataProvider.IDbCommand;
using IDataReader = MITEVEX.LANNERO.DataAccess.DataProvider.IDataReader;

namespace MITEVEX.LANNERO.DataAccess
{
	public class ChipNumberSearchDataAccess : IChipNumberSearchDataAccess
	{
		/// <summary>
		/// Set once at construction and sent unchanged as p_culture with every search.
		/// </summary>
		readonly string _culture;
		public ChipNumberSearchDataAccess(string currentCulture)
		{
			_culture = currentCulture;
		}

		/// <summary>
		/// Passes the chip number, user and application id through as given; an empty chip number
		/// is not checked here.
		/// </summary>
		public List<ChipNumberFormulaSearchResults> GetChipNumberInformation(string chipNumber, Guid userId, int applicationId)
		{
			List<ChipNumberFormulaSearchResults> ChipNumberInformation = new List<ChipNumberFormulaSearchResults>();

			IDatabase db = DatabaseFactory.CreateDatabase();
			IDbCommand cmd = db.GetStoredProcCommand(StoredProcedures.Search.GetChipNumberInformation);

			db.AddInParameter(cmd, "p_chipnumber", DbType.String, chipNumber);
			db.AddInParameter(cmd, "p_userID", DbType.Guid, userId);
			db.AddInParameter(cmd, "p_applicationID", DbType.Int32, applicationId);
			db.AddInParameter(cmd, "p_culture", DbType.String, _culture);

			using (IDataReader reader = db.ExecuteReader(cmd))
			{
				while (reader.Read())
				{
					// Column order must match the parameter order of the
					// ChipNumberFormulaSearchResults constructor. All ten arguments are strings,
					// so a swap would still compile.
					ChipNumberFormulaSearchResults chipNumberResult = new ChipNumberFormulaSearchResults(reader["formula_sales_number"].ToString(),
						reader["quality_name"].ToString(), reader["application_layer_name"].ToString(), reader["alternate"].ToString(),
						reader["cost_suffix"].ToString(), reader["quality_code"].ToString(),reader["brand_code"].ToString(),
						reader["unique_formula_number"].ToString(), reader["application_layer_id"].ToString(),
						reader["color_name"].ToString());

					ChipNumberInformation.Add(chipNumberResult);
				}
			}
			return ChipNumberInformation;
		}
	}
}
