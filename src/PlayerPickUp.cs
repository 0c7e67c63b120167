using System;
using UnityEngine;

[Serializable]
public class PlayerPickUp : MonoBehaviour
{
    public AudioClip Pickup_sound;

    public GUISkin guiSkin;

    private bool inTrigger;

    private Transform item;

    // Use this for initialization
    public virtual void Start()
    {    }

    // Update is called once per frame
    public virtual void Update()
    {}

    public virtual void OnTriggerEnter(Collider other)
    {
        inTrigger = true;
        // Kept after exit, so it still names the last item entered.
        item = other.transform;
    }

    public virtual void OnTriggerExit(Collider other)
    {
        // Cleared by leaving any trigger, not only the one stored in item.
        inTrigger = false;
    }

    public virtual void OnGUI()
    {    }

    public virtual void Main()
    {    }
}
