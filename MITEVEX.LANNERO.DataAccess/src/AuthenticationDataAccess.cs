/*
 * Reads and writes login and account data through stored procedures. Each method builds its own
 * database and command from DatabaseFactory and maps reader rows to domain values. Single-record
 * lookups read only the first row and fall back to empty values when there is none. The user
 * settings load is the exception: it throws when no row comes back. While its own reader is still
 * open, it also runs the two private helpers, so one settings request runs three procedures.
 * Binary id columns become Guids through the byte-array constructor, which needs exactly 16 bytes.
 */
using System;
using System.Collections.Generic;
using MITEVEX.LANNERO.DataAccess.DataProvider;
using MITEVEX.LANNERO.Domain.Application;
using MITEVEX.LANNERO.Domain.User;
using System.Data;
using MITEVEX.LANNERO.Common;
using Constants = MITEVEX.LANNERO.Common.Constants;
using IDbCommand = MITEVEX.LANNERO.DataAccess.DataProvider.IDbCommand;
using IDataReader = MITEVEX.LANNERO.DataAccess.DataProvider.IDataReader;

namespace MITEVEX.LANNERO.DataAccess
{
	public class AuthenticationDataAccess : IAuthenticationDataAccess
	{
		/// <summary>
		/// Succeeds when the procedure returns at least one row for the given login and password,
		/// and only the first row's userid is read. loginType is set to empty on both paths.
		/// </summary>
		public bool ValidateUser(UserCredentials credentials, out Guid userId, out string loginType)
		{
			IDatabase db = DatabaseFactory.CreateDatabase();
			IDbCommand cmd = db.GetStoredProcCommand(StoredProcedures.Authentication.ValidateUser);

			db.AddInParameter(cmd, "P_LOGIN", DbType.String, credentials.UserName);
			db.AddInParameter(cmd, "P_PASSWORD", DbType.String, credentials.Password);

			using (IDataReader reader = db.ExecuteReader(cmd))
			{
				if (reader.Read())
				{
					userId = new Guid((byte[])reader["userid"]);
					loginType = string.Empty;
					return true;
				}
				else
				{
					userId = Guid.Empty;
					loginType = string.Empty;
					return false;
				}
			}
		}

		/// <summary>
		/// Only the first row is mapped. The timeout setting and the spectro flag come from
		/// separate procedures run on each call, and the last constructor argument is always null
		/// here.
		/// </summary>
		UserSettings IAuthenticationDataAccess.GetUserSettings(Guid userId, int appId, string defaultUnitForGeneralPreferences, string defaultContainerForGeneralPreferences)
		{

			IDatabase db = DatabaseFactory.CreateDatabase();
			IDbCommand cmd = db.GetStoredProcCommand(StoredProcedures.Settings.GetUserSettings);
			db.AddInParameter(cmd, "p_user_id", DbType.Guid, userId);
			db.AddInParameter(cmd, "p_app_id", DbType.Int32, appId);
			db.AddInParameter(cmd, "p_default_unit", DbType.String, defaultUnitForGeneralPreferences);
			db.AddInParameter(cmd, "p_default_container", DbType.String, defaultContainerForGeneralPreferences);

			using (IDataReader reader = db.ExecuteReader(cmd))
			{
				while (reader.Read())
				{
					UserSettings result = new UserSettings(reader["fullName"].ToString(), reader["company_name"].ToString(),
						reader["mix_account_id"].ToString(), Convert.ToBoolean( reader["scale_enabled"]),
						GetEmployeeTimeoutSetting(userId),IsFexSpectroEnabled(userId), reader["currency_code"].ToString(), null);

					return result;
				}
			}
			// Reached only when the procedure returns no row.
			throw new NullReferenceException("Could not load user settings");
			
		}

		void IAuthenticationDataAccess.UpdateApplicationSettings(ApplicationSettings applicationSettings)
		{
			IDatabase db = DatabaseFactory.CreateDatabase();
			IDbCommand cmd = db.GetStoredProcCommand(StoredProcedures.Activation.UpdateApplicationSettings);

			db.AddInParameter(cmd, "P_LICENSE_KEY", DbType.String, applicationSettings.LicenseKey);
			db.AddInParameter(cmd, "P_IS_LOGIN_AUTOMATED", DbType.Boolean, applicationSettings.IsLoginAutomated);
			db.AddInParameter(cmd, "P_SERIAL_PORT", DbType.String, applicationSettings.SerialPort);

			db.ExecuteNonQuery(cmd);
		}

		/// <summary>
		/// Keeps the login of each row whose enabled column converts to 1; any other value, such as
		/// 0, drops the row. The list keeps the reader's order.
		/// </summary>
		List<string> IAuthenticationDataAccess.GetPainters(int mixAccountID)
		{
			IDatabase db = DatabaseFactory.CreateDatabase();
			IDbCommand cmd = db.GetStoredProcCommand(StoredProcedures.Employee.GetActivePainterAccounts);
			db.AddInParameter(cmd, "p_mix_account_id", DbType.Int32, mixAccountID);
			List<string> painterList = new List<string>();

			using (IDataReader reader = db.ExecuteReader(cmd))
			{
				while (reader.Read())
				{
					if (Convert.ToInt32(reader["enabled"]) == 1)
					{
						string painter = reader["login"].ToString();
						painterList.Add(painter);
					}
				}
			}
			return painterList;
		}

		/// <summary>
		/// Looks up the fixed admin id from Constants.Users and returns an empty string when no row
		/// comes back.
		/// </summary>
		string IAuthenticationDataAccess.GetAdminLogin()
		{
			string adminLogin = string.Empty;

			IDatabase db = DatabaseFactory.CreateDatabase();
			using (IDbCommand cmd = db.GetStoredProcCommand(StoredProcedures.Employee.GetAdminProfile))
			{
				db.AddInParameter(cmd, "P_USER_ID", DbType.Guid, Constants.Users.AdminId);
				using (IDataReader reader = db.ExecuteReader(cmd))
				{
					if (reader.Read())
					{
						adminLogin = reader["Login"].ToString();
					}
				}
			}
			return adminLogin;
		}

		/// <summary>
		/// With no row, the result carries Guid.Empty and account 0 rather than null.
		/// </summary>
		AdminInfo IAuthenticationDataAccess.GetAdminInfo(Guid userId)
		{
			Guid AdminId = Guid.Empty;
			int mixAccountID = 0;

			IDatabase db = DatabaseFactory.CreateDatabase();
			using (IDbCommand cmd = db.GetStoredProcCommand(StoredProcedures.Employee.GetAdminInfoForUser))
			{
				db.AddInParameter(cmd, "P_USERID", DbType.Guid, userId);
				using (IDataReader reader = db.ExecuteReader(cmd))
				{
					if (reader.Read())
					{
						AdminId = new Guid((byte[])reader["adminid"]);
						mixAccountID = Convert.ToInt32(reader["mix_account_id"].ToString());
					}
				}
			}
			return new AdminInfo(AdminId, mixAccountID);
		}

		/// <summary>
		/// Each row overwrites the previous one, so the last row wins; with no rows, the
		/// default-constructed setting is returned. painter_timeout is read as minutes: a value of
		/// 15 becomes a TimeSpan of 15 minutes.
		/// </summary>
		private static EmployeeTimeoutSetting GetEmployeeTimeoutSetting(Guid userId)
		{
			var timeOutSettings = new EmployeeTimeoutSetting();

			IDatabase db = DatabaseFactory.CreateDatabase();
			IDbCommand cmd = db.GetStoredProcCommand(StoredProcedures.Employee.GetEmployeeTimeoutSetting);
			db.AddInParameter(cmd, "p_user_id", DbType.Guid, userId);
			using (IDataReader reader = db.ExecuteReader(cmd))
			{
				while (reader.Read())
				{
					var painterTimeout = new TimeSpan(0, Convert.ToInt32(reader["painter_timeout"].ToString()), 0);
					timeOutSettings = new EmployeeTimeoutSetting(Convert.ToBoolean(reader["isenabled"]),
						painterTimeout);
				}
			}
			return timeOutSettings;
		}

		/// <summary>
		/// Returns the ifex flag from the first general-preferences row, or false when there is
		/// none.
		/// </summary>
		private static bool IsFexSpectroEnabled(Guid userId)
		{
			IDatabase db = DatabaseFactory.CreateDatabase();
			IDbCommand cmd = db.GetStoredProcCommand(StoredProcedures.Settings.GetGeneralPreferences);
			db.AddInParameter(cmd, "P_USER_ID", DbType.Guid, userId);
			using (IDataReader reader = db.ExecuteReader(cmd))
			{
				if (reader.Read())
				{
					return Convert.ToBoolean(reader["ifex"]);
				}
			}
			return false;
		}
	}
}
