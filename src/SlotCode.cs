/*
 * Tracks whether a slot holds an item, starting empty, and caches the first Button on the slot or
 * its children each frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class SlotCode : MonoBehaviour
{
    public bool SlotFilled;
    public bool SlotEmpty;

    public Button ItemInSlot;
   

    public void Start()
    {
        SlotFilled = false;
        SlotEmpty = true;
    }
    public void Update()
    {
       ItemInSlot = GetComponentInChildren<Button>();
    }
}
