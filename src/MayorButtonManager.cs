/*
 * Button handlers for the mayor's menu. Closing the menu clears the mayor's PlayerIsTalkingToAI so
 * its wandering resumes, and CanGiveQuest lets the player hold only one random quest until it is
 * cancelled.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class MAyorButtonManager : MonoBehaviour
{

    public Canvas MayorsCanvas;

    public List<MayorQuests> MayorQuestPool;

    public PlayerController Player;

    public MayorQuests CurrentQuest;

    public bool CanGiveQuest;

    public MayorAI mayor;
    public void Start()
    {
        CanGiveQuest = true;
    }

    public void CloseMayorOptiopns()
    {
        MayorsCanvas.enabled = false;
        mayor.PlayerIsTalkingToAI = false;
    }
    public void AskForQuest()
    {
        
        
        if(CanGiveQuest == true)
        {
            // The int overload of Random.Range excludes its maximum, so the index runs from 0 to
            // Count minus 1; the pool must not be empty.
            CurrentQuest = MayorQuestPool[Random.Range(0, MayorQuestPool.Count)];
            CanGiveQuest = false;
        }

    }

    public void CancelCurrentQuest()
    {
        CurrentQuest = null;
        CanGiveQuest = true;
    }

    public void TurnInCurrentQuest()
    {
        
    }

  
    public void AskAboutWormWood()
    {
        
    }

    public void AskForLivingPermit()
    {
        
    }

}
