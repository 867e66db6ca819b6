/*
 * Carries one donation form's values to RestService.DonateAsync. That call serializes each
 * property under its own name as a JSON key, Appartment included, so renaming a property changes
 * what the server receives.
 */
namespace BridaTra.Models
{
    public class Donor
    {
        public string UserId { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Country { get; set; }
        public string State { get; set; }
        public string City { get; set; }
        public string HouseNo { get; set; }
        public string Appartment { get; set; }
        public string Zipcode { get; set; }
        public string Mobile { get; set; }
        public string Email { get; set; }
        public string DonorNote { get; set; }
    }
}
