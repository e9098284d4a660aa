/*
 * Declares a dealer record made only of string properties (ids, name, postal address, phone,
 * website, contact and logo); nothing checks them, so a field left unset stays null.
 */
namespace RalsaRa
{
    /// <summary>The dealer record DealerServiceHandler sends to the dealer information service (its JSON field names).</summary>
    public class DealerInformation
    {
        /// <summary>
        /// Ids are kept as strings, so leading zeros or letters in them survive exactly as given.
        /// </summary>
        public string sapDealerId { get; set; }
        public string sapCustomerId { get; set; }
        public string name { get; set; }
        public string address1 { get; set; }
        public string address2 { get; set; }
        public string city { get; set; }
        public string regionState { get; set; }
        public string postalCode { get; set; }
        public string country { get; set; }
        public string phone { get; set; }
        public string website { get; set; }
        public string contactEmail { get; set; }
        public string contactName { get; set; }
        public string logo { get; set; }
    }
}
