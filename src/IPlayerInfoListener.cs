/* Generated code. Do not modify! */

using Entitas.CodeGeneration.Attributes;

public interface IPlayerInfoListener
{
    /// <summary>
    /// avatarUrl arrives as a plain string; loading it is left to the listener.
    /// </summary>
    void OnPlayerInfo(PlayerEntity entity, string displayName, string avatarUrl);
}
