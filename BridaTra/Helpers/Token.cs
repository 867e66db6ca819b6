namespace BridaTra.Helpers
{
    public static class Token
    {
        /// <summary>The signed-in user's id; empty while nobody is signed in.</summary>
        public static string UserId { get; set; }
    }
}
