/// <summary>
/// Exposes an EventBroadcaster keyed by TEventKey through a read-only Broadcaster property.
/// </summary>
public interface IListenable<TEventKey>
{
    EventBroadcaster<TEventKey> Broadcaster { get; }
}
