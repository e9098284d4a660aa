// Stand-in for the vendor's Core library: the constant the program builds a resource path with.
namespace Bosch.Core
{
    public static class CConstants
    {
        public const string FORWARD_SLASH = "/";
    }
}
