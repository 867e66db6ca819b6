/*
 * Sign-up values posted as JSON by CreateUserAsync. Picture holds the picked image's bytes, which
 * Json.NET writes as a base64 string, and stays null when no photo is picked.
 */
namespace BridaTra.Models
{
    public class User
    {
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Gender { get; set; }
        public string AgeRange { get; set; }
        public string Country { get; set; }
        public string Province { get; set; }
        public string City { get; set; }
        public string Username { get; set; }
        public string Email { get; set; }
        public string Password { get; set; }
        public byte[] Picture { get; set; }
    }
}
