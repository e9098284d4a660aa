/*
 * Carries the HTTP status code, status description and CBSEnums connection status of a failed
 * cloud call; TestCloudConnection maps StatusCode to a CloudConnectionStatus.
 */
using System;
using System.Net;
using System.Security.Permissions;
using RPSCloud.Enums;

namespace RPSCloud.Exceptions
{
    [System.Serializable]
    public class CBSRestException : System.SystemException
    {
        public HttpStatusCode StatusCode { get; set; }

        public CBSEnums.ConnectionStatus ConnectionStatus { get; set; }

        public string StatusDescription { get; set; }

        public CBSRestException(string message) : base(message) { }

        public CBSRestException()
        {
        }
    }
}
