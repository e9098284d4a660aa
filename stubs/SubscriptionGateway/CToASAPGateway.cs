// Stand-in for the subscription gateway client the panel view asks whether the dealer's cloud
// subscription is active (CheckIfSubscriptionActivated). The gateway is a licensing service that
// cannot be had here; like every licence stand-in in this project it always refuses, and no key is made.
using System;
using System.Threading.Tasks;

namespace RAMV.CPanelRegistration
{
    public enum ASAPSubscriptionStatus
    {
        SubscriptionNotActivated,
        SubscriptionActivated
    }

    /// <summary>
    /// The gateway's reply; the stand-in never fills one.
    /// </summary>
    public class TCPRSP
    {
    }

    public static class RPSSecurityKeys
    {
        /// <summary>
        /// No key is made: every key name gives back an empty key.
        /// </summary>
        public static string sKey(string sKeyName)
        {
            return string.Empty;
        }
    }

    public class CToASAPGateway
    {
        private static CToASAPGateway m_oInstance;

        private CToASAPGateway()
        {
        }

        public static ASAPSubscriptionStatus SubscriptionStatus
        {
            get { return ASAPSubscriptionStatus.SubscriptionNotActivated; }
        }

        public static CToASAPGateway GetInstance()
        {
            if (m_oInstance == null)
            {
                m_oInstance = new CToASAPGateway();
            }
            return m_oInstance;
        }

        /// <summary>
        /// Always answers "not subscribed", with no reply.
        /// </summary>
        public Task<Tuple<bool, TCPRSP>> ASP_IsSubscribed(string sKey, TCPRSP oResponse)
        {
            return Task.FromResult(Tuple.Create(false, (TCPRSP)null));
        }
    }
}
