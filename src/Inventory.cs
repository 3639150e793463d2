/*
 * Holds the inventory slot objects; PlayerController.PickUpItem fills the first empty one in list
 * order.
 */
using System.Collections.Generic;
using UnityEngine;

public class Inventory : MonoBehaviour
{
    public List<GameObject> InventorySlots;

    void Start()
    {
        
    }

    
    void Update()
    {
        
    }
}
