/*
 * Checks an account's favourites, the formula search history of its users, and the search log,
 * against the search catalogue of application 8. Every test uses new ids, so rows left by earlier
 * runs do not match.
 */
using System;
using System.Linq;
using MITEVEX.LANNERO.Common.Constants;
using MITEVEX.LANNERO.DataAccess;
using Xunit;
using static Backend.Tests.DataAccess.Search.SearchCatalogue;

namespace Backend.Tests.DataAccess.Search
{
    [Collection("Search")]
    public class FavoritesAndHistoryTests
    {
        [Fact]
        public void FavouritesAreAddedListedPinnedAndRemoved()
        {
            IFavoritesDataAccess favorites = new FavoritesDataAccess();
            Guid account = Guid.NewGuid(), user = Guid.NewGuid();
            // Ratio 8002 is not yet a favourite of the new account.
            Assert.False(favorites.IsAlreadyFavorite(8002, account, App));
            favorites.AddToFavorites(account, 8002, "My clear", user, App);
            Assert.True(favorites.IsAlreadyFavorite(8002, account, App));
            var favorite = favorites.GetFavorites(account, App).Single();
            // The product name comes from the catalogue, and a new favourite is not on the home
            // page.
            Assert.Equal("8002|My clear|Clear 8|0", string.Join("|", favorite.RatioID, favorite.UserDescription, favorite.ProductName, favorite.ShowOnHomePage));

            favorites.UpdateUserDescription(favorite.FavoriteId, "Clear for bumpers", user);
            favorites.AddToHomePage(favorite.FavoriteId);
            var item = favorites.GetFavoriteItem(8002, account, App);
            Assert.Equal("Clear for bumpers|1", item.UserDescription + "|" + item.ShowOnHomePage);
            favorites.RemoveFromHomePage(favorite.FavoriteId);
            Assert.Equal(0, favorites.GetFavoriteItem(8002, account, App).ShowOnHomePage);

            favorites.RemoveFromFavorites(8002, account, user, App);
            Assert.Empty(favorites.GetFavorites(account, App));
            // A null description is accepted; this favourite is then removed by its id instead of
            // by its ratio.
            favorites.AddToFavorites(account, 8001, null, user, App);
            favorites.DeleteFavorite(favorites.GetFavoriteItem(8001, account, App).FavoriteId, user);
            Assert.False(favorites.IsAlreadyFavorite(8001, account, App));
        }

        [Fact]
        public void SearchHistoryIsWrittenReadSharedAndCleared()
        {
            var history = new SearchHistoryDataAccess();
            Guid account = Guid.NewGuid(), painter = Guid.NewGuid(), other = Guid.NewGuid();
            // Both users have the account as parent, and the shared read below depends on this.
            Db.Scalar("INSERT INTO LANNERO.lannero_users (userid, first_name, last_name, parent_userid) VALUES (@p0, 'Pat', 'Painter', @p2), (@p1, 'Oli', 'Other', @p2)", painter, other, account);
            history.UpdateSearchHistoryItem("S8001", "8001", "BR8", "B7", "1", "WA8", "Torch Red 8", null, "801", "1", "2003", "1", painter, "127.0.0.1", false);
            history.UpdateSearchHistoryItem("S8003", "8003", "BR8", "B7", "101", null, null, null, null, null, null, null, painter, "127.0.0.1", false);
            // A second search for 8001 is kept as a row of its own.
            history.UpdateSearchHistoryItem("S8001", "8001", "BR8", "B7", "1", null, null, null, null, null, null, null, painter, "127.0.0.1", false);
            // This row is written by the other user with the last flag true, that is, as shared.
            history.UpdateSearchHistoryItem("S8001", "8002", "BR8", "Q8S", "2", null, null, 8002, null, null, null, null, other, "127.0.0.1", true);

            var rows = history.GetSearchHistoryResults(painter, App, false);
            // Newest first: the repeated 8001, then 8003, then the first 8001.
            Assert.Equal("S8001 S8003 S8001", string.Join(" ", rows.Select(r => r.FormulaSalesNumber)));
            // The description comes from formula 8001 in the catalogue, and the name comes from
            // the user row inserted above.
            Assert.Equal("Red metallic|Pat Painter", rows[0].PaintQualityDescription + "|" + rows[0].EmployeeName);
            // The five most recent, once per formula; alternate 101 is a winning formula.
            var recent = history.GetRecentSearchHistoryResults(painter, App, false);
            Assert.Equal("8001:01:SalesNumber 8003:101:WinningFormula", string.Join(" ", recent.Select(r => r.Ufn + ":" + r.AlternateNumber + ":" + r.FormulaType)));
            // Shared history adds the rows other users of the account wrote as shared.
            Assert.Equal("8002 8001 8003 8001", string.Join(" ", history.GetSearchHistoryResults(painter, App, true).Select(r => r.Ufn)));

            history.DeleteSearchHistoryItem(rows[0].FormulaHistoryUserId);
            // Deleting one row by its id leaves the other two.
            Assert.Equal(2, history.GetSearchHistoryResults(painter, App, false).Count);
            history.ClearSearchHistory(painter, App);
            Assert.Empty(history.GetSearchHistoryResults(painter, App, false));
            // Clearing touches only the painter's history, so the other user's row stays.
            Assert.Single(history.GetSearchHistoryResults(other, App, false));
        }

        [Fact]
        public void SearchesAreLogged()
        {
            Guid user = Guid.NewGuid();
            new SearchHistoryDataAccess().LogSearch(SearchType.Vehicle.ToString(), 801, "2003", "A colour name longer than twenty", "WA8", null, null, null, 2, "127.0.0.1", null, true, 1, null, user);
            // The colour name is cut to its first 20 characters.
            Assert.Equal("Vehicle|A colour name longer|2|1", Db.Scalar("SELECT CONCAT_WS('|', search_type, vehicle_color_name, result_count, show_models) FROM LANNERO.search_log WHERE user_id = @p0", user));
        }
    }
}
