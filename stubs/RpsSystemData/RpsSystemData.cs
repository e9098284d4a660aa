// Stand-in for the RpsSystemData library (vendor), under both roots the program names (Ixdalin.* and Bosch.*):
// the repositories over the program's system data that the assistants are handed, made for the signed-in
// operator, and the status enums the panel view converts between. The stand-in assistants take them and use nothing of them.
namespace Ixdalin.RpsSystemData.Interfaces.Interfaces
{
    public interface IRpsSystemDataRepository
    {
    }
}

namespace Ixdalin.RpsSystemData.Interfaces
{
    public class RPSSystemConfiguration : Interfaces.IRpsSystemDataRepository
    {
        public RPSSystemConfiguration(string operatorGUID) { }
    }

    public class RpsRepository
    {
        public RpsRepository(string operatorGUID) { }
    }
}

namespace Bosch.RpsSystemData.Interfaces.Interfaces
{
    public interface IRpsSystemDataRepository : Ixdalin.RpsSystemData.Interfaces.Interfaces.IRpsSystemDataRepository
    {
    }
}

namespace Bosch.RpsSystemData.Interfaces
{
    public class RPSSystemConfiguration : Ixdalin.RpsSystemData.Interfaces.RPSSystemConfiguration, Interfaces.IRpsSystemDataRepository
    {
        public RPSSystemConfiguration(string operatorGUID) : base(operatorGUID) { }
    }

    public class RpsRepository : Ixdalin.RpsSystemData.Interfaces.RpsRepository
    {
        public RpsRepository(string operatorGUID) : base(operatorGUID) { }
    }

    /// <summary>A panel's cloud status as the panel data holds it.</summary>
    public enum Status
    {
    }
}

namespace Bosch.RpsSystemData
{
    /// <summary>A panel's cloud status as it is shown.</summary>
    public enum CBSStatus
    {
    }
}
