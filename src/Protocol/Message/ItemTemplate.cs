namespace Protocol.Message
{
    /// <summary>
    /// One of the player's items as the server describes it.
    /// </summary>
    public class ItemTemplate
    {
        public bool IsEquiped;
    }
}
