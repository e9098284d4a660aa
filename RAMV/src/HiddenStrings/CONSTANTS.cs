// Hidden-string accessor (the strings stay hidden): the byte strings MessagingServiceHandler.cs reads its
// shared-memory names from; each member is empty. See README, "Hidden strings".
namespace RalsaRa.TEMP
{
    public static class CONSTANTS
    {
        public static readonly byte[] mmas_MEMORYKEY1 = new byte[0];
        public static readonly byte[] mmas_MEMORYKEY2 = new byte[0];
        public static readonly byte[] mmas_MEMORYKEY3 = new byte[0];
    }
}
