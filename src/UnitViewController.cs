/*
 * Drives the view of a single unit entity. Show takes the unit's prefab from the object pool by
 * config name, parents it under the unit container, and sets body mass from config. Enemies face
 * left. Assigning a unit to a group reparents it under the group's view and pauses its physics. A
 * health change below full swaps in a flash material, and Update fades it out through a material
 * property block. A looping walking sound plays while the unit moves, and its handle is kept so it
 * can be stopped. Death hides the unit and plays sound and VFX; destroy returns the pooled object.
 */
using UnityEngine;
using BrataRen.Prototype;
using BrataRen.RaidNation;
using BrataRen.RaidNation.Services;

///	<summary>
/// Another quick way to create view is to extend existing <see cref="BaseViewController"/>, 
/// this way you have access to all basic entity listeners, and create your custom listeners too.
///	</summary>
public class UnitViewController : BaseViewController, IDeadListener, IGameStationaryListener, 
    IGameStationaryRemovedListener, IAssignedGroupListener, IAssignedGroupRemovedListener,
    IMovingListener, IMovingRemovedListener, IHealthListener
{
    [SerializeField] private Transform unitContainer;
    [SerializeField] private HealthBar hpBar;
    [SerializeField] private EffectViewController effectViewController;
    [SerializeField] private Material flashMaterial;
    [SerializeField] private Material defaultMaterial;
    /// <summary>
    /// The shader property id is looked up once and shared by every instance.
    /// </summary>
    private static readonly int Add = Shader.PropertyToID("_Add");
    /// <summary>
    /// Gathered from the pooled object in Show; the flash code in Update and OnHealth loops over
    /// it, so it relies on Show having run.
    /// </summary>
    private SpriteRenderer[] sprites;
    private float flashTimer;
    private MaterialPropertyBlock propBlock;
    private GameObject unitObject;
    private PhysicsBody body;
    /// <summary>
    /// The handle returned by PlayLoopingEffect, passed back so that exactly this walking loop is
    /// stopped.
    /// </summary>
    private int effectValue;

    void Awake()
    {
        propBlock = new MaterialPropertyBlock();
    }

    /// <summary>
    /// When entity is created, this overriden method will be called so you have an opportunity
    /// to Register any other listeners.
    /// <para>
    /// If you are using default listeners, <see cref="BaseViewController"/> prefab is sufficient
    /// </para>
    /// 
    /// </summary>
    /// <param name="e">Entity linked to this GameObject view</param>
    public override void RegisterListeners(GameEntity e) 
    {
        // The body is fetched before base registration and before effectViewController.Init, which
        // receives it.
        body = GetComponent<PhysicsBody>();
        base.RegisterListeners(e);
        e.AddDeadListener(this);
        e.AddAssignedGroupListener(this);
        e.AddAssignedGroupRemovedListener(this);
        e.AddGameStationaryListener(this);
        e.AddGameStationaryRemovedListener(this);
        e.AddHealthListener(this);
        e.AddMovingListener(this);
        e.AddMovingRemovedListener(this);

        hpBar.Init(e);
        effectViewController.Init(body, e);
    }

    public override void Show(bool animated)
    {
        var config = gameEntity.GetConfigEntity();
        unitObject = ObjectPool.GetInstance().GetObject(config.prefab.name);
        unitObject.transform.SetParent(unitContainer);
        unitObject.transform.localPosition = Vector3.zero;
        unitObject.SetActive(true);
        body.SetSimulated(true);
        body.SetMass(config.physicConfig.mass);
        var unitAnimationController = unitObject.GetComponent<UnitAnimationController>();
        if(unitAnimationController != null)
        {
            unitAnimationController.Initialize(gameEntity);
        }
        sprites = unitObject.GetComponentsInChildren<SpriteRenderer>();
        // ResetView turns the unit to face +1, so the enemy flip to -1 must come after it.
        ResetView();
        if(gameEntity.isEnemy)
        {
            SetUnitDirection(-1);
        }
        // Puts back the default material, clearing any flash material still on reused sprites.
        foreach (var sprite in sprites)
        {
            sprite.material = defaultMaterial;
        }
        base.Show(animated);
    }

    private void ResetView()
    {
        hpBar.Clear();
        body.SetVelocity(0, 0);
        body.SetKinematic(false);
        SetUnitDirection(1);
        effectViewController.Clear();
    }

    public void OnAssignedGroup(GameEntity entity, Vector2 position, GameEntity group)
    {
        var t = transform;
        // The unit sits at the given local offset inside the group's view, with its own physics
        // off while grouped.
        t.SetParent(group.view.controller.gameObject.transform);
        t.localPosition = position;
        body.SetSimulated(false);
    }

    public void OnAssignedGroupRemoved(GameEntity entity)
    {
        // The unit is detached to the scene root and its physics is turned back on.
        transform.SetParent(null);
        body.SetSimulated(true);
    }

    public override void OnDestroyed(GameEntity entity)
    {
        base.OnDestroyed(entity);
        AppServices.Audio.StopLoopingEffect("walking", effectValue);
        ObjectPool.GetInstance().ReturnObject(unitObject);
    }

    public void OnDead(GameEntity entity)
    {
        unitObject.SetActive(false);
        body.SetSimulated(false);
        AppServices.Audio.StopLoopingEffect("walking", effectValue);
        var deathVFX = entity.GetConfigEntity().unitVfxConfig.death;
        // Stationary units play the tower dying group; all others play the ordinary dying group.
        AppServices.Audio.PlayRandomEffectFromGroup( gameEntity.isStationary ? "tower_dying" : "dying");
        if (!string.IsNullOrEmpty(deathVFX))
        {
            GameServices.VFX.Play(deathVFX, transform.position);
        }
    }

    public override void SetVelocity(float x, float y)
    {
        body.SetVelocity(x, y);
    }

    public override void MoveTo(float x, float y)
    {
        body.MoveTo(x, y);
    }

    /// <summary>
    /// Rewrites the scale only when the sign of scale.x differs from the sign of dir. For example,
    /// scale.x 1 and dir -1 give a difference of 2, so scale becomes (-1, 1). Mathf.Sign(0) is 1,
    /// so a zero dir faces right.
    /// </summary>
    private void SetUnitDirection(int dir)
    {
        if(System.Math.Abs(Mathf.Sign(unitObject.transform.localScale.x) - Mathf.Sign(dir)) > .001f)
        {
            unitObject.transform.localScale = new Vector2(dir, 1);
        }   
    }

    private void Update()
    {
        // Every fifth frame, a moving unit with a live target turns toward the target's side on
        // the x axis.
        if(Time.frameCount % 5 == 0
           && !gameEntity.isStationary
           && gameEntity.hasTarget
           && gameEntity.target.entity != null)
        {
            var dir = gameEntity.target.entity.view.controller.position - transform.position;
            SetUnitDirection((int)Mathf.Sign(dir.x));
        }

        if (flashTimer > 0)
        {
            flashTimer -= GameServices.Time.DeltaTime;
            foreach (var sprite in sprites)
            {
                sprite.GetPropertyBlock(propBlock);
                // _Add fades from 1 to 0 over UNIT_DAMAGE_FLASH_TIME. For example, halfway through
                // the timer it is 0.5, and it is clamped at 0 once the timer passes zero.
                propBlock.SetFloat(Add, Mathf.Max(0, flashTimer / Constants.Game.UNIT_DAMAGE_FLASH_TIME));
                sprite.SetPropertyBlock(propBlock);
            }

            if (flashTimer <= 0)
            {
                foreach (var sprite in sprites)
                {
                    sprite.sharedMaterial = defaultMaterial;
                }
            }
        }
    }

    public void OnStationary(GameEntity entity)
    {
        body.SetKinematic(true);
    }

    public void OnStationaryRemoved(GameEntity entity)
    {
        body.SetKinematic(false);
    }

    public void OnHealth(GameEntity entity, double maxValue, double value)
    {
        var healthFraction = (float)(value / maxValue);
        // A fraction of about 1 means full health, so there is no flash. For example, 80 of 100
        // gives 0.8, which flashes; this also holds when healing stops short of full.
        if (!Mathf.Approximately(1f, healthFraction))
        {
            flashTimer = Constants.Game.UNIT_DAMAGE_FLASH_TIME;
            for (var i = 0; i < sprites.Length; i++)
            {
                var sprite = sprites[i];
                sprite.sharedMaterial = flashMaterial;
            }
        }
    }

    public void OnMoving(GameEntity entity)
    {
        effectValue = AppServices.Audio.PlayLoopingEffect("walking", 0.3f, 0.5f);
    }

    public void OnMovingRemoved(GameEntity entity)
    {
        AppServices.Audio.StopLoopingEffect("walking", effectValue);
    }
}
