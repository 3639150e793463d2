/*
 * Tracks whether a collider tagged Player overlaps this object's 2D trigger, and each frame copies
 * that into the Animator's Grass bool.
 */
using UnityEngine;

public class GrassCode : MonoBehaviour
{
     bool PlayerHasHitGrass = false;
    public Animator anim;

  // Start is called before the first frame update
    void Start()
    {
        
    }


   
    // Update is called once per frame
    void Update()
    {
        PlayGrassAnim();
    }

    public void PlayGrassAnim()
    {
        if(PlayerHasHitGrass == true)
        {
            anim.SetBool("Grass", true);
        }
        else
        {
            anim.SetBool("Grass", false);
        }

    }

    /// <summary>
    /// Only Player-tagged colliders change the flag, and a single flag is kept: when any one of
    /// them exits, the flag clears.
    /// </summary>
    public void OnTriggerEnter2D(Collider2D other)
    {

        if (other.transform.CompareTag("Player"))
        {
            PlayerHasHitGrass = true;
        }
        
    }

    public void OnTriggerExit2D(Collider2D other)
    {
        if (other.transform.CompareTag("Player"))
        {
            PlayerHasHitGrass = false;
        }

    }

}
