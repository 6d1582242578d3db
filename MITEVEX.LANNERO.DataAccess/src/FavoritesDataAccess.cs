/*
 * Wraps the favourites stored procedures. Each method creates its own database object from the
 * factory, binds its arguments as named parameters, and then either runs the command for its
 * effect or reads rows into Favorite objects, so no state is shared and the methods can be called
 * in any order. A favourite is addressed in two ways: by its favorite_id (rename, delete,
 * home-page flag) or by ratio id, group user and application id together (existence check, lookup,
 * removal). GetFavoriteItem links the two by returning the favorite_id found for a ratio.
 */
using System;
using System.Collections.Generic;
using MITEVEX.LANNERO.DataAccess.DataProvider;
using MITEVEX.LANNERO.Domain.Search;
using DbType = System.Data.DbType;

namespace MITEVEX.LANNERO.DataAccess
{
    /// <summary>
    /// this class is responsible to do all of the database stuffs for favorites.
    /// </summary>
    public class FavoritesDataAccess : IFavoritesDataAccess
    {
        /// <summary>
        /// Returns one Favorite per row that the procedure yields for this group user and
        /// application, in reader order; with no rows the result is an empty list, not null.
        /// </summary>
        List<Favorite> IFavoritesDataAccess.GetFavorites(Guid groupUserId, int applicationId)
        {
            List<Favorite> listOfFavorites = new List<Favorite>();

            IDatabase db = DatabaseFactory.CreateDatabase();
            var cmd = db.GetStoredProcCommand(StoredProcedures.Favorites.GetFavorites);
            db.AddInParameter(cmd, "p_group_user_id", DbType.Guid, groupUserId);
            db.AddInParameter(cmd, "p_applicationid", DbType.Int32, applicationId);
            using (IDataReader r = db.ExecuteReader(cmd))
            {
                while (r.Read())
                {
                    int favoriteId = Convert.ToInt32(r["favorite_id"]);
                    string ratioId = r["ratio_id"].ToString();
                    string userDescription = r["user_description"].ToString();
                    string product = r["product"].ToString();
                    int showOnHomePage = Convert.ToInt32(r["showonhomepage"].ToString());
                    listOfFavorites.Add(new Favorite(favoriteId, ratioId, userDescription, product,showOnHomePage));
                }
            }

            return listOfFavorites;
        }
        /// <summary>
        /// Asks the procedure whether this ratio is already a favourite of the group user in this
        /// application. The answer comes back through the isexist output parameter, and
        /// Convert.ToBoolean turns any non-zero integer into true and 0 into false, so 1 gives
        /// true.
        /// </summary>
        bool IFavoritesDataAccess.IsAlreadyFavorite(int ratioId, Guid groupUserId, int applicationId)
        {
            IDatabase db = DatabaseFactory.CreateDatabase();
            var cmd = db.GetStoredProcCommand(StoredProcedures.Favorites.IsAlreadyFavorite);
            db.AddInParameter(cmd, "p_ratio_id", DbType.Int32, ratioId);
            db.AddInParameter(cmd, "p_group_user_id", DbType.Guid, groupUserId);
            db.AddInParameter(cmd, "p_applicationid", DbType.Int32, applicationId);
            db.AddOutParameter(cmd, "isexist", DbType.Int32, 0);
            // The output parameter is only filled once the procedure has run, so reading it has to
            // come after ExecuteNonQuery.
            db.ExecuteNonQuery(cmd);
            return Convert.ToBoolean(db.GetParameterValue(cmd, "isexist"));
        }

        /// <summary>
        /// Inserts a favourite for the ratio with the caller's description and records whoCreated
        /// separately from groupUserId. Nothing is read back, so the new favorite_id is not
        /// returned; GetFavoriteItem can look it up by ratio afterwards.
        /// </summary>
        void IFavoritesDataAccess.AddToFavorites(Guid groupUserId, int ratioId, string userDescription, Guid whoCreated, int applicationId)
        {
            IDatabase db = DatabaseFactory.CreateDatabase();
            var cmd = db.GetStoredProcCommand(StoredProcedures.Favorites.AddToFavorites);
            db.AddInParameter(cmd, "p_group_user_id", DbType.Guid, groupUserId);
            db.AddInParameter(cmd, "p_ratio_id", DbType.Int32, ratioId);
            db.AddInParameter(cmd, "p_user_description", DbType.String, userDescription);
            db.AddInParameter(cmd, "p_user_created", DbType.Guid, whoCreated);
            db.AddInParameter(cmd, "p_applicationid", DbType.Int32, applicationId);

            db.ExecuteNonQuery(cmd);
        }

        /// <summary>
        /// Changes the description of the favourite whose favorite_id is selectedFavoriteItem and
        /// passes whoUpdated to the procedure.
        /// </summary>
        void IFavoritesDataAccess.UpdateUserDescription(int selectedFavoriteItem, string newUserDescription, Guid whoUpdated)
        {
            IDatabase db = DatabaseFactory.CreateDatabase();
            var cmd = db.GetStoredProcCommand(StoredProcedures.Favorites.UpdateUserDescription);
            db.AddInParameter(cmd, "p_favorite_id", DbType.Int32, selectedFavoriteItem);
            db.AddInParameter(cmd, "p_user_description", DbType.String, newUserDescription);
            db.AddInParameter(cmd, "p_who_updated", DbType.Guid, whoUpdated);
            db.ExecuteNonQuery(cmd); 
        }

        /// <summary>
        /// Deletes by favorite_id, whereas RemoveFromFavorites deletes by ratio, group user and
        /// application; both pass the acting user's id.
        /// </summary>
        void IFavoritesDataAccess.DeleteFavorite(int selectedFavoriteItem, Guid whoDeleted)
        {
            IDatabase db = DatabaseFactory.CreateDatabase();
            var cmd = db.GetStoredProcCommand(StoredProcedures.Favorites.DeleteFromFavorites);
            db.AddInParameter(cmd, "p_favorite_id", DbType.Int32, selectedFavoriteItem);
            db.AddInParameter(cmd, "p_who_deleted", DbType.Guid, whoDeleted);
            db.ExecuteNonQuery(cmd);
        }

        /// <summary>
        /// Looks up a favourite by ratio, group user and application. The result starts as a
        /// parameterless Favorite, so with no rows the caller gets that default object rather than
        /// null. With several rows the loop overwrites it each time, so the last row wins. Only id,
        /// description and home-page flag are filled, through the three-argument constructor.
        /// </summary>
        Favorite IFavoritesDataAccess.GetFavoriteItem(int ratioId, Guid groupUserId, int applicationId)
        {
            Favorite favoriteItem = new Favorite();
            IDatabase db = DatabaseFactory.CreateDatabase();
            var cmd = db.GetStoredProcCommand(StoredProcedures.Favorites.GetFavoriteItem);
            db.AddInParameter(cmd, "p_ratio_id", DbType.Int32, ratioId);
            db.AddInParameter(cmd, "p_group_user_id", DbType.Guid, groupUserId);
            db.AddInParameter(cmd, "p_applicationid", DbType.Int32, applicationId);
            using (IDataReader r = db.ExecuteReader(cmd))
            {
                while (r.Read())
                {
                    int favoriteId = Convert.ToInt32(r["favorite_id"]);
                    string userDescription = r["user_description"].ToString();
                    int showOnHomePage = Convert.ToInt32(r["showonhomepage"].ToString());
                    favoriteItem = new Favorite(favoriteId, userDescription, showOnHomePage);
                }
            }
            return favoriteItem;
        }

        void IFavoritesDataAccess.RemoveFromFavorites(int ratioId, Guid groupUserId, Guid whoDeleted, int applicationId)
        {
            IDatabase db = DatabaseFactory.CreateDatabase();
            var cmd = db.GetStoredProcCommand(StoredProcedures.Favorites.RemoveFromFavorites);
            db.AddInParameter(cmd, "p_ratio_id", DbType.Int32, ratioId);
            db.AddInParameter(cmd, "p_group_user_id", DbType.Guid, groupUserId);
            db.AddInParameter(cmd, "p_applicationid", DbType.Int32, applicationId);
            db.AddInParameter(cmd, "p_who_deleted", DbType.Guid, whoDeleted);
            db.ExecuteNonQuery(cmd);
        }

        /// <summary>
        /// Sets the home-page flag of one favourite by its favorite_id. RemoveFromHomePage below is
        /// its counterpart, and GetFavorites reports the flag as showOnHomePage.
        /// </summary>
        void IFavoritesDataAccess.AddToHomePage(int selectedFavoriteItem)
        {
            IDatabase db = DatabaseFactory.CreateDatabase();
            var cmd = db.GetStoredProcCommand(StoredProcedures.Favorites.AddToHomePage);
            db.AddInParameter(cmd, "p_favorite_id", DbType.Int32, selectedFavoriteItem);
            db.ExecuteNonQuery(cmd);
        }

        void IFavoritesDataAccess.RemoveFromHomePage(int selectedFavoriteItem)
        {
            IDatabase db = DatabaseFactory.CreateDatabase();
            var cmd = db.GetStoredProcCommand(StoredProcedures.Favorites.RemoveFromHomePage);
            db.AddInParameter(cmd, "p_favorite_id", DbType.Int32, selectedFavoriteItem);
            db.ExecuteNonQuery(cmd);
        }
    }
}
