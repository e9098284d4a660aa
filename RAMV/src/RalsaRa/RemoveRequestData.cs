/**
 * Used in ClaimUpdatedV11Remove
 */
namespace RalsaRa
{
    /// <summary>
    /// Wraps one RemoveUser under the lowercase property input, just as InviteRequestData wraps
    /// Input.
    /// </summary>
    public class RemoveRequestData
    {
        private RemoveUser _input;
        public RemoveUser input { get => _input; set => _input = value; }
    }

}
