/*
 * Every frame sets each listed boulder's sprite to WinterBoulder while DayNight reports winter,
 * and to NormalBoulder otherwise.
 */
using System.Collections.Generic;
using UnityEngine;

public class SeasonsRocksHandler : MonoBehaviour
{
    public List<GameObject> CurrentBouldersInMap;

    public Sprite NormalBoulder;
    public Sprite WinterBoulder;

    public DayToNight1 DayNight;
    
    
    void Start()
    {
        
    }

    
    void Update()
    {
        ChangeRocksForWinter();
    }

    public void ChangeRocksForWinter()
    {
        // Each entry needs a SpriteRenderer; an empty list does nothing.
        for (int I = 0; I < CurrentBouldersInMap.Count; I++)
        {
            if(DayNight.Seasons.Winter)
            {
                CurrentBouldersInMap[I].GetComponent<SpriteRenderer>().sprite = WinterBoulder;
            }
            else
            {
                CurrentBouldersInMap[I].GetComponent<SpriteRenderer>().sprite = NormalBoulder;
            }
        }
    }
}
