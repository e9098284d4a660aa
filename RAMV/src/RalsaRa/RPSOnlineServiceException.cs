/*
 * Exception for online service errors that records the local time it was created, along with the
 * message and an optional inner exception.
 */
using System;
using System.Windows;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

using RAMV;
using RAMV.DataBaseManager;
using RAMV.DataStorage;

namespace RalsaRa
{
    /// <summary >
    /// Summary description for RPSOnlineServiceException.
    /// </summary>
    public class RPSOnlineServiceException : System.ApplicationException
    {
        private const short SEVERITY = 5;

        // member variables
        private DateTime m_dtEventTime;

        public RPSOnlineServiceException(string sMessageID) : base(sMessageID)
        {
            // DateTime.Now is local time, so the stamp follows the machine's time zone and clock.
            m_dtEventTime = DateTime.Now;
        }
        public RPSOnlineServiceException(string sMessageID, Exception oInnerException) : base(sMessageID, oInnerException)
        {
            m_dtEventTime = DateTime.Now;
        }
    }
}
