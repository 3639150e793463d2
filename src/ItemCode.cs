/*
 * Data asset for one item type; PlayerController instantiates ItemUI as the inventory button.
 */
using UnityEngine;
using UnityEngine.UI;

[CreateAssetMenu]
public class ItemCode : ScriptableObject
{
    public int ItemStackAmount;
    public int MaxStackAmount;


    public GameObject ItemSprite;

    public string ItemName;
    public string ItemDescription;

    public Button ItemUI;
}
