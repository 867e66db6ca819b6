using System.Collections.Generic;
using System.Threading.Tasks;
using BridaTra.Models;

namespace BridaTra.Services.Base
{
    public interface IRestService
    {
        Task<List<Movie>> GetMoviesAsync();

        /// <summary>The new user's id, or null when the username is taken.</summary>
        Task<string> CreateUserAsync(User user);

        /// <summary>The user's id, or null when the server refuses the sign-in.</summary>
        Task<string> LoginAsync(string username, string password);

        Task ResetPasswordAsync(string userId, string password);

        Task<string> DonateAsync(Donor donor);
    }
}
