/*
 * Animates a dropped gold pickup in two phases, driven each frame by Update. First it drops for
 * one second from its spawn point to a random nearby point, easing x linearly and y with a bounce.
 * Once collected, it rises 0.5 units over a quarter second while fading out, then flags the entity
 * destroyed. OnCollect may arrive during or after the drop: after the drop it starts the rise at
 * once, and during the drop Update starts the rise and the floating gold text when landing ends.
 * The two flags and the shared start, end and elapsed fields carry this state between OnCollect
 * and Update.
 */
using BrataRen.RaidNation.Services;
using UnityEngine;

namespace BrataRen.Prototype
{
    public class DroppedGoldViewController : BaseViewController, ICollectListener
    {
        /// <summary>
        /// Seconds for the landing; elapsed time divided by this gives the 0..1 easing progress.
        /// </summary>
        const float DROP_DURATION = 1f;
        const float MOVE_DURATION = 0.25f;
        
        [SerializeField] SpriteRenderer sprite;
        
        /// <summary>
        /// True while landing; isCollectAnim is set by OnCollect and cleared once the fade ends.
        /// </summary>
        bool isDropAnim;
        bool isCollectAnim;

        Vector3 startPosition;
        Vector3 endPosition;
        /// <summary>
        /// Elapsed seconds in the current phase, reset to zero when each phase starts.
        /// </summary>
        float currentDuration;

        public override void RegisterListeners(GameEntity e)
        {
            base.RegisterListeners(e);
            e.AddCollectListener(this);

            startPosition = gameEntity.position.value;
            // The offset keeps x within [-1, 1] and y within [-0.5, 0.5] of the spawn point.
            endPosition = startPosition + new Vector3(Random.Range(-1f,1f), -Random.Range(-0.5f,0.5f));
            currentDuration = 0f;
            isDropAnim = true;
            isCollectAnim = false;
            // Restores full opacity, since the collect phase fades alpha to zero.
            var c = sprite.color;
            c.a = 1f;
            sprite.color = c;
        }

        private void Update()
        {
            if (isDropAnim)
            {
                currentDuration += GameServices.Time.DeltaTime;
                var x = startPosition.x + (endPosition.x - startPosition.x) * Easing.Linear(currentDuration / DROP_DURATION);
                var y = startPosition.y + (endPosition.y - startPosition.y) * Easing.Bounce.Out(currentDuration / DROP_DURATION);
                transform.position = new Vector3(x, y);

                // Progress passes 1 on the last drop frame; a collect that arrived mid-drop starts
                // the rise here.
                if (currentDuration / DROP_DURATION > 1f)
                {
                    isDropAnim = false;
                    if (isCollectAnim)
                    {
                        var position = transform.position;
                        GameUtils.CreateFloatingText(new Vector3(position.x, position.y, 0),
                           Util.HexToColor("FFD136FF"), null, gameEntity.droppedGold.amount);
                        startPosition = position;
                        endPosition = startPosition + new Vector3(0f, 0.5f);
                        currentDuration = 0f;
                    }
                }
            }

            // Can run in the same frame the drop ended, because isDropAnim has just been cleared.
            if (isCollectAnim && !isDropAnim)
            {
                currentDuration += GameServices.Time.DeltaTime;
                transform.position = Easing.Vector3Tween(startPosition, endPosition, currentDuration, MOVE_DURATION,
                    Easing.Functions.Linear);
                var color = sprite.color;
                // Alpha falls linearly, e.g. at 0.125 s of 0.25 s the alpha is 0.5.
                color.a = 1f - Easing.Interpolate(currentDuration / MOVE_DURATION, Easing.Functions.Linear);
                sprite.color = color;
                if (currentDuration / MOVE_DURATION > 1f)
                {
                    gameEntity.isDestroyed = true;
                    isCollectAnim = false;
                }
            }
        }

        public void OnCollect(GameEntity entity)
        {
            // Mid-drop collects only set the flag; Update starts the rise after landing.
            if (!isDropAnim)
            {
                var position = transform.position;
                startPosition = position;
                endPosition = startPosition + new Vector3(0f, 0.5f);
                
                currentDuration = 0f;
                
                GameUtils.CreateFloatingText(new Vector3(position.x, position.y, 0),
                    Util.HexToColor("FFD136FF"), null, entity.droppedGold.amount);
            }

            isCollectAnim = true;
        }
    }
}
