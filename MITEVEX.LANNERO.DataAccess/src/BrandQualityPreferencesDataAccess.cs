/*
 * Turns the paint quality procedure's flat result, one row per formula prefix, into brands that
 * hold their qualities. Each quality carries its prefixes joined by a comma and a space. The
 * instance fields hold the brand and quality currently being built: a quality is closed when the
 * quality id changes, and a brand when the brand id changes. The private helpers share those
 * fields, so each group is closed from its stored values before SetPreviousValues moves the fields
 * to the new row. Both write methods pass a quality list string straight to their procedures.
 */
using System;
using System.Collections.Generic;
using System.Data;
using MITEVEX.LANNERO.DataAccess.DataProvider;
using MITEVEX.LANNERO.Domain.Preferences;
using MITEVEX.LANNERO.Common;
using IDbCommand = MITEVEX.LANNERO.DataAccess.DataProvider.IDbCommand;
using IDataReader = MITEVEX.LANNERO.DataAccess.DataProvider.IDataReader;

namespace MITEVEX.LANNERO.DataAccess
{
	public class BrandQualityPreferencesDataAccess : IBrandQualityPreferencesDataAccess
	{
		/// <summary>
		/// State of the open group. Only previousBrandID is reset at the start of each read; the
		/// other fields are set by the first qualifying row.
		/// </summary>
		string previousBrandID = string.Empty;
		string previousBrandName = string.Empty;
		string previousQualityID = string.Empty;
		string previousQualityName = string.Empty;
		string formulaPrefixes = string.Empty;
		bool previousIsChecked = false;

		List<BrandQualityPreferences> IBrandQualityPreferencesDataAccess.GetBrandQualityPreferences(Guid userId, int applicationId)
		{
			IDatabase db = DatabaseFactory.CreateDatabase();
			IDbCommand cmd = db.GetStoredProcCommand(StoredProcedures.Settings.GetPaintQualityPreferences);
			db.AddInParameter(cmd, "P_userID", DbType.Guid, userId);
			db.AddInParameter(cmd, "P_applicationID", DbType.Int32, applicationId);

			List<BrandQualityPreferences> brandQualityPreferences = new List<BrandQualityPreferences>();
			List<QualityPreferences> qualityPreferenceList = new List<QualityPreferences>();
			previousBrandID = string.Empty;
			
			using (IDataReader reader = db.ExecuteReader(cmd))
			{
				while (reader.Read())
				{
					// Rows with an empty formula_prefix are skipped entirely, including for
					// grouping.
					if (!string.IsNullOrEmpty(reader["formula_prefix"].ToString()))
					{
						// The first qualifying row opens the group with empty prefixes, so the
						// same-quality branch below then records its prefix as the first one.
						if (previousBrandID.Equals(string.Empty) )
						{
							SetPreviousValues(reader["brand_id"].ToString(),reader["brand_name"].ToString(), reader["quality_id"].ToString(),
								reader["quality_name"].ToString(), string.Empty, Convert.ToBoolean(reader["isChecked"]));
						}

						// Grouping works only if rows of one brand and one quality arrive
						// together. For example, rows (B1,Q1,A), (B1,Q1,B), (B1,Q2,C), (B2,Q3,D)
						// yield B1 with Q1 "A, B" and Q2 "C", then B2 with Q3 "D". A brand seen
						// again later would become a second entry.
						if (previousBrandID.Equals(reader["brand_id"].ToString()))
						{
							if (previousQualityID.Equals(reader["quality_id"].ToString()))
							{
								formulaPrefixes = formulaPrefixes.Equals(string.Empty) ? reader["formula_prefix"].ToString() : string.Format("{0}, {1}", formulaPrefixes, reader["formula_prefix"]);
							}
							else
							{
								AddQualityPreference(reader, qualityPreferenceList);
							}
						}
						else
						{
							// The helper hands back a fresh list because the old one now belongs
							// to the brand just added.
							qualityPreferenceList = AddBrandQualityPreference(reader, qualityPreferenceList, brandQualityPreferences);
						}

					}
				}
				// This flushes the last open quality and brand. It is skipped when no rows
				// qualified, so the result is then an empty list.
				if (!previousBrandID.Equals(string.Empty))
				{
					qualityPreferenceList.Add(new QualityPreferences(previousQualityID, previousQualityName, formulaPrefixes, previousIsChecked));
					brandQualityPreferences.Add(new BrandQualityPreferences(previousBrandID, previousBrandName, qualityPreferenceList));
				}
			}
			return brandQualityPreferences;
		}

		/// <summary>
		/// Closes the open quality and brand, then starts the next group with this row's prefix
		/// already in place.
		/// </summary>
		private List<QualityPreferences> AddBrandQualityPreference(IDataReader reader, List<QualityPreferences> qualityPreferenceList, List<BrandQualityPreferences> brandQualityPreferences)
		{
			qualityPreferenceList.Add(new QualityPreferences(previousQualityID, previousQualityName, formulaPrefixes, previousIsChecked));
			brandQualityPreferences.Add(new BrandQualityPreferences(previousBrandID, previousBrandName, qualityPreferenceList));
			SetPreviousValues(reader["brand_id"].ToString(), reader["brand_name"].ToString(), reader["quality_id"].ToString(),
				reader["quality_name"].ToString(), reader["formula_prefix"].ToString(), Convert.ToBoolean(reader["isChecked"]));
			qualityPreferenceList = new List<QualityPreferences>();
			return qualityPreferenceList;
		}

		/// <summary>
		/// Closes the open quality within the same brand and opens the next one from this row.
		/// </summary>
		private void AddQualityPreference(IDataReader reader, List<QualityPreferences> qualityPreferenceList)
		{
			qualityPreferenceList.Add(new QualityPreferences(previousQualityID, previousQualityName, formulaPrefixes, previousIsChecked));
			SetPreviousValues(reader["brand_id"].ToString(), reader["brand_name"].ToString(), reader["quality_id"].ToString(),
				reader["quality_name"].ToString(), reader["formula_prefix"].ToString(), Convert.ToBoolean(reader["isChecked"]));
		}

		private void SetPreviousValues(string _previousBrandID, string _previousBrandName, string _previousQualityID, string _previousQualityName, string _formulaPrefixes, bool _previousIsChecked)
		{
			previousBrandID = _previousBrandID;
			previousBrandName = _previousBrandName;
			previousQualityID = _previousQualityID;
			previousQualityName = _previousQualityName;
			formulaPrefixes = _formulaPrefixes;
			previousIsChecked = _previousIsChecked;
		}

		/// <summary>
		/// preferenceList is sent unparsed as an ANSI string; the add method below does the same.
		/// </summary>
		public void DeleteQualityPreferences(string preferenceList, Guid userId, int applicationID)
		{
			IDatabase db = DatabaseFactory.CreateDatabase();
			IDbCommand cmd = db.GetStoredProcCommand(StoredProcedures.Settings.DeletePaintQualityPreferences);
			db.AddInParameter(cmd, "p_quality_list", DbType.AnsiString, preferenceList);
			db.AddInParameter(cmd, "p_userid", DbType.Guid, userId);
			db.AddInParameter(cmd, "p_applicationid", DbType.Int32, applicationID);
			db.ExecuteNonQuery(cmd);
		}
		public void AddQualityPreferences(string preferenceList, Guid userId, int applicationID)
		{
			IDatabase db = DatabaseFactory.CreateDatabase();
			IDbCommand cmd = db.GetStoredProcCommand(StoredProcedures.Settings.AddPaintQualityPreferences);
			db.AddInParameter(cmd, "p_quality_list", DbType.AnsiString, preferenceList);
			db.AddInParameter(cmd, "p_userid", DbType.Guid, userId);
			db.AddInParameter(cmd, "p_applicationid", DbType.Int32, applicationID);
			db.ExecuteNonQuery(cmd);
		}
	}
}
