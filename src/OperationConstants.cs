/*
 * Holds shared operation constants, here a single long set to -1.
 */
namespace quaritor.Neptune;

public class OperationConstants
{
            
    public const long MIN_UNIX_TIME = -1;
}
