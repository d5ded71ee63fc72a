/*
 * Shows a bar whose width is the remaining health fraction whenever health changes. It hides the
 * bar 3 seconds after the last change and on death. Init colours the bar green, or red for
 * enemies.
 */
using BrataRen.RaidNation.Services;
using UnityEngine;

public class HealthBar : MonoBehaviour, IHealthListener, IDeadListener
{
    [SerializeField] GameObject bar;

    SpriteRenderer spriteRenderer;
    /// <summary>
    /// Seconds left before auto-hide; OnHealth resets it to 3.
    /// </summary>
    float cooldown = 3f;

    private void Awake()
    {
        spriteRenderer = bar.GetComponent<SpriteRenderer>();
    }

    public void Init(GameEntity entity)
    {
        entity.AddHealthListener(this);
        entity.AddDeadListener(this);
        gameObject.SetActive(false);
        
        bar.transform.localScale = new Vector3(1f, 1f, 1f);
        var color = Color.green;
        if (entity.isEnemy)
        {
            color = Color.red;
        }

        spriteRenderer.color = color;
    }

    public void Clear()
    {
        gameObject.SetActive(false);
        bar.transform.localScale = new Vector3(1f, 1f, 1f);
    }
    
    private void Update()
    {
        if (gameObject.activeInHierarchy)
        {
            cooldown -= GameServices.Time.DeltaTime;
            if (cooldown < 0f)
            {
                gameObject.SetActive(false);
            }
        }
    }


    public void OnHealth(GameEntity entity, double maxValue, double value)
    {
        var targetValue = value / maxValue;
        // Visible only while alive and below full, e.g. 30 of 120 gives width 0.25; full health
        // hides the bar.
        gameObject.SetActive(entity.hasHealth && entity.health.value > 0 && targetValue < 1);
        
        bar.transform.localScale = new Vector3((float)targetValue, 1f, 1f);
        
        cooldown = 3f;
    }

    public void OnDead(GameEntity entity)
    {
        gameObject.SetActive(false);
        // On death the bar is hidden and collapsed to zero scale.
        bar.transform.localScale = new Vector3(0f, 0f, 1f);
    }
}
