/*
 * Starts four stats at 100, mirrors them into sliders each frame and regenerates stamina;
 * PlayerController drains hunger and thirst.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerStats : MonoBehaviour
{
    public float PlayerHP;
    public float PlayerStamina;
    public float PlayerHunger;
    public float PlayerThirst;

    public Slider PlayerHPSlider;
    public Slider PlayerStaminaSlider;
    public Slider PlayerHungerSlider;
    public Slider PlayerThirstSlider;

    PlayerController playerController;
    void Start()
    {
        PlayerHP = 100;
        PlayerStamina = 100;
        PlayerHunger = 100;
        PlayerThirst = 100;
        playerController = GetComponent<PlayerController>();
    }


    void Update()
    {
        // The cast drops the fraction, so 59.9 shows as 59.
        PlayerHPSlider.value = (int)PlayerHP;
        PlayerStaminaSlider.value = (int)PlayerStamina;
        PlayerThirstSlider.value = (int)PlayerThirst;
        PlayerHungerSlider.value = (int)PlayerHunger;
        PlayerRegenStamina();
    }

    public void PlayerRegenStamina()
    {
        // Adds 1 per second only while the player is idle, hunger and thirst are at 60 or more and
        // stamina is from 1 to 99. A last step from 99 can end just above 99, and stamina below 1
        // does not regenerate.
        if(playerController.Idle == true && PlayerHunger >= 60 && PlayerThirst >= 60 && PlayerStamina <= 99 && PlayerStamina >= 1)
        {
            PlayerStamina += 1 * Time.deltaTime;
        }
    }
}
