/*
 * Data classes for the cloud service's JSON bodies. Each has a parameterless constructor and
 * settable properties whose lower-case names match the JSON fields. JSONPanelDetail also derives
 * its licence state and expiry from the first entry of serviceStates, and it builds the
 * registration text the views show from those values.
 */
using System;
using System.Collections.Generic;

namespace RPSCloud.JSONObjects
{
    public class CBSProtocolSupported
    {
        public string State { get; set; }
        public CBSProtocolSupported()
        {
        }
    }

    public class JSONConnectError
    {
        public JSONConnectError()
        {
        }
    }

    public class JSONAuthenticationToken
    {
        public string token { get; set; }
        public JSONAuthenticationToken()
        {
        }
    }

    public class CloudCallbackOptions
    {
        public bool tcp { get; set; }
        public CloudCallbackOptions()
        {
        }
    }

    public class JSONCloudCallback
    {
        /// <summary>
        /// Creates options at construction, so a new callback starts with a non-null options object
        /// whose tcp flag is false.
        /// </summary>
        public JSONCloudCallback() 
        {
            options = new CloudCallbackOptions();
        }

        public CloudCallbackOptions options { get; set; }
        public string ip { get; set; }
        public Int32 port { get; set; }
    }

    public class JSONListOfPanelProperties
    {
        public bool hasNext { get; set; }
        public JSONListOfPanelProperties()
        {
        }
    }

    public class JSONListOfPanels
    {
        public JSONListOfPanelProperties properties { get; set; }
        public List<JSONPanelDetail> panels { get; set; }
        public JSONListOfPanels()
        {
        }
    }

    public class JSONPanelActivate
    {
        public string serviceName { get; set; }
        public bool autoRenew { get; set; }
        public JSONPanelActivate()
        {
        }
    }

    public class JSONPanelDetail
    {
        public string cloudId { get; set; }
        public string friendlyName { get; set; }
        public string accountNumber { get; set; }
        public string destination { get; set; }
        public JSONServiceState[] serviceStates { get; set; }

        /// <summary>
        /// Read-only and derived, never set directly. It is the string "True" when the first
        /// service state is activated and "False" otherwise, including for null or empty
        /// serviceStates; callers read it back with Convert.ToBoolean.
        /// </summary>
        public string hasValidLicense
        {
            get
            {

                string hasValidLicense = Convert.ToBoolean(false).ToString();
                if (this.serviceStates != null && this.serviceStates.Length > 0)
                {
                    if (this.serviceStates[0].activated)
                    {
                        hasValidLicense = Convert.ToBoolean(true).ToString();
                    }
                }

                return hasValidLicense;
                
            }
        }
        /// <summary>
        /// Held as text and read with Convert.ToBoolean, so a null value counts as not connected.
        /// </summary>
        public string connected{ get; set; }


        //return the expiration date of the main cloud relay service
        public string expirationDate
        {
            // Takes the expiry of the first service state only. It is empty when there are no
            // states, and it is null when that state carries a null expirationDate.
            get
            {
                string expirationDate = string.Empty;

                if (this.serviceStates != null && this.serviceStates.Length > 0)
                {
                    expirationDate = this.serviceStates[0].expirationDate;
                }

                return expirationDate;
            }
        }
        public string panelIp { get; set; }

        // The panel's wiring activation, micro-emissions limit, country and subscription check, as the cloud reports them.
        public bool IsWiringActivated { get; set; }
        public bool isMicroemissionsLimit { get; set; }
        public int countryCode { get; set; }
        public bool subscriptionStateValidated { get; set; }

        public JSONPanelDetail()
        {
        }

        /// <summary>
        /// The registration the views show: registered while the main service is activated, expired once an
        /// activation has lapsed, else not registered (their resource texts).
        /// </summary>
        public string GetCBSRegistrationStatus()
        {
            // For example, a first state that is not activated but has an expirationDate gives
            // IDS_CBSEXPIRED, while an empty or null expiry gives IDS_CBSNOTREGISTER. The key is
            // then looked up through the CResourceManger singleton.
            string resourceID = Convert.ToBoolean(this.hasValidLicense) ? "IDS_CBSREGISTERED"
                : string.IsNullOrEmpty(this.expirationDate) ? "IDS_CBSNOTREGISTER" : "IDS_CBSEXPIRED";
            return RAMV.CResourceManger.GetInstance().GetResourceString(resourceID);
        }

        /// <summary>A panel can be registered while its main service is not activated.</summary>
        public bool CheckIfRegisterbuttonCouldBeEnabled()
        {
            // With no service states, hasValidLicense is "False", so registration is allowed.
            return !Convert.ToBoolean(this.hasValidLicense);
        }


    }

    public class JSONPanelUpdate
    {
        public string friendlyName { get; set; }
        public string accountNumber { get; set; }
        public string destination { get; set; }
        public JSONPanelUpdate()
        {
        }
    }

    public class JSONRelayAddress
    {
        public string relayAddress { get; set; }
        public JSONRelayAddress()
        {
        }
    }

    public class JSONRelayProtocol
    {
        public string relayProtocol { get; set; }
        public JSONRelayProtocol()
        {
        }
    }

    public class JSONServiceState
    {
        public string serviceName { get; set; }
        public bool activated { get; set; }
        public string expirationDate { get; set; }
        public bool autoRenew { get; set; }
        public JSONServiceState()
        {
        }

    }
}
