/*
 * Handles one inventory item's button: it shows or hides the item's options canvas and moves the
 * item into the first free hotbar slot. Awake copies the hotbar slots from the scene's HotBar
 * component, and slot occupancy is tracked through the SlotCode flags on the old and new parent
 * slots.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ItemButtonCode : MonoBehaviour
{
    public List<GameObject> HotBar;

    public List<GameObject> InventorySlots;

    public Button ItemButton;

    public Canvas ItemOptionsMenu;
   
    public void Awake()
    {
        // The HotBar component holds the hotbar slots in their order.
        HotBar.AddRange(FindObjectOfType<HotBar>().HotBarSlots);
    }
    public void Start()
    {
        ItemOptionsMenu.enabled = false;
    }
    public void Update()
    {
        
    }


    public void OpenItemOptionsMenu()
    {
        ItemOptionsMenu.enabled = true;
    }

   public void CloseItemOptionsMenu()
    {
        
        ItemOptionsMenu.enabled = false;
    }

    public void DropItem()
    {
       
    }

    public void ScrapItem()
    {
        
    }

    public void MoveItemFromInventoryToHotBar()
    {
        // Takes the first slot in list order whose SlotEmpty is set; with no free slot nothing
        // changes and the menu stays open.
        for (int I = 0; I < HotBar.Count; I++)
        {
            if (HotBar[I].GetComponent<SlotCode>().SlotEmpty == true)
            {
                // The current slot must be freed before the SetParent below, because afterwards
                // GetComponentInParent would find the hotbar slot instead.
                GetComponentInParent<SlotCode>().SlotEmpty = true;
                GetComponentInParent<SlotCode>().SlotFilled = false;

                transform.position = HotBar[I].transform.position;
                transform.SetParent(HotBar[I].transform);

                HotBar[I].GetComponent<SlotCode>().SlotEmpty = false;
                HotBar[I].GetComponent<SlotCode>().SlotFilled = true;

                ItemButton = GetComponent<Button>();
                ItemButton.enabled = false;
                ItemOptionsMenu.enabled = false;
                break;
            }
        }

    }

}
