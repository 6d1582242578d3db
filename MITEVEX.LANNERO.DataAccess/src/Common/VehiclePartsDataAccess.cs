/*
 * Loads vehicle parts as id and name pairs for the culture given at construction, one entry per
 * row in reader order.
 */
using MITEVEX.LANNERO.DataAccess.DataProvider;
using MITEVEX.LANNERO.Domain.Formula.Usage;
using System;
using System.Collections.Generic;
using System.Data;
using IDbCommand = MITEVEX.LANNERO.DataAccess.DataProvider.IDbCommand;
using IDataReader = MITEVEX.LANNERO.DataAccess.DataProvider.IDataReader;

namespace MITEVEX.LANNERO.DataAccess.Common
{
	public class VehiclePartsDataAccess : IVehiclePartsDataAccess
	{
		string _culture;
		/// <summary>
		/// The culture is kept for the object's life and sent as p_culture on every GetVehicleParts
		/// call.
		/// </summary>
		public VehiclePartsDataAccess(string culture)
		{
			_culture = culture;
		}

		public List<VehiclePart> GetVehicleParts()
		{
			List<VehiclePart> vehicleParts = new List<VehiclePart>();
			IDatabase db = DatabaseFactory.CreateDatabase();
			IDbCommand cmd = db.GetStoredProcCommand(StoredProcedures.Search.GetVehicleParts);
			db.AddInParameter(cmd, "p_culture", DbType.String, _culture);

			using (IDataReader reader = db.ExecuteReader(cmd))
			{
				while (reader.Read())
				{
					vehicleParts.Add(new VehiclePart(reader["vehicle_part_id"].ToString(),
								reader["vehicle_part_name"].ToString()));
				}
			}

			return vehicleParts;
		}
	}
}
