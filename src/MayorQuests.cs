/*
 * Data asset describing one quest's name, text and gold, silver and copper rewards.
 */
using UnityEngine;

[CreateAssetMenu]
public class MayorQuests : ScriptableObject
{
    public string QuestName;
    public string QuestDescription;
    public int GoldReward;
    public int SilverReward;
    public int CopperReward;
}
