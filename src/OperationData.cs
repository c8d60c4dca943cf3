/*
 * Defines the versioned, timestamped object contract and the progress states, where None is zero
 * and Error is negative.
 */
using System;
namespace quaritor.Neptune
{
    public interface INeptuneObject
    {
        int ModelVersion { get; set; }
        long CreatedAt { get; set; }
        long ModifiedAt { get; set; }
    }
    
    public enum ProgressType
    {
        None = 0,
        Started = 1,
        Progress = 2,
        Completed = 3,
        Error = -1
    }
}
