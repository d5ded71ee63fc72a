/*
 * Contract for a Unity view over a GameObject: transform access, visibility, physics and movement
 * control, and listener registration for a GameEntity.
 */
using UnityEngine;
using Entitas;

public interface IViewController
{
    GameObject gameObject { get; }
    Vector3 position { get; set; }
    Vector3 scale { get; set; }

    void TogglePhysics(bool isActive);
    void RegisterListeners(GameEntity e);
    void Show(bool animated);
    void Hide(bool animated);
    void Reset();

    void SetVelocity(float x, float y);
    void MoveTo(float x, float y);
}
