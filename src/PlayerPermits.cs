/*
 * Each frame reads the RelationshipWithPlayer of the object named Mayor, found at Start, sets
 * HousingPatentAvalible from it and logs the result.
 */
using System.Collections.Generic;
using UnityEngine;

public class PlayerPermits : MonoBehaviour
{
    public List<GameObject> Permits;

    public GameObject Mayor; 

    public bool HousingPatentAvalible;
    void Start()
    {
        Mayor = GameObject.Find("Mayor");
    }

    
    void Update()
    {
        // Below 20 this clears the flag, and HousingPermit sets it at 20 or more, so 19.9 gives
        // false and 20 gives true.
        if(Mayor.GetComponent<MayorAI>().RelationshipWithPlayer < 20)
        {
            HousingPatentAvalible = false;
            Debug.Log("Cannot ask for housing permit relatioonship with mayor too low");
        }
        HousingPermit();
    }

    public void HousingPermit()
    {
        if(Mayor.GetComponent<MayorAI>().RelationshipWithPlayer >= 20)
        {
            HousingPatentAvalible = true;

            if (HousingPatentAvalible == true)
            {
                Debug.Log("Can ask for housing permit relationship with mayor is high enough");
            }
        }
    }
}
