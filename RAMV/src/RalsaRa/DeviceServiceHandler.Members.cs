/*
 * Declares constants that the other parts of the partial DeviceServiceHandler read by simple name:
 * nameof labels, header pieces and GraphQL texts. All are const, so each is fixed at compile time
 * and holds no state per instance.
 */
namespace RalsaRa
{
    /// <summary>
    /// The names DeviceServiceHandler's files use as members of the class and no file of it declares: log
    /// labels (their own names), and the GraphQL texts and reply fields of the device lookup (.GraphDeviceIdByPid), the device
    /// publish (.GraphPublish) and the device update (.GraphUpdate).
    /// </summary>
    public partial class DeviceServiceHandler
    {
        /// <summary>
        /// nameof gives the member's name as text at compile time, so a rename changes the value
        /// with it; CONSTANTCLASSNAME is the only public one here.
        /// </summary>
        public const string CONSTANTCLASSNAME = nameof(DeviceServiceHandler);
        private const string ClassName = nameof(DeviceServiceHandler);
        private const string GETDEVICEIDBYPIDUSINGGRAPHAPI = nameof(GetDeviceIDByPIDUsingGraphApi);
        private const string _UpdRpsSrvConfig = nameof(_UpdRpsSrvConfig);

        private const string EMPTY = "";
        /// <summary>
        /// The scheme ends in a space so the token can follow directly: token abc gives "Bearer
        /// abc".
        /// </summary>
        private const string Authorization = "Authorization";
        private const string BEARER = "Bearer ";
        /// <summary>
        /// $model is declared as a non-null String, so the variables sent with the query must carry
        /// a model; the reply keeps the id under deviceByModel, then deviceId.
        /// </summary>
        private const string GRAPH_DEVICEID_QUERY = "query deviceByModel($model: String!) { deviceByModel(model: $model) { deviceId } }";
        private const string GRAPH_RESULT = "deviceByModel";
        private const string DEVICE_ID = "deviceId";
        private const string MESSAGE = "message";
        /// <summary>
        /// Q_HEADER, then MUTATION_UPDATE_DEVICE with the device id in {0}, then Q_FOOTER; for id
        /// D1 this gives "mutation updateDevice($objPanelConnectorData: PanelConnectorUpdateInput)
        /// { updateDevice(deviceId: "D1", input: $objPanelConnectorData) { deviceId } }".
        /// </summary>
        private const string Q_HEADER = "mutation updateDevice($objPanelConnectorData: PanelConnectorUpdateInput) { ";
        private const string MUTATION_UPDATE_DEVICE = "updateDevice(deviceId: \"{0}\", input: $objPanelConnectorData)";
        private const string Q_FOOTER = " { deviceId } }";
        private const string OSDE = nameof(OSDE);

        private const string FUNC_ENTRY = nameof(FUNC_ENTRY);
        private const string FUNC_EXIT = nameof(FUNC_EXIT);
        private const string ERRORMSG = nameof(ERRORMSG);
        private const string REQUEST = nameof(REQUEST);
        private const string REQUEST_ID = nameof(REQUEST_ID);
        private const string TAG_DEVICEID = nameof(TAG_DEVICEID);
        private const string TRY_CATCH = nameof(TRY_CATCH);
        private const string TRACE_ENTRY = nameof(TRACE_ENTRY);
        private const string CONVERTTOCELLULARERROR = nameof(CONVERTTOCELLULARERROR);
        private const string OLS_GENERICUNKNOWNERRORMESSAGE = nameof(OLS_GENERICUNKNOWNERRORMESSAGE);
        private const string OLS_RELEASE_VERSION = nameof(OLS_RELEASE_VERSION);
        private const string OLS_CELLULAR_CONVERTTOCELLULARERROR = nameof(OLS_CELLULAR_CONVERTTOCELLULARERROR);
        private const string OLS_ENGINEERING_VERSION = nameof(OLS_ENGINEERING_VERSION);
        private const string CLS_RECORD_TABLE = nameof(CLS_RECORD_TABLE);
        private const string PUBLISH_DEVICE_ERROR = nameof(PUBLISH_DEVICE_ERROR);
        private const string ERROR_CAUSE = nameof(ERROR_CAUSE);
        private const string ERROR_CODE = nameof(ERROR_CODE);
        private const string SERVICE_NOT_FOUND = nameof(SERVICE_NOT_FOUND);
    }
}
