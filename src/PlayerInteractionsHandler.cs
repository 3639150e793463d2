/*
 * Reacts to what the player touches. The mayor's trigger shows the F prompt and stores the mayor
 * as CurrentNPC, tree and farmhouse triggers change the player's sorting order, and colliding with
 * carrot seeds adds one to the inventory through PlayerController. CurrentNPC falls back to
 * ExeptionFix, so LateUpdate has an object whose MayorAI it can query.
 */
using UnityEngine;
using TMPro;

public class PlayerInteractionsHandler : MonoBehaviour
{
    public bool CanPickUpCarrotSeed;
    public bool CanInteractWithMayor;

    GameObject CurrentItem;

    public PlayerController playerController;

    public TMP_Text InteractText;

    public GameObject CurrentNPC;

    /// <summary>
    /// Fallback value for CurrentNPC; it needs a MayorAI component, because LateUpdate reads
    /// PlayerIsTalkingToAI from whatever CurrentNPC holds.
    /// </summary>
    public GameObject ExeptionFix; 
    void Start()
    {
        InteractText.enabled = false;
        CanInteractWithMayor = false;
        CanPickUpCarrotSeed = false;
    }

    
    void Update()
    {
        if(CurrentNPC == null)
        {
            CurrentNPC = ExeptionFix;
        }
        
    }

    public void LateUpdate()
    {
        // LateUpdate runs after every Update, so this overrides the Locked mode that
        // PlayerController.CursorManager set this frame.
        if (CurrentNPC.GetComponent<MayorAI>().PlayerIsTalkingToAI == true)
        {
            Cursor.lockState = CursorLockMode.Confined;
        }
    }
    public void OnCollisionEnter2D(Collision2D collision)
    {
        if(collision.transform.CompareTag("CarrotSeeds"))
        {
            // The pickup object is destroyed only once the item is added to a slot.
            if (playerController.PickUpItem())
            {
                Destroy(collision.gameObject);
            }
        }
    }

    public void OnTriggerEnter2D(Collider2D other)
    {
        if (other.transform.CompareTag("Mayor"))
        {
            CanInteractWithMayor = true;
            InteractText.enabled = true;
            InteractText.text = "Press F To Talk To The Mayor";
            CurrentNPC = other.gameObject;
        }

        // The sorting order is 5 inside a pine tree or farmhouse trigger and 2 after leaving it.
        if (other.transform.CompareTag("PineTree"))
        {
            transform.GetComponent<SpriteRenderer>().sortingOrder = 5;
        }

        else if (other.transform.CompareTag("FarmHouse"))
        {
            transform.GetComponent<SpriteRenderer>().sortingOrder = 5;
        }
    }

    public void OnTriggerExit2D(Collider2D other)
    {
        if (other.transform.CompareTag("Mayor"))
        {
            CanInteractWithMayor = false;
            InteractText.enabled = false;
            InteractText.text = "";
            CurrentNPC = ExeptionFix;
        }

        if (other.transform.CompareTag("PineTree"))
        {
            transform.GetComponent<SpriteRenderer>().sortingOrder = 2;
        }

        else if (other.transform.CompareTag("FarmHouse"))
        {
            transform.GetComponent<SpriteRenderer>().sortingOrder = 2;
        }

    }
}
