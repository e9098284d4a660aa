// Stand-in for the RpsTLB type library (a vendor COM library that cannot be had): the enum clsPanel
// (NET_PegLocate) types its EncryptionType field with. None of its values is named there.
namespace RpsTLB
{
    public enum eEncryptionTypes
    {
    }
}
