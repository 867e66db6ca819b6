/*
 * Sends the app's requests to the server through one HttpClient shared by all instances. Each
 * address is built from the current ServerUrl, and each body is written as UTF-8 JSON. The user,
 * login and donation posts go through PostForIdAsync, which reads the new record's Id from the
 * reply. Non-success replies raise HttpRequestException, except for the status a caller names as
 * its refusal, which becomes null.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using BridaTra.Models;
using BridaTra.Services.Base;
using BridaTra.Settings.Base;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Xamarin.Forms;

namespace BridaTra.Services
{
    public class RestService : IRestService
    {
        static readonly HttpClient client = new HttpClient();

        static string Url(string path) => DependencyService.Get<IAppSettings>().ServerUrl + path;

        static StringContent Json(object body) => new StringContent(JsonConvert.SerializeObject(body), Encoding.UTF8, "application/json");

        public async Task<List<Movie>> GetMoviesAsync()
        {
            var body = await client.GetStringAsync(Url("api/movies"));
            return JsonConvert.DeserializeObject<List<Movie>>(body);
        }

        public Task<string> CreateUserAsync(User user) => PostForIdAsync("api/users", user, HttpStatusCode.Conflict);

        public Task<string> LoginAsync(string username, string password) =>
            PostForIdAsync("api/login", new { Username = username, Password = password }, HttpStatusCode.Unauthorized);

        public async Task ResetPasswordAsync(string userId, string password)
        {
            var response = await client.PutAsync(Url($"api/users/{userId}/password"), Json(new { Password = password }));
            response.EnsureSuccessStatusCode();
        }

        public Task<string> DonateAsync(Donor donor) => PostForIdAsync("api/donations", donor, null);

        /// <summary>Posts the body and returns the new record's Id; the refusal status gives null.</summary>
        static async Task<string> PostForIdAsync(string path, object body, HttpStatusCode? refusal)
        {
            var response = await client.PostAsync(Url(path), Json(body));
            // With a null refusal, as DonateAsync passes, no status matches, so every failure
            // throws.
            if (response.StatusCode == refusal)
                return null;
            response.EnsureSuccessStatusCode();
            // The Id key is matched case-sensitively, and a reply without it yields null.
            return (string)JObject.Parse(await response.Content.ReadAsStringAsync())["Id"];
        }
    }
}
