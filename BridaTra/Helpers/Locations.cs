/*
 * Holds the fixed place lists that the forms' pickers draw on. CountryStates maps a country to its
 * provinces, ProvinceList maps a province to its cities, and StatesOf looks a country up. Lookups
 * use the default case-sensitive string comparer, so StatesOf("philippines") returns null while
 * StatesOf("Philippines") returns the province list. The lists are handed out as they are, not
 * copied, so callers must treat them as read-only. readonly only keeps the field from being
 * reassigned; the contents can still change.
 */
using System.Collections.Generic;

namespace BridaTra.Helpers
{
    /// <summary>
    /// The places the forms offer: each country with provinces, and each province with its cities.
    /// A province without a city of its own has no entry in ProvinceList.
    /// </summary>
    public static class Locations
    {
        /// <summary>
        /// Keys must match the country names the forms pass exactly, since StatesOf does a plain
        /// key lookup. A country not keyed here, or null, has no provinces. SignupPageViewModel
        /// turns that into hidden province and city rows, and DonationPage2ViewModel into an empty
        /// picker.
        /// </summary>
        public static readonly Dictionary<string, List<string>> CountryStates = new Dictionary<string, List<string>>
        {
            ["Philippines"] = new List<string>
            {
                "Abra", "Agusan del Norte", "Agusan del Sur", "Aklan", "Albay", "Antique", "Apayao", "Aurora", "Basilan",
                "Bataan", "Batanes", "Batangas", "Benguet", "Biliran", "Bohol", "Bukidnon", "Bulacan", "Cagayan",
                "Camarines Norte", "Camarines Sur", "Camiguin", "Capiz", "Catanduanes", "Cavite", "Cebu", "Cotabato",
                "Davao de Oro", "Davao del Norte", "Davao del Sur", "Davao Occidental", "Davao Oriental", "Dinagat Islands",
                "Eastern Samar", "Guimaras", "Ifugao", "Ilocos Norte", "Ilocos Sur", "Iloilo", "Isabela", "Kalinga",
                "La Union", "Laguna", "Lanao del Norte", "Lanao del Sur", "Leyte", "Maguindanao del Norte",
                "Maguindanao del Sur", "Marinduque", "Masbate", "Metro Manila", "Misamis Occidental", "Misamis Oriental",
                "Mountain Province", "Negros Occidental", "Negros Oriental", "Northern Samar", "Nueva Ecija",
                "Nueva Vizcaya", "Occidental Mindoro", "Oriental Mindoro", "Palawan", "Pampanga", "Pangasinan", "Quezon",
                "Quirino", "Rizal", "Romblon", "Samar", "Sarangani", "Siquijor", "Sorsogon", "South Cotabato",
                "Southern Leyte", "Sultan Kudarat", "Sulu", "Surigao del Norte", "Surigao del Sur", "Tarlac",
                "Tawi-Tawi", "Zambales", "Zamboanga del Norte", "Zamboanga del Sur", "Zamboanga Sibugay"
            }
        };

        /// <summary>The country's provinces; null for a country with none, or no country.</summary>
        public static List<string> StatesOf(string country) =>
            country != null && CountryStates.TryGetValue(country, out var states) ? states : null;

        /// <summary>
        /// Each key is a province listed under Philippines, so a province picked from CountryStates
        /// can be looked up here. Use TryGetValue for that lookup, since the indexer throws
        /// KeyNotFoundException for a missing province. City names are not unique across provinces:
        /// Naga is under Camarines Sur and Cebu, Talisay under Cebu and Negros Occidental, San
        /// Fernando under La Union and Pampanga, and San Carlos under Negros Occidental and
        /// Pangasinan. A city therefore needs its province to identify it. Isabela City belongs to
        /// Basilan, not to the Isabela key.
        /// </summary>
        public static readonly Dictionary<string, List<string>> ProvinceList = new Dictionary<string, List<string>>
        {
            ["Agusan del Norte"] = new List<string> { "Butuan", "Cabadbaran" },
            ["Agusan del Sur"] = new List<string> { "Bayugan" },
            ["Albay"] = new List<string> { "Legazpi", "Ligao", "Tabaco" },
            ["Basilan"] = new List<string> { "Isabela City", "Lamitan" },
            ["Bataan"] = new List<string> { "Balanga" },
            ["Batangas"] = new List<string> { "Batangas City", "Calaca", "Lipa", "Santo Tomas", "Tanauan" },
            ["Benguet"] = new List<string> { "Baguio" },
            ["Bohol"] = new List<string> { "Tagbilaran" },
            ["Bukidnon"] = new List<string> { "Malaybalay", "Valencia" },
            ["Bulacan"] = new List<string> { "Baliwag", "Malolos", "Meycauayan", "San Jose del Monte" },
            ["Cagayan"] = new List<string> { "Tuguegarao" },
            ["Camarines Sur"] = new List<string> { "Iriga", "Naga" },
            ["Capiz"] = new List<string> { "Roxas" },
            ["Cavite"] = new List<string> { "Bacoor", "Carmona", "Cavite City", "Dasmariñas", "General Trias", "Imus", "Tagaytay", "Trece Martires" },
            ["Cebu"] = new List<string> { "Bogo", "Carcar", "Cebu City", "Danao", "Lapu-Lapu", "Mandaue", "Naga", "Talisay", "Toledo" },
            ["Cotabato"] = new List<string> { "Kidapawan" },
            ["Davao del Norte"] = new List<string> { "Panabo", "Samal", "Tagum" },
            ["Davao del Sur"] = new List<string> { "Davao City", "Digos" },
            ["Davao Oriental"] = new List<string> { "Mati" },
            ["Eastern Samar"] = new List<string> { "Borongan" },
            ["Ilocos Norte"] = new List<string> { "Batac", "Laoag" },
            ["Ilocos Sur"] = new List<string> { "Candon", "Vigan" },
            ["Iloilo"] = new List<string> { "Iloilo City", "Passi" },
            ["Isabela"] = new List<string> { "Cauayan", "Ilagan", "Santiago" },
            ["Kalinga"] = new List<string> { "Tabuk" },
            ["La Union"] = new List<string> { "San Fernando" },
            ["Laguna"] = new List<string> { "Biñan", "Cabuyao", "Calamba", "San Pablo", "San Pedro", "Santa Rosa" },
            ["Lanao del Norte"] = new List<string> { "Iligan" },
            ["Lanao del Sur"] = new List<string> { "Marawi" },
            ["Leyte"] = new List<string> { "Baybay", "Ormoc", "Tacloban" },
            ["Maguindanao del Norte"] = new List<string> { "Cotabato City" },
            ["Masbate"] = new List<string> { "Masbate City" },
            ["Metro Manila"] = new List<string>
            {
                "Caloocan", "Las Piñas", "Makati", "Malabon", "Mandaluyong", "Manila", "Marikina", "Muntinlupa", "Navotas",
                "Parañaque", "Pasay", "Pasig", "Quezon City", "San Juan", "Taguig", "Valenzuela"
            },
            ["Misamis Occidental"] = new List<string> { "Oroquieta", "Ozamiz", "Tangub" },
            ["Misamis Oriental"] = new List<string> { "Cagayan de Oro", "El Salvador", "Gingoog" },
            ["Negros Occidental"] = new List<string>
            {
                "Bacolod", "Bago", "Cadiz", "Escalante", "Himamaylan", "Kabankalan", "La Carlota", "Sagay", "San Carlos",
                "Silay", "Sipalay", "Talisay", "Victorias"
            },
            ["Negros Oriental"] = new List<string> { "Bais", "Bayawan", "Canlaon", "Dumaguete", "Guihulngan", "Tanjay" },
            ["Nueva Ecija"] = new List<string> { "Cabanatuan", "Gapan", "Muñoz", "Palayan", "San Jose" },
            ["Oriental Mindoro"] = new List<string> { "Calapan" },
            ["Palawan"] = new List<string> { "Puerto Princesa" },
            ["Pampanga"] = new List<string> { "Angeles", "Mabalacat", "San Fernando" },
            ["Pangasinan"] = new List<string> { "Alaminos", "Dagupan", "San Carlos", "Urdaneta" },
            ["Quezon"] = new List<string> { "Lucena", "Tayabas" },
            ["Rizal"] = new List<string> { "Antipolo" },
            ["Samar"] = new List<string> { "Calbayog", "Catbalogan" },
            ["Sorsogon"] = new List<string> { "Sorsogon City" },
            ["South Cotabato"] = new List<string> { "General Santos", "Koronadal" },
            ["Southern Leyte"] = new List<string> { "Maasin" },
            ["Sultan Kudarat"] = new List<string> { "Tacurong" },
            ["Surigao del Norte"] = new List<string> { "Surigao City" },
            ["Surigao del Sur"] = new List<string> { "Bislig", "Tandag" },
            ["Tarlac"] = new List<string> { "Tarlac City" },
            ["Zambales"] = new List<string> { "Olongapo" },
            ["Zamboanga del Norte"] = new List<string> { "Dapitan", "Dipolog" },
            ["Zamboanga del Sur"] = new List<string> { "Pagadian", "Zamboanga City" }
        };
    }
}
