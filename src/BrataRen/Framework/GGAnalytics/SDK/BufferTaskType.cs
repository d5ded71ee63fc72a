/*
 * Names four kinds of buffer work: add, remove the head entry, persist and send.
 */
namespace BrataRen.Framework.GGAnalytics.SDK
{
    public enum BufferTaskType
    {
        ADD,
        REMOVE_HEAD,
        PERSIST,
        SEND
    }
}
