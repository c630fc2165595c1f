/*
 * Base door: openDoor sets the open flag, which subclasses read, and the animator's "doorOpen"
 * bool; the Animator is fetched at Start.
 */
using UnityEngine;

public class doorOpener : MonoBehaviour
{
    protected bool open = false;
    private Animator doorAnimator;

    void Start()
    {
        doorAnimator = GetComponent<Animator>();
    }

    public virtual void openDoor()
    {
        open = true;
        doorAnimator.SetBool("doorOpen", true);
    }

    public bool getOpen()
    {
        return open;
    }
}
