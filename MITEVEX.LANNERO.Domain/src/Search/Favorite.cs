/*
 * A user's saved favorite: an ID, a ratio, a description, a product name, a home-page value held
 * as an int, and a link.
 */
namespace MITEVEX.LANNERO.Domain.Search
{
	public class Favorite
	{
        public Favorite( int favoriteId, string ratioID, string userDescription, string productName, int showOnHomePage)
        {
            FavoriteId = favoriteId;
            RatioID = ratioID;
            UserDescription = userDescription;
            ProductName = productName;
            ShowOnHomePage = showOnHomePage;
        }

        public Favorite(){}

        /// <summary>
        /// Sets only the ID, description and home-page value, leaving RatioID and ProductName null.
        /// </summary>
        public Favorite(int favoriteId, string userDescription, int showOnHomePage)
        {
            FavoriteId = favoriteId;
            UserDescription = userDescription;
            ShowOnHomePage = showOnHomePage;
        }

        public string RatioID { get; set; }
        public string UserDescription { get; set; }
        public string ProductName { get; set; }
        public int FavoriteId { get; set; }
        public int ShowOnHomePage { get; set; }
        /// <summary>
        /// Neither constructor sets this, so it stays null until assigned.
        /// </summary>
        public string DescriptionLink { get; set; }
	}
}
