using System;

namespace Telranix.WABContact
{
    /// <summary>One address-book contact. The names start unset (null).</summary>
    public class Contact
    {
        public string GivenName { get; set; }
        public string MiddleName { get; set; }
        public string FamilyName { get; set; }
        public string Title { get; set; }
        public string EmailAddress { get; set; }
        public string OfficePhone { get; set; }
        public string OfficeFax { get; set; }
        public string HomePhone { get; set; }
        public string HomeFax { get; set; }
        public string MobilePhone { get; set; }
        public string StreetAddress { get; set; }
        public string Locality { get; set; }
        public string State { get; set; }
        public string PostalCode { get; set; }
        public string Country { get; set; }
        public string HomeAddressStreet { get; set; }
        public string HomeAddressCity { get; set; }
        public string HomeAddressState { get; set; }
        public string HomeAddressPostalCode { get; set; }
        public string HomeAddressCountry { get; set; }
        public DateTime Birthday { get; set; }
        public DateTime WeddingAnniversary { get; set; }
    }
}
