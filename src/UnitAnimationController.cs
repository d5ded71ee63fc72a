/*
 * Drives a unit's Animator from the state of one GameEntity. Initialize subscribes this component
 * to that entity's attacking, moving, battle-completed and move-speed-modifier events, and each
 * callback sets an Animator bool or float. Awake reads the Attack and AttackEnd clip lengths,
 * OnAttacking sets the playback speed so both clips fill the modified attack time, and Update
 * turns the remaining attack timer into a normalized time each frame. Initialize must run before
 * the first Update, which reads gameEntity.
 */
using UnityEngine;

public class UnitAnimationController : MonoBehaviour, IAttackingListener, IAttackingRemovedListener, IMovingListener,
    IMovingRemovedListener, IBattleCompletedListener, IMoveSpeedModifierListener, IMoveSpeedModifierRemovedListener
{
    [SerializeField] private Animator animator;
    private GameEntity gameEntity;
    private float attackDuration;
    private float attackEndDuration;
    private float animSpeed;
    private float attackTime;
    private static readonly int IsAttack = Animator.StringToHash("isAttack");
    private static readonly int Speed = Animator.StringToHash("speed");
    private static readonly int MoveSpeed = Animator.StringToHash("moveSpeed");
    private static readonly int NormalizedTime = Animator.StringToHash("time");
    private static readonly int IsMoving = Animator.StringToHash("isMoving");
    private static readonly int IsVictory = Animator.StringToHash("isVictory");

    void Awake()
    {
        AnimationClip[] clips = (animator.runtimeAnimatorController).animationClips;
        foreach (AnimationClip clip in clips)
        {
            // A clip that is not found leaves its duration at 0.
            if (clip.name.Equals("Attack"))
            {
                attackDuration = clip.length;
            }

            if (clip.name.Equals("AttackEnd"))
            {
                attackEndDuration = clip.length;
            }
        }
    }

    public void Initialize(GameEntity entity)
    {
        gameEntity = entity;
        entity.AddAttackingListener(this);
        entity.AddAttackingRemovedListener(this);
        entity.AddMovingListener(this);
        entity.AddMovingRemovedListener(this);
        entity.AddBattleCompletedListener(this);
        entity.AddMoveSpeedModifierListener(this);
        entity.AddMoveSpeedModifierRemovedListener(this);
    }

    void Update()
    {
        if (gameEntity.isAttacking && gameEntity.hasAttackTimer)
        {
            if (gameEntity.hasBlockAttacking)
            {
                animator.SetBool(IsAttack, false);
            }
            else
            {
                float restAttack = gameEntity.attackTimer.value;
                // Splits attackTime by the clip lengths: Attack 1s, AttackEnd 0.5s and attackTime
                // 3 give attackTime1 = 2 and attackTime2 = 1.
                float attackTime1 = attackDuration / (attackDuration + attackEndDuration) * attackTime;
                float attackTime2 = attackEndDuration / (attackDuration + attackEndDuration) * attackTime;
                float normalizedTime;
                // With those numbers, normalizedTime stays 0 while more than 2 remains on the
                // timer, then goes 0 at 2, 0.5 at 1 and 1 at 0; the clamp lets it reach 1.1.
                if (restAttack <= attackTime - attackTime2)
                {
                    normalizedTime = Mathf.Clamp((attackTime1 - restAttack) / attackTime1, 0, 1.1f);
                }
                else
                {
                    normalizedTime = 0;
                }

                animator.SetFloat(NormalizedTime, normalizedTime);
                // When the timer runs out, OnAttacking recomputes attackTime and speed, so a
                // changed attack speed modifier applies to the next cycle.
                if (restAttack <= 0)
                {
                    OnAttacking(gameEntity);
                }
            }
        }
    }

    public void OnAttacking(GameEntity entity)
    {
        if (!entity.isAttacking) return;
        attackTime = gameEntity.attacker.attackTime;
        if (gameEntity.hasAttackSpeedModifier)
        {
            // For example, attackTime 2 with multiplier 0.5 and add 0.25 gives 1.25.
            attackTime = attackTime * gameEntity.attackSpeedModifier.multiplier + gameEntity.attackSpeedModifier.add;
        }

        animator.SetBool(IsAttack, true);
        // Clips totalling 1.5s over attackTime 3 give speed 0.5, stretching both clips over the
        // whole attack.
        animSpeed = (attackDuration + attackEndDuration) / attackTime;
        animator.SetFloat(Speed, animSpeed);
    }

    public void OnAttackingRemoved(GameEntity entity)
    {
        animator.SetBool(IsAttack, false);
    }

    public void OnMoving(GameEntity entity)
    {
        animator.SetBool(IsMoving, true);
    }

    public void OnMovingRemoved(GameEntity entity)
    {
        animator.SetBool(IsMoving, false);
    }

    public void OnBattleCompleted(GameEntity entity, bool isWin)
    {
        // Dead or inactive units skip the victory animation.
        if (entity.isDead || !gameObject.activeInHierarchy) return;
        animator.SetBool(IsMoving, false);
        animator.SetBool(IsVictory, true);
    }

    public void OnMoveSpeedModifier(GameEntity entity, float multiplier, float add)
    {
        var baseMove = gameEntity.movement.speed;
        var newMove = baseMove * multiplier + add;
        // The ratio is relative to base speed: base 4, multiplier 1.5 and add 0 give 6, so scale
        // 1.5.
        var scale = newMove / baseMove;
        animator.SetFloat(MoveSpeed, scale);
    }

    public void OnMoveSpeedModifierRemoved(GameEntity entity)
    {
        animator.SetFloat(MoveSpeed, 1);
    }
}
