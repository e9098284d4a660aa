namespace RPSCloud.Enums
{
    public class CBSEnums
    {
        public const string RelayProtocolRPS = "RPS";
        public const string RelayProtocolMode2 = "Mode2";

        public enum ProtocolSupportEnum
        {
            Supported = 0,
            Deprecated = 1,
            Unsupported = 2
        }

        public enum ConnectionStatus
        {
            Success = 0,
            InvalidCredentials,
            InvalidProxy,
            InvalidURL,
            UnknownError,
            PanelAssigendToOtherCompany,
            NoFreeLicenseAvailable,
            RPSUserNotAuthorized,
            RPSRSCConflict,
            NoExistingAccount,
            UserIsNotActivated,
            TokenAlreadyAssigned,
            SuspendedAccount,
            PanelNotConnected,

            // Names the panel view reads these statuses under, and the ones it tells apart that
            // the service does not report.
            AlreadyRegistered = PanelAssigendToOtherCompany,
            MaximumRegistrationExceeded = NoFreeLicenseAvailable,
            Forbidden = RPSUserNotAuthorized,
            InvalidPanelInformation = 100,
            BadGateway,
            Unavailable,
            GatewayTimeout,
            NotFound,
            EmpytId,
            CBSNotReachable,

            // The ones the template view tells apart that the service does not report.
            None = 200,
            ErrorRequest,
            Disconnected,
            InvalidDealerID,
            InvalidInstallerID,
            InvalidProductId,
            InformationNotAvailable,
            PanelNotAvailableForPairing,
            NotPanelMaker,
            RegisterSucess,
            SyncFailed,
            AlreadyRegisteredPS
        }
    }
}
