/*
 * Holds the hotbar slot objects in order; ItemButtonCode fills the first empty one.
 */
using System.Collections.Generic;
using UnityEngine;

public class HotBar : MonoBehaviour
{
    public List <GameObject> HotBarSlots;
    
}
