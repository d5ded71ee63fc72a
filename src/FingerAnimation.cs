/*
 * Moves a UI element's anchored position and local scale linearly from their start values to their
 * end values over duration seconds, timed by the game services clock, and repeats.
 * ExecuteInEditMode makes Update run in the editor too, and Awake starts playback from zero.
 */
using UnityEngine;
using BrataRen.RaidNation.Services;
using GameServices = BrataRen.RaidNation.Services.GameServices;
[ExecuteInEditMode]
public class FingerAnimation : MonoBehaviour
{
    [HideInInspector]
    public bool isPlaying;
    [HideInInspector]
    public float currentDuration;
    public Vector2 startPosition;
    public Vector2 endPosition;
    public float duration;
    public Vector2 startScale = Vector2.one;
    public Vector2 endScale = Vector2.one ;

    void Awake()
    {
        currentDuration = 0;
        isPlaying = true;
    }

    void Update()
    {
        if (isPlaying == true) { 
            currentDuration += GameServices.Time.DeltaTime;

            // Elapsed time resets to zero rather than subtracting duration, so any overshoot is
            // dropped: with duration 1 and an elapsed time of 1.03, the loop restarts at 0.
            if (currentDuration > duration)
                currentDuration = 0;

            GetComponent<RectTransform>().anchoredPosition = Easing.Vector3Tween(startPosition, endPosition, currentDuration, duration, Easing.Functions.Linear);
            transform.localScale = Easing.Vector3Tween(startScale, endScale, currentDuration, duration, Easing.Functions.Linear);
        }
    }
}
