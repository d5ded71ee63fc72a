/*
 * Counts down VFXTime entities every frame with scaled delta time. When one reaches zero, it stops
 * the effect through the VFX service, invokes its callback and destroys the entity. Initialize
 * must run before Execute because it creates the group.
 */
using Entitas;

namespace BrataRen.RaidNation.Services
{
    public class VFXTimeSystem : IInitializeSystem, IExecuteSystem
    {
        private GameContext gameContext;
        private IGroup<GameEntity> vfxTimers;

        public VFXTimeSystem(Contexts contexts)
        {
            gameContext = contexts.game;
        }

        public void Initialize()
        {
            vfxTimers = gameContext.GetGroup(GameMatcher.VFXTime);
        }

        public void Execute()
        {
            // Iterates an array snapshot, so destroying entities inside the loop doesn't change
            // what is iterated.
            GameEntity[] entities = vfxTimers.GetEntities();

            foreach (GameEntity vfxEntity in entities)
            {
                if (vfxEntity.vFXTime.isForceStopped)
                {
                    // A forced stop skips the callback.
                    vfxEntity.Destroy();
                }
                else
                {
                    vfxEntity.vFXTime.time -= GameServices.Time.DeltaTime;
                    if (vfxEntity.vFXTime.time <= 0)
                    {
                        GameServices.VFX.Stop(vfxEntity.vFXTime.id);
                        vfxEntity.vFXTime.onComplete?.Invoke();
                        vfxEntity.Destroy();
                    }
                }
            }
        }
    }
}
