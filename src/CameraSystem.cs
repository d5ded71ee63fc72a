/*
 * Turns the main camera into a game entity at startup. It attaches a CameraController bound to
 * that entity, places the camera at the origin 10 units back on z, and records the world-space
 * screen bounds. Orthographic settings are seeded with zoom 1 and a multiplier equal to the
 * reference aspect ratio divided by the device's. Collectors for finger down, drag, up and pinch
 * input are created, excluding entities marked InputDestroy. Execute clears them every frame, and
 * TearDown clears and deactivates them.
 */
using System;
using Entitas;
using UnityEngine;

public class CameraSystem : IInitializeSystem, IExecuteSystem, ITearDownSystem
{
    private readonly InputContext inputContext;
    private readonly GameContext gameContext;
    private ICollector<InputEntity> downCollector;
    private ICollector<InputEntity> dragCollector;
    private ICollector<InputEntity> upCollector;
    private ICollector<InputEntity> pinchCollector;
    private GameEntity cameraEntity;
    private Camera camera;

    public CameraSystem(Contexts contexts)
    {
        gameContext = contexts.game;
        inputContext = contexts.input;
    }

    public void Initialize()
    {
        camera = Camera.main;
        cameraEntity = gameContext.CreateEntity();

        if (camera != null)
        {
            camera.gameObject.AddComponent<CameraController>().Init(cameraEntity);
            cameraEntity.AddCamera(camera);
            cameraEntity.AddPosition(Vector3.zero + new Vector3(0, 0, -10));

            // The bounds use the orthographic size the camera already has, before CameraSizeSystem
            // changes it.
            var minBoundsCoord = camera.ScreenToWorldPoint(new Vector2(0, 0));
            var maxBoundsCoord = camera.ScreenToWorldPoint(new Vector2(Screen.width, Screen.height));

            // Example: a 1080×1920 reference gives 0.5625 and a 1080×2340 phone gives about
            // 0.4615, so the multiplier is about 1.22. That enlarges the view on the narrower
            // screen, while wider screens get a multiplier below 1 that CameraSizeSystem ignores.
            var refAspect = Constants.Game.REFERENCE_RESOLUTION.x / Constants.Game.REFERENCE_RESOLUTION.y;
            var phoneAspect = Screen.width / (float) Screen.height;
            cameraEntity.AddCameraBounds(0, 0, minBoundsCoord.x, minBoundsCoord.y, maxBoundsCoord.x, maxBoundsCoord.y);
            cameraEntity.AddOrthographic(camera.orthographicSize, 1, refAspect / phoneAspect);

            // NoneOf excludes input entities already marked for destruction.
            downCollector = inputContext.GetGroup(InputMatcher.AllOf(InputMatcher.FingerDown)
                                                              .NoneOf(InputMatcher.InputDestroy))
                                        .CreateCollector();

            dragCollector = inputContext.GetGroup(InputMatcher.AllOf(InputMatcher.FingerSet)
                                                              .NoneOf(InputMatcher.InputDestroy))
                                        .CreateCollector();

            upCollector = inputContext.GetGroup(InputMatcher.AllOf(InputMatcher.FingerUp)
                                                            .NoneOf(InputMatcher.InputDestroy))
                                      .CreateCollector();

            pinchCollector = inputContext.GetGroup(InputMatcher.AllOf(InputMatcher.FingerPinch)
                                                               .NoneOf(InputMatcher.InputDestroy))
                                         .CreateCollector();
        }
        else
        {
            // The collectors are created only when a main camera exists.
            throw new Exception("Cannot find main camera!");
        }
    }

    public void Execute()
    {
        // Collected entities are cleared every frame without being read here.
        downCollector.ClearCollectedEntities();
        dragCollector.ClearCollectedEntities();
        upCollector.ClearCollectedEntities();
        pinchCollector.ClearCollectedEntities();
    }

    /// <summary>
    /// Each collector is cleared before it is deactivated, so it stops observing its group.
    /// </summary>
    public void TearDown()
    {
        downCollector.ClearCollectedEntities();
        downCollector.Deactivate();
        dragCollector.ClearCollectedEntities();
        dragCollector.Deactivate();
        upCollector.ClearCollectedEntities();
        upCollector.Deactivate();
        pinchCollector.ClearCollectedEntities();
        pinchCollector.Deactivate();
    }
}
