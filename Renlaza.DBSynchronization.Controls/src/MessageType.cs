namespace Renlaza.DBSynchronization.Data
{
    /// <summary>
    /// Messages the Controls part shows; each name is a key of its Language/Messages resources.
    /// </summary>
    public enum MessageType
    {
        CONEXIONSUCCES = 0,
        ERROR_CONNECTION = 1,
        WRONGDATABASE = 2
    }
}
