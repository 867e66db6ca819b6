/*
 * One entry of the movie list JSON; each entry is read for ImageUrl alone.
 */
namespace BridaTra.Models
{
    public class Movie
    {
        public string ImageUrl { get; set; }
    }
}
