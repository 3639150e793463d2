/*
 * Drives the player each frame: it reads movement input, blocks it while the inventory or pause is
 * open, drains hunger and thirst while walking and feeds the facing to the animator, and
 * FixedUpdate moves the rigidbody. Tab and Escape toggle the inventory and pause canvases, and
 * CursorManager confines the cursor while either is open. F opens the mayor's menu when the mayor
 * is in range, and PickUpItem places a carrot seed button in the first empty inventory slot.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PlayerController : MonoBehaviour
{
    public bool InvenIsOpen; //Toggle for inventory open//

    public Canvas Inventory; //Parent of Inventory//

    public Inventory Inven; //Script for Inventory//

    public  List<SlotCode> Slots; //All inventory slots//

    public List<GameObject> ItemsInInventory; //Add items to this when added to inventory//

    public ItemCode Carrot; //Test seed//

    public PlayerInteractionsHandler playerInteractions; 

    public Canvas MayorOptionsCanvas;

    public PlayerStats playerStats;
    public PlayerCurrency playerCurrency;

    /// <summary>
    /// True when the previous frame's movement was zero; it gates Tab here and stamina regen in
    /// PlayerStats.
    /// </summary>
    public bool Idle;

    /// <summary>
    /// PlayerMove rewrites this every frame, to 0 while blocked and to 2 otherwise, so a value set
    /// in the inspector does not last.
    /// </summary>
    public float Speed; //Player move speed//
    private int move_x; //Where for my idle animation to face//
    /// <summary>
    /// Starting at -1 makes the idle animation face down before any input.
    /// </summary>
    private int move_y = -1; //Where for my idle animation to face//
    public Vector2 movement;//vector setup for movement//

    public Rigidbody2D rb; //Players rb//
    public Animator animator; //Players animator//

    public bool GameIsPaused;

    public Canvas PauseCanvas;

    public bool QuestComplete;
    void Start()
    {

        //Bools//
        InvenIsOpen = false;
        GameIsPaused = false;
        //Canvases//
        MayorOptionsCanvas.enabled = false;
    }

    //Update is called once per frame//
    void Update()
    {
        // Evaluated before PlayerMove reads new input, so it describes the previous frame.
        if (movement.x == 0 && movement.y == 0)
        {
            Idle = true;
        }
        else
        {
            Idle = false;
        }
        // PlayerMove runs before the Tab and Escape checks, so opening the inventory or pausing
        // stops movement from the next frame on.
        PlayerMove();
        BuySeedFromMayorTestFunc();
        OpenAndCloseInven();
        PauseGame();
        CursorManager();
    }

    /// <summary>
    /// PlayerInteractionsHandler.LateUpdate runs after this and can still switch the cursor to
    /// Confined while the mayor is being talked to.
    /// </summary>
    public void CursorManager()
    {
        if(GameIsPaused)
        {
            Cursor.lockState = CursorLockMode.Confined;
        }
        else if(InvenIsOpen)
        {
            Cursor.lockState = CursorLockMode.Confined;
        }
        else
        {
            Cursor.lockState = CursorLockMode.Locked;
        }
    }

    public void PlayerMove()
    {
       

        //Diables player controls when inventory is open//
        if (InvenIsOpen == true)
        {

            // Zeroed movement also stops FixedUpdate's MovePosition and makes Idle true on the
            // next frame, so Tab can close the inventory again.
            Speed = 0;
            movement.x = 0;
            movement.y = 0;

        }
        else if(GameIsPaused == true)
        {
            Speed = 0;
            movement.x = 0;
            movement.y = 0;
        }

        //Enables player controls when inventory is closed//
        if (InvenIsOpen == false && GameIsPaused == false)
        {

            Speed = 2;
            
            movement.x = Input.GetAxisRaw("Horizontal");
            movement.y = Input.GetAxisRaw("Vertical");


           

            // Holding two axes cancels both: Horizontal 1 and Vertical -1 become 0 and 0, so the
            // player stands still.
            if (movement.x != 0 && movement.y != 0)
            {
                movement.x = 0;
                movement.y = 0;
            }

            animator.SetFloat("Speed", movement.sqrMagnitude);

            // Hunger and thirst fall by 0.4 per second of walking, so 100 drops to the 60 that
            // PlayerStats needs for stamina regen after 100 seconds.
            if (movement.x < 0)
            {
                move_y = 0;
                move_x = -1;
                playerStats.PlayerHunger -= .4f * Time.deltaTime;
                playerStats.PlayerThirst -= .4f * Time.deltaTime;
            }
            else if (movement.x > 0)
            {
                move_y = 0;
                move_x = 1;
                playerStats.PlayerHunger -= .4f * Time.deltaTime;
                playerStats.PlayerThirst -= .4f * Time.deltaTime;
            }
            else if (movement.y < 0)
            {
                move_x = 0;
                move_y = -1;
                playerStats.PlayerHunger -= .4f * Time.deltaTime;
                playerStats.PlayerThirst -= .4f * Time.deltaTime;
            }
            else if (movement.y > 0)
            {
                move_x = 0;
                move_y = 1;
                playerStats.PlayerHunger -= .4f * Time.deltaTime;
                playerStats.PlayerThirst -= .4f * Time.deltaTime;
            }

            



            // With no key held no branch above runs, so the last facing is kept for the idle
            // animation.
            animator.SetFloat("Horizontal", move_x);
            animator.SetFloat("Vertical", move_y);
        }





    }


    void FixedUpdate()
    {
        // At Speed 2 and a 0.02 second fixed step this moves 0.04 units per physics step.
        rb.MovePosition(rb.position + movement * Speed * Time.fixedDeltaTime);
    }

    /// <summary>
    /// Tab toggles only when the player was idle in the previous frame; the canvas is then set from
    /// the flag every frame.
    /// </summary>
    public void OpenAndCloseInven()
    {

        //Opening and closing the inventory//
        if (Input.GetKeyDown(KeyCode.Tab) && InvenIsOpen == false && Idle == true)
        {
            InvenIsOpen = true;
        }

        else if (Input.GetKeyDown(KeyCode.Tab) && InvenIsOpen == true && Idle == true)
        {
            InvenIsOpen = false;
        }

        if (InvenIsOpen == true)
        {
            Inventory.enabled = true;
        }
        else if (InvenIsOpen == false)
        {
            Inventory.enabled = false;
        }

    }

    public void PauseGame()
    {
        if(Input.GetKeyDown(KeyCode.Escape) && GameIsPaused == false)
        {
            GameIsPaused = true;
        }
        else if(Input.GetKeyDown(KeyCode.Escape) && GameIsPaused == true)
        {
            GameIsPaused = false;
        }

        if(GameIsPaused == true )
        {
            PauseCanvas.enabled = true;
        }
        else if(GameIsPaused == false)
        {
            PauseCanvas.enabled = false;
        }
    }


    public void BuySeedFromMayorTestFunc()
    {
        
        // Gold must be at least 10 but is not spent here; CurrentNPC must carry a MayorAI.
        if (Input.GetKeyDown(KeyCode.F) && playerInteractions.CanInteractWithMayor == true && playerCurrency.PlayerGold >= 10)
        {
            MayorOptionsCanvas.enabled = true;
            playerInteractions.CurrentNPC.GetComponent<MayorAI>().PlayerIsTalkingToAI = true;
        }
    }

    public bool PickUpItem()
    {
        // The return after the first placement means one item per call; the outer loop only
        // repeats the same scan. False when every slot is filled.
        foreach(SlotCode C in Slots)
        {
            for(int I = 0; I < Inven.InventorySlots.Count; I++)
            {
                if (Inven.InventorySlots[I].GetComponent<SlotCode>().SlotEmpty == true)
                {

                    // The new button is placed at the slot and parented to it, and SlotCode.Update
                    // then picks it up as ItemInSlot; each list entry must carry a SlotCode.
                    Button NewItem = Instantiate(Carrot.ItemUI, Inven.InventorySlots[I].transform.position, Inven.InventorySlots[I].transform.rotation);
                    NewItem.transform.SetParent(Inven.InventorySlots[I].transform);
                    NewItem.name = "CarrotSeed";
                    Inven.InventorySlots[I].GetComponent<SlotCode>().SlotEmpty = false;
                    Inven.InventorySlots[I].GetComponent<SlotCode>().SlotFilled = true;
                    ItemsInInventory.Add(NewItem.gameObject);
                    return true;
                }
            }
        }
        return false;
    }
}
