/*
 * Names three work item change kinds; Both, listed first, is zero.
 */
namespace TFSWrappers
{
    public enum WorkItemChangeType
    {
        Both,
        Added,
        Changed
    };
}
