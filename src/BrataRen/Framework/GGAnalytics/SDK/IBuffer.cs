/*
 * Internal event buffer contract covering sending, persisting, kicking the queue, teardown and a
 * check for pending events.
 */
namespace BrataRen.Framework.GGAnalytics.SDK
{
    internal interface IBuffer
    {
        void Send(Event anEvent);
        void Persist();
        void KickQueue();
        void DestroyBuffer();
        bool HasPendingEvents(); 
    }
}
