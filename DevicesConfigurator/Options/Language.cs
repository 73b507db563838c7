namespace BriraRa.DevicesConfigurator.Options
{
    /// <summary>
    /// Language of the user interface: the system's (Default) or a chosen one.
    /// </summary>
    public enum Language
    {
        Default,
        English,
        French
    }
}
