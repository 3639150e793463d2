/*
 * Starts the player with 50 gold and writes the amount into its text label every frame.
 */
using UnityEngine;
using TMPro;

public class PlayerCurrency : MonoBehaviour
{
    public int PlayerGold;

    public TMP_Text PlayerGoldText;

    void Start()
    {
        PlayerGold = 50;
    }

    
    void Update()
    {
        PlayerGoldText.text = PlayerGold.ToString();
    }
}
