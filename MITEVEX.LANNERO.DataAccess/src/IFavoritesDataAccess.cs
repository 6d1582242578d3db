/*
 * Contract for a group user's favorites per application: listing, checking, adding, describing and
 * deleting them, and placing them on or removing them from the home page.
 */
namespace MITEVEX.LANNERO.DataAccess
{
    public interface IFavoritesDataAccess
    {
        System.Collections.Generic.List<Domain.Search.Favorite> GetFavorites(System.Guid groupUserId, int applicationId);
        bool IsAlreadyFavorite(int ratioId, System.Guid groupUserId, int applicationId);
        void AddToFavorites(System.Guid groupUserId, int ratioId, string userDescription, System.Guid userId, int applicationId);
        /// <summary>
        /// These members address a favorite by its selected item id, while IsAlreadyFavorite,
        /// GetFavoriteItem and RemoveFromFavorites locate it by ratio id plus group user.
        /// </summary>
        void UpdateUserDescription(int selectedFavoriteItem, string newUserDescription, System.Guid whoUpdated);
        void DeleteFavorite(int selectedFavoriteItem, System.Guid whoDeleted);
        Domain.Search.Favorite GetFavoriteItem(int ratioId, System.Guid groupUserId, int applicationId);
        void RemoveFromFavorites(int ratioId, System.Guid groupUserId, System.Guid whoDeleted, int applicationId);
        void AddToHomePage(int selectedFavoriteItem);
        void RemoveFromHomePage(int selectedFavoriteItem);
    }
}
