using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Rendering.Universal;
using UnityEngine.UI;

/// <summary>
/// Drives the day clock, the phase and season pictures, the day count and the tree sprites. It also
/// owns the season flags on Seasons, which Seasons_Manager reads every frame to pick its tile swap.
/// </summary>
public class DayToNight1 : MonoBehaviour
{

    [SerializeField] private Gradient lightcolour;
    [SerializeField] private Light2D Light;
    public Light2D PlayerLight;

    public float time;//start from the first hour
    public int days = 0;

    /// <summary>
    /// Static, so this count is shared by every instance and survives scene reloads. Unlike days,
    /// it is never reset when a season changes.
    /// </summary>
    public static int daycount = 0;
    public Seasons_Manager Seasons;



    public Image Spring;
    public Image Summer;
    public Image Autumn;
    public Image Winter;

    public Image day;
    public Image night;
    public Image evening;
    public Image morning;

    public bool Day;
    public bool Evening;
    public bool Morning;
    public bool Night;

    public List<GameObject> CurrentTreesOnMap;

    public Sprite SpringTree;
    public Sprite SummerTree;
    public Sprite AutumnTree;
    public Sprite WinterTree;

    /// <summary>
    /// Awake runs before any Start or Update. So Seasons_Manager sees exactly one season flag set,
    /// Summer, on its first frame.
    /// </summary>
    public void Awake()
    {
        Day = true;
        Evening = false;
        Morning = false;
        Night = false;
        // Summer must be the only flag set. Both seasons() and Seasons_Manager.Update rely on a
        // single true flag to pick one branch.
        Seasons.Summer = true;
        Seasons.Autumn = false;
        Seasons.Spring = false;
        Seasons.Winter = false;
        
    }

    private void Start()
    {
        PlayerLight.enabled = false; //the player light (spot light object in day&night exterior in begins inactive.

        // The clock counts seconds within one cycle, from 0 to 490, then wraps.
        time = 0.0f; // time start from the first second

        day.enabled = false; //the loading image day begins inactive.
        night.enabled = false; //the loading image night begins inactive.
        evening.enabled = false; //the loading image evening begins inactive.
        // Morning is shown only for the frames before Update first runs. At time 0 Update switches
        // straight to the day picture.
        morning.enabled = true; //the loading image morning begins active. so the first thing the player sees is the loading screen morning and then day and evening and then night then kaput.

        Spring.enabled = false; //days count begins in Summer
        Summer.enabled = true;//days count begins in Summer
        Autumn.enabled = false;//days count begins in Summer
        Winter.enabled = false;//days count begins in Summer

    }
     
    void Update()
    {


        time += 1f * Time.deltaTime; //time per second

        // Evaluate expects a value from 0 to 1. Over one cycle time * 0.002 runs from 0 to 0.98.
        // For example, 122 s gives 0.244 and 380 s gives 0.76, so the gradient's last 2% is never
        // reached.
        Light.color = lightcolour.Evaluate(time * 0.002f); //the colour of the gradient for the 2d Global Light in the scene the more time goes the darker the scene becomes.

        // The wrap frame only resets the clock. Pictures and flags keep the morning state until
        // the next frame.
        if (time > 490) //  490 seconds = 8 minutes and 10 seconds so the day continues for eight minutes and ten seconds.
        {
            time = 0f; //after 8 minutes and 10 seconds of realtime, starts again from the 0 sec.
        }
        else if (time >= 0 && time <= 122) //from 0 seconds to 122 seconds it is day time
        {
            morning.enabled = false; //turn morning loading image inactive
            day.enabled = true; //turn day loading image active
            evening.enabled = false; //turn evening loading image inactive
            night.enabled = false; //turn night loading image inactive

            Morning = false;
            Day = true;
            Evening = false;
            Night = false;

        }
        else if (time >= 122 && time <= 244) //from 122 seconds to 244 seconds is evening time
        {
            morning.enabled = false;//turn morning loading image inactive
            day.enabled = false;//turn day loading image inactive
            evening.enabled = true; //turn evening loading image active
            night.enabled = false; //turn night loading image inactive

            Morning = false;
            Day = false;
            Evening = true;
            Night = false;

        }
        else if (time >= 244 && time <= 380) //from 244 seconds to 380 seconds is night time
        {
            // The player light turns on only when night begins and off only when morning begins.
            // Day and evening leave it as it is.
            PlayerLight.enabled = true; //turn player light enabled.
            morning.enabled = false; //turn morning loading image inactive
            day.enabled = false; //turn day loading image inactive
            evening.enabled = false; //turn evening loading image inactive
            night.enabled = true; //turn night loading image active

            Morning = false;
            Day = false;
            Evening = false;
            Night = true;

        }
        else if (time >= 380 && time <= 490) //from 380 to 490 seconds it is morning time
        {
            PlayerLight.enabled = false;//turn player light unabled.
            morning.enabled = true; //turn morning loading image active
            day.enabled = false; //turn day loading image inactive
            evening.enabled = false; //turn evening loading image inactive
            night.enabled = false; //turn night loading image inactive

            Morning = true;
            Day = false;
            Evening = false;
            Night = false;

        }

        // The season check runs before the day is counted. A day added this frame therefore takes
        // effect on the next frame.
        seasons();

        DayChange();

        ChangeTreesForSeasons();
    }



    //Seasons.

    public void seasons() //when 31 days pass change the season
    {

        if (days >= 31 && Seasons.Summer == true)
        {

            Seasons.Summer = false;
            Seasons.Autumn = true;
            Seasons.Spring = false;
            Seasons.Winter = false;

            Spring.enabled = false;
            Summer.enabled = false;
            Autumn.enabled = true;
            Winter.enabled = false;

            days = 0; //and reset days.
        }

        if (days >= 31 && Seasons.Autumn == true)
        {

            Seasons.Summer = false;
            Seasons.Autumn = false;
            Seasons.Spring = false;
            Seasons.Winter = true;

            Spring.enabled = false;
            Summer.enabled = false;
            Autumn.enabled = false;
            Winter.enabled = true;

            days = 0;//and reset days.
        }

        if (days >= 31 && Seasons.Winter == true)
        {


            Seasons.Summer = false;
            Seasons.Autumn = false;
            Seasons.Spring = true;
            Seasons.Winter = false;

            Spring.enabled = true;
            Summer.enabled = false;
            Autumn.enabled = false;
            Winter.enabled = false;

            days = 0; //and reset days.

        }

        if (days >= 31 && Seasons.Spring == true)
        {

            Seasons.Summer = true;
            Seasons.Autumn = false;
            Seasons.Spring = false;
            Seasons.Winter = false;

            Spring.enabled = false;
            Summer.enabled = true;
            Autumn.enabled = false;
            Winter.enabled = false;

            days = 0; //Reset days for next season
           
           

        }


    }

    /// <summary>
    /// Reassigns the sprite on every listed tree every frame. Each tree needs a SpriteRenderer. If
    /// no season flag is set, no sprite changes.
    /// </summary>
    public void ChangeTreesForSeasons()
    {

        for(int x = 0; x < CurrentTreesOnMap.Count; x++)
        {

            if (Seasons.Spring)
            {
                CurrentTreesOnMap[x].GetComponent<SpriteRenderer>().sprite = SpringTree;
            }
            else if (Seasons.Summer)
            {
                CurrentTreesOnMap[x].GetComponent<SpriteRenderer>().sprite = SummerTree;
            }
            else if (Seasons.Autumn)
            {
                CurrentTreesOnMap[x].GetComponent<SpriteRenderer>().sprite = AutumnTree;
            }
            else if (Seasons.Winter)
            {
                CurrentTreesOnMap[x].GetComponent<SpriteRenderer>().sprite = WinterTree;
            }

        }
    }

    public void DayChange()
    {

        // A day is counted on the first night frame at or past 320 s, so once each cycle.
        if ((int)time == 320 && Night == true && (time - Time.deltaTime < 320))
        {
            days++;//add one day to days variable 
            daycount++;
        }

    }

}
