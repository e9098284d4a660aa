/*
 * Defines plain data types for panel create and update payloads, with no logic of their own.
 * panelConnector and panelConnectorUpdate carry the same members, except that only panelConnector
 * has panelProductId. Both nest Customer, Connections with its MobileConnections list, Passcodes,
 * PanelData and DirectIpConnection. Every member is a public get/set and every reference member
 * starts null, so callers set only the parts a request needs and the rest stay null.
 */
using System;
using System.Collections.Generic;

/**
 * Submodel Collection  used in panel update with AI infobase request
 */
namespace RalsaRa
{
    public class Customer
    {
        private string customerId;

        public string CustomerId { get => customerId; set => customerId = value; }
    }

    public class Connections
    {
        /// <summary>
        /// The list starts null rather than empty, so it must be assigned before items are added.
        /// </summary>
        private List<MobileConnections> _mobileConnection;

        public List<MobileConnections> mobileConnection { get => _mobileConnection; set => _mobileConnection = value; }
    }

    public class MobileConnections
    {
        private string connectionId;

        public string ConnectionId { get => connectionId; set => connectionId = value; }
    }


    public class Passcodes
    {
        private string remoteApp;

        public string RemoteApp { get => remoteApp; set => remoteApp = value; }
    }

    /// <summary>
    /// Update Panel data used in updates/creates
    /// </summary>
    public class panelConnectorUpdate
    {
        // Version field for panel creation/update
        public string firmwareVersion { get; set; }
        // Name field for panel creation/update
        public string panelName { get; set; }

        // Panel type field for panel creation/update
        public string panelType { get; set; }

        public string sapCustomerId { get; set; }

        public string sapDealerId { get; set; }
        public Customer customer { get; set; }
        public Connections connections { get; set; }
        public Passcodes passcodes { get; set; }

        public PanelData panelData { get; set; }
        public DirectIpConnection directIpConnection { get; set; }

        /// <summary>
        /// This empty constructor adds nothing to the default one, and every property starts null.
        /// </summary>
        public panelConnectorUpdate() { }
    }

    /// <summary>
    /// panelConnector data structure
    /// </summary>
    public class panelConnector
    {
        /// <summary>
        /// This is the only member absent from panelConnectorUpdate, so copying between the two
        /// types has to handle it separately.
        /// </summary>
        public string panelProductId { get; set; }
        public string firmwareVersion { get; set; }
        public string panelName { get; set; }
        public string panelType { get; set; }
        public string sapCustomerId { get; set; }
        public string sapDealerId { get; set; }
        public Customer customer { get; set; }
        public Connections connections { get; set; }
        public Passcodes passcodes { get; set; }
        public PanelData panelData { get; set; }
        public DirectIpConnection directIpConnection { get; set; }

        public panelConnector() { }
    }


    /// <summary>
    ///  Submodel of panel created in payload request
    /// </summary>
    public class DirectIpConnection
    {
        /// <summary>
        /// Address, port and timeout are all strings, so nothing here parses them or checks their
        /// range or format.
        /// </summary>
        private string _iPAddress;
        private string _port;
        private string _timeout;

        public string iPAddress { get => _iPAddress; set => _iPAddress = value; }
        public string port { get => _port; set => _port = value; }
        public string timeout { get => _timeout; set => _timeout = value; }
    }
}
