/*
 * Carries one user's data in flat properties. Text properties start as "", so reading one gives
 * null only after null is assigned. ID, CityId, CountryId, ProjectId and ProfileId start at 0 and
 * Active starts at false; DefaultCompany and InmediateBossObject start at null.
 */
namespace Renlaza.DBSynchronization.Data.Objects
{
    /// <summary>
    /// A user as the database and the directory hold it. Text members start as "".
    /// </summary>
    public class UserInfo
    {
        public int ID { get; set; }
        public string Guid { get; set; } = "";
        public string UserName { get; set; } = "";
        public string Name { get; set; } = "";
        public string Title { get; set; } = "";
        public string Department { get; set; } = "";
        public string Phone1 { get; set; } = "";
        public string Phone2 { get; set; } = "";
        public string Phone3 { get; set; } = "";
        public string Fax { get; set; } = "";
        public string Movil { get; set; } = "";
        public string Address { get; set; } = "";
        public string Email { get; set; } = "";
        public bool Active { get; set; }
        public string Company { get; set; } = "";
        public string Building { get; set; } = "";
        public string Password { get; set; } = "";
        public int CityId { get; set; }
        public string City { get; set; } = "";
        public int CountryId { get; set; }
        public string Country { get; set; } = "";
        public string Domain { get; set; } = "";
        public string NumberId { get; set; } = "";
        /// <summary>
        /// The boss is held three ways: an id as text, a name as text, and a whole UserInfo that is
        /// null by default. Nothing in this class keeps the three in step.
        /// </summary>
        public string InmediateBossId { get; set; } = "";
        public string InmediateBoss { get; set; } = "";
        public UserInfo InmediateBossObject { get; set; }
        public int ProjectId { get; set; }
        public int ProfileId { get; set; }
        public string CompanyLoad { get; set; } = "";
        public int? DefaultCompany { get; set; }
    }
}
