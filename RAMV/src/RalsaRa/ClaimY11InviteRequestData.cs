/**
 * Used in ClaimUpdatedV11Invite so Claim works for Smart and Classic
 */
namespace RalsaRa
{
    /// <summary>
    /// Request wrapper that holds a single Input under a lowercase property name, input. With
    /// Newtonsoft.Json defaults, which this namespace uses, the serialized name keeps that exact
    /// spelling.
    /// </summary>
    public class InviteRequestData
    {
        private Input _input;
        public Input input { get => _input; set => _input = value; }
    }

    /// <summary>
    /// A flat set of ten string fields with no validation or defaults. Each one starts null, so any
    /// field left unset is still null when the object is read or sent.
    /// </summary>
    public class Input
    {
        private string _firstName;
        private string _lastName;
        private string _emailAddress;
        private string _messageBody;
        private string _messageSubject;
        private string _phoneNo;
        /// <summary>
        /// method and serviceType are free strings, and nothing here limits them to a set of
        /// values.
        /// </summary>
        private string _method;
        private string _serviceType;
        private string _sapCustomerId;
        private string _sapDealerId;

        public string firstName { get => _firstName; set => _firstName = value; }
        public string lastName { get => _lastName; set => _lastName = value; }
        public string emailAddress { get => _emailAddress; set => _emailAddress = value; }
        public string messageBody { get => _messageBody; set => _messageBody = value; }
        public string messageSubject { get => _messageSubject; set => _messageSubject = value; }
        public string phoneNo { get => _phoneNo; set => _phoneNo = value; }
        public string method { get => _method; set => _method = value; }
        public string serviceType { get => _serviceType; set => _serviceType = value; }
        public string sapCustomerId { get => _sapCustomerId; set => _sapCustomerId = value; }
        public string sapDealerId { get => _sapDealerId; set => _sapDealerId = value; }
    }
}
