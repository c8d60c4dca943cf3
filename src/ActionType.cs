namespace quaritor.Neptune
{
    /// <summary>
    /// Stored as a byte, and the value 0 means None.
    /// </summary>
    public enum ActionType : byte
    {
        None,
        Get,
        Commit,
        Delete
    }
    
}
