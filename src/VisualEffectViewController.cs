using UnityEngine;
using BrataRen.Prototype;

/// <summary>
/// Another quick way to create view is to extend existing <see cref="BaseViewController"/>, 
/// this way you have access to all basic entity listeners, and create your custom listeners too.
/// </summary>
public class VisualEffectViewController : BaseViewController {
    [SerializeField] private Animator anim;

    public override void Show(bool animated)
    {
        base.Show(animated);

        if (anim != null)
        {
            // Restarts the "Play" state from time 0 on layer 0, so pooled effects replay from the
            // beginning.
            anim.Play("Play", 0, 0);
        }
    }
}
