/*
 * Plays a bomb animation through an Animator and shows or hides the sprite of the scene object
 * named PlayerStart alongside it.
 */
using UnityEngine;

public class BombExplosion : MonoBehaviour
{

    public Animator BombAnimator;

    void Start()
    {
        // Falls back to an Animator on this GameObject when none was assigned; ShowBomb does
        // nothing if both are missing.
        if (BombAnimator == null)
        {
            BombAnimator = GetComponent<Animator>();
        }
    }

    public void ShowBomb()
    {
        if (BombAnimator == null)
        {
            return;
        }
        else
        {
            BombAnimator.SetTrigger("Start");
            GameObject.Find("PlayerStart").GetComponent<SpriteRenderer>().enabled = true;
        }
    }

    public void HideBomb()
    {
        BombAnimator.SetBool("Start", false);
        GameObject.Find("PlayerStart").GetComponent<SpriteRenderer>().enabled = false;
    }
}
