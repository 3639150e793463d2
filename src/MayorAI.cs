/*
 * Wanders the mayor around the map and drives its animator through a set of bool flags. Update
 * rolls a random target when none is set, walks the x axis first and then the y axis, and on
 * arrival clears the progress flags so a new target is rolled. While the player is inside its
 * trigger the mayor stops walking and only turns, and PlayerIsTalkingToAI freezes the walk
 * methods. MayorAnimationHandler copies the winning flag into the Animator.
 */
using UnityEngine;

public class MayorAI : MonoBehaviour
{
    /// <summary>
    /// Current target in world units, with x rolled by GenerateX and y by GenerateY; it keeps its
    /// last value while the mayor is near the player.
    /// </summary>
    public Vector2 SpotPos;

    /// <summary>
    /// SpotGenerated marks an axis as rolled and HasMadeIt marks it as reached. Arrival on y and a
    /// blocking collision both return all four to false together, and that is what triggers a new
    /// roll.
    /// </summary>
    public bool HasMadeItToX;
    public bool HasMadeItToY;
    public bool SpotGeneratedX;
    public bool SpotGeneratedY;

    public Rigidbody2D MayorRB;

    /// <summary>
    /// This class never writes it; PlayerPermits reads it and unlocks the housing permit at 20 or
    /// more.
    /// </summary>
    public float RelationshipWithPlayer;

    GameObject CurrentTree; 
    /// <summary>
    /// While true, Update skips rolling and walking and only turns the mayor toward the player.
    /// </summary>
    public bool IsNearPlayer;
    public bool HasMadeItToPlayerX;

    /// <summary>
    /// PlayerController sets it when the talk menu opens and MAyorButtonManager clears it on close;
    /// while it is true MoveToX and MoveToY do not move the mayor, and the target is kept.
    /// </summary>
    public bool PlayerIsTalkingToAI;

    /// <summary>
    /// Holds the player only while IsNearPlayer is true and is set to null on trigger exit, so it
    /// is read only in the near-player branches.
    /// </summary>
    public GameObject Player;
    public void Start()
    {
        HasMadeItToX = false;
        HasMadeItToY = false;

        SpotGeneratedX = false;
        SpotGeneratedY = false;

        Idle = true;
        IdleDown = false;
        IdleRight = false;
        IdleUp = false;
        WalkUp = false;
        WalkDown = false;
        WalkLeft = false;
        WalkRight = false;
        PlayerIsTalkingToAI = false;
    }

    /// <summary>
    /// Each writer sets one of these flags to true and the other seven to false, and
    /// MayorAnimationHandler copies them into the Animator bools of the same names.
    /// </summary>
    public Animator anim;
    public bool Idle;
    public bool IdleRight;
    public bool IdleDown;
    public bool IdleUp;
    public bool WalkUp;
    public bool WalkDown;
    public bool WalkLeft;
    public bool WalkRight;
    /// <summary>
    /// MoveToX runs before MoveToY, so on frames where both run, the walk flag set by MoveToY is
    /// the one the animator receives.
    /// </summary>
    public void Update()
    {
        // Rolling happens only when neither axis has a target. After that the else branch calls
        // MoveToX every frame, including after x is reached, which holds the mayor at that x.
        if(SpotGeneratedX == false && SpotGeneratedY == false && !IsNearPlayer)
        {
            GenerateX();
            GenerateY();
        }
        else if(SpotGeneratedX == true && !IsNearPlayer)
        {
            MoveToX();
        }

        // Walking on y begins only once x is reached; reaching y clears all the flags, so the next
        // frame rolls again.
        if(HasMadeItToX == true && SpotGeneratedY == true && !IsNearPlayer) 
        {
            MoveToY();
        }

        if(IsNearPlayer)
        {
            IdleHandlerX();
        }

        MapPath();
        MayorAnimationHandler();
    }

    /// <summary>
    /// The int overload of Random.Range excludes its maximum, so x is a whole number from -12 to
    /// 11, and GenerateY gives a y from -8 to 7.
    /// </summary>
    public void GenerateX()
    {

        if(HasMadeItToX == false && HasMadeItToY == false)
        {
            SpotGeneratedX = true;
            SpotPos.x = Random.Range(-12, 12);
        }

    }

    public void GenerateY()
    {
        if(HasMadeItToX == false && HasMadeItToY == false)
        {
            SpotGeneratedY = true; 
            SpotPos.y = Random.Range(-8, 8);
            
        }
    }

    /// <summary>
    /// Steps at most 0.005 units per frame along x with y held, so going from x 3 to a target at -2
    /// takes 1000 frames. Vector2.MoveTowards returns the target exactly once it is within one
    /// step, which lets the == checks below succeed; assigning its Vector2 result to
    /// transform.position sets z to 0.
    /// </summary>
    public void MoveToX()
    {
        if(SpotGeneratedX == true && PlayerIsTalkingToAI == false)
        {
            if(SpotPos.x < transform.position.x)
            {
                transform.position = Vector2.MoveTowards(new Vector2(transform.position.x,
                    transform.position.y), new Vector2(SpotPos.x, transform.position.y), .005f);
                Idle = false;
                IdleDown = false;
                IdleRight = false;
                IdleUp = false;
                WalkUp = false;
                WalkDown = false;
                WalkLeft = false;
                WalkRight = true;

                if(transform.position.x == SpotPos.x)
                {
                    
                    transform.Translate(Vector2.zero);
                    HasMadeItToX = true;
                    
                }

            }
                

            // This check runs after the first branch, so on the frame that branch lands x exactly
            // on the target, this one also runs with a zero step and sets its own walk flag.
            if (SpotPos.x >= transform.position.x)
            {
                transform.position = Vector2.MoveTowards(new Vector2(transform.position.x,
                    transform.position.y), new Vector2(SpotPos.x, transform.position.y), .005f);
                Idle = false;
                IdleDown = false;
                IdleRight = false;
                IdleUp = false;
                WalkUp = false;
                WalkDown = false;
                WalkLeft = true;
                WalkRight = false;

                if (transform.position.x == SpotPos.x)
                {
                   
                    transform.Translate(Vector2.zero);
                    HasMadeItToX = true;
                  
                    
                }

            }
                

        }
    }

    /// <summary>
    /// Mirrors MoveToX on the y axis with x held; reaching y clears all four progress flags, which
    /// hands control back to rolling on the next Update.
    /// </summary>
    public void MoveToY()
    {
        if (SpotGeneratedY == true && PlayerIsTalkingToAI == false)
        {

            if (SpotPos.y < transform.position.y)
                {
                    transform.position = Vector2.MoveTowards(new Vector2(transform.position.x,
                        transform.position.y), new Vector2(transform.position.x, SpotPos.y), .005f);
                    Idle = false;
                    IdleDown = false;
                    IdleRight = false;
                    IdleUp = false;
                    WalkUp = false;
                    WalkDown = true;
                    WalkLeft = false;
                    WalkRight = false;
                if (transform.position.y == SpotPos.y)
                    {
                        transform.Translate(Vector2.zero);
                        HasMadeItToY = true;

                        if(HasMadeItToY == true)
                        {
                            HasMadeItToX = false;
                            HasMadeItToY = false;
                            SpotGeneratedX = false;
                            SpotGeneratedY = false;
                        }
                    }

                }
            // This branch also runs right after the first branch lands on the target: the equal y
            // gives a zero step and clears the flags again, so the only change is the walk flag.
            if (SpotPos.y >= transform.position.y)
            {
                    transform.position = Vector2.MoveTowards(new Vector2(transform.position.x,
                        transform.position.y), new Vector2(transform.position.x, SpotPos.y), .005f);
                    Idle = false;
                    IdleDown = false;
                    IdleRight = false;
                    IdleUp = false;
                    WalkUp = true;
                    WalkDown = false;
                    WalkLeft = false;
                    WalkRight = false;
                if(transform.position.y == SpotPos.y)
                    {
                        transform.Translate(Vector2.zero);
                        HasMadeItToY = true;

                        if (HasMadeItToY == true)
                        {
                            HasMadeItToX = false;
                            HasMadeItToY = false;
                            SpotGeneratedX = false;
                            SpotGeneratedY = false;
                        }
                    }

                }

           
        }
    }

    /// <summary>
    /// The first true flag in the order Idle, WalkDown, WalkUp, WalkLeft, WalkRight, IdleRight,
    /// IdleDown, IdleUp wins, and its Animator bool is set true with the other seven false. If no
    /// flag is true, the Animator keeps its previous values. The strings must match the Animator's
    /// parameter names.
    /// </summary>
    public void MayorAnimationHandler()
    {
        if (Idle == true)
        {
            anim.SetBool("Idle", true);
            anim.SetBool("IdleRight", false);
            anim.SetBool("IdleDown", false);
            anim.SetBool("IdleUp", false);
            anim.SetBool("WalkDown", false);
            anim.SetBool("WalkUp", false);
            anim.SetBool("WalkLeft", false);
            anim.SetBool("WalkRight", false);
        }
        else if(WalkDown == true)
        {
            anim.SetBool("Idle", false);
            anim.SetBool("IdleRight", false);
            anim.SetBool("IdleDown", false);
            anim.SetBool("IdleUp", false);
            anim.SetBool("WalkDown", true);
            anim.SetBool("WalkUp", false);
            anim.SetBool("WalkLeft", false);
            anim.SetBool("WalkRight", false);

        }
        else if(WalkUp == true)
        {
            anim.SetBool("Idle", false);
            anim.SetBool("IdleRight", false);
            anim.SetBool("IdleDown", false);
            anim.SetBool("IdleUp", false);
            anim.SetBool("WalkDown", false);
            anim.SetBool("WalkUp", true);
            anim.SetBool("WalkLeft", false);
            anim.SetBool("WalkRight", false);
        }
        else if(WalkLeft == true)
        {
            anim.SetBool("Idle", false);
            anim.SetBool("IdleRight", false);
            anim.SetBool("IdleDown", false);
            anim.SetBool("IdleUp", false);
            anim.SetBool("WalkDown", false);
            anim.SetBool("WalkUp", false);
            anim.SetBool("WalkLeft", true);
            anim.SetBool("WalkRight", false);
        }
        else if(WalkRight == true)
        {
            anim.SetBool("Idle", false);
            anim.SetBool("IdleRight", false);
            anim.SetBool("IdleDown", false);
            anim.SetBool("IdleUp", false);
            anim.SetBool("WalkDown", false);
            anim.SetBool("WalkUp", false);
            anim.SetBool("WalkLeft", false);
            anim.SetBool("WalkRight", true);
        }
        else if(IdleRight == true)
        {
            anim.SetBool("Idle", false);
            anim.SetBool("IdleRight", true);
            anim.SetBool("IdleDown", false);
            anim.SetBool("IdleUp", false);
            anim.SetBool("WalkDown", false);
            anim.SetBool("WalkUp", false);
            anim.SetBool("WalkLeft", false);
            anim.SetBool("WalkRight", false);
        }
        else if(IdleDown == true)
        {
            anim.SetBool("Idle", false);
            anim.SetBool("IdleRight", false);
            anim.SetBool("IdleDown", true);
            anim.SetBool("IdleUp", false);
            anim.SetBool("WalkDown", false);
            anim.SetBool("WalkUp", false);
            anim.SetBool("WalkLeft", false);
            anim.SetBool("WalkRight", false);
        }
        else if(IdleUp == true)
        {
            anim.SetBool("Idle", false);
            anim.SetBool("IdleRight", false);
            anim.SetBool("IdleDown", false);
            anim.SetBool("IdleUp", true);
            anim.SetBool("WalkDown", false);
            anim.SetBool("WalkUp", false);
            anim.SetBool("WalkLeft", false);
            anim.SetBool("WalkRight", false);
        }
       
    }

    /// <summary>
    /// Compares x only: a player at a smaller x selects IdleRight and one at a larger x selects
    /// plain Idle. With equal x neither branch runs, so the earlier flags stay in place, walk flags
    /// included.
    /// </summary>
    public void IdleHandlerX()
    {
        if (Player.transform.position.x < transform.position.x && IsNearPlayer == true)
        {

            Idle = false;
            IdleDown = false;
            IdleRight = true;
            IdleUp = false;
            WalkUp = false;
            WalkDown = false;
            WalkLeft = false;
            WalkRight = false;


        }
        else if (Player.transform.position.x > transform.position.x && IsNearPlayer == true) 
        {
            Idle = true;
            IdleDown = false;
            IdleRight = false;
            IdleUp = false;
            WalkUp = false;
            WalkDown = false;
            WalkLeft = false;
            WalkRight = false;
        }
    }

    /// <summary>
    /// Draws a red debug line from the mayor at z 2 to the target at z 0, or to the player while
    /// near.
    /// </summary>
    public void MapPath()
    {
        if(!IsNearPlayer)
        {
            Debug.DrawLine(new Vector3(transform.position.x, transform.position.y, 2f),
           new Vector3(SpotPos.x, SpotPos.y, 0), Color.red);
        }
        else if(IsNearPlayer)
        {
            Debug.DrawLine(new Vector3(transform.position.x, transform.position.y, 2f),
           new Vector3(Player.transform.position.x, Player.transform.position.y, 0), Color.red);
        }
        

    }

    /// <summary>
    /// Each listed tag counts as an obstacle. Clearing the progress flags makes the mayor roll a
    /// fresh target on a later Update instead of going on toward the blocked one.
    /// </summary>
    public void OnCollisionEnter2D(Collision2D collision)
    {
        if(collision.transform.CompareTag("WaterEdges") || collision.transform.CompareTag("MapBorderWalls") 
            || collision.transform.CompareTag("Rock") || collision.transform.CompareTag("PineTree") || collision.transform.CompareTag("FarmHouse"))
        {
            HasMadeItToX = false;
            HasMadeItToY = false;

            SpotGeneratedX = false;
            SpotGeneratedY = false;
        }

        
    }

    /// <summary>
    /// PineTree and FarmHouse raise the sprite's sorting order to 5, and the exit handler lowers it
    /// to 3.
    /// </summary>
    public void OnTriggerEnter2D(Collider2D other)
    {
        if(other.transform.CompareTag("PineTree"))
        {
            transform.GetComponent<SpriteRenderer>().sortingOrder = 5;
        }

        if (other.transform.CompareTag("FarmHouse"))
        {
            transform.GetComponent<SpriteRenderer>().sortingOrder = 5;
        }
        else if(other.transform.CompareTag("Player"))
        {
            IsNearPlayer = true;
            // Stops any physics drift; walking is skipped while near, so the mayor stays put.
            MayorRB.velocity = Vector2.zero;
            Player = other.gameObject;
        }
    }

    public void OnTriggerExit2D(Collider2D other)
    {
        if (other.transform.CompareTag("PineTree"))
        {
            transform.GetComponent<SpriteRenderer>().sortingOrder = 3;
        }
        if (other.transform.CompareTag("FarmHouse"))
        {
            transform.GetComponent<SpriteRenderer>().sortingOrder = 3;
        }
        else if(other.transform.CompareTag("Player"))
        {
            IsNearPlayer = false;
            Player = null;
        }
    }
}
