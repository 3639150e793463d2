/*
 * Pulls a dropped item toward the object named Farmer while a Player-tagged collider is inside its
 * trigger, and stops when that collider leaves.
 */
using UnityEngine;

public class ItemMoveToPlayer : MonoBehaviour
{
    public GameObject Player;

    public bool ItemMoveFloatToPlayer;
    void Start()
    {
        Player = GameObject.Find("Farmer");
    }

    
    void Update()
    {
        ItemMoveTowardsPlayer();
    }

    public void ItemMoveTowardsPlayer()
    {
        if(ItemMoveFloatToPlayer == true)
        {
            // Moves at most 0.0009 units per frame, not scaled by time, and lands exactly on the
            // player's position once within one step.
            transform.position = Vector3.MoveTowards(transform.position,
                Player.transform.position, .0009f);
        }
        
    }

    public void OnTriggerEnter2D(Collider2D other)
    {
        if (other.transform.CompareTag("Player"))
        {
            ItemMoveFloatToPlayer = true;
        }

    }

    public void OnTriggerExit2D(Collider2D other)
    {
        if (other.transform.CompareTag("Player"))
        {
            ItemMoveFloatToPlayer = false;
        }
    }
}
