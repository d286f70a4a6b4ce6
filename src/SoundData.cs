/*
 * Stores sound categories as a ScriptableObject asset created from the ScriptableObjects/SoundData
 * menu. The Save context-menu command calls Init on each category in order.
 */
using Dalsaza.Client.Sound;
using UnityEngine;

[CreateAssetMenu(fileName = "Data_Sound", menuName = "ScriptableObjects/SoundData", order = 1)]
public class SoundData : ScriptableObject
{
    public SoundController.SoundCategory[] categories;

    [ContextMenu("Save")]
    public void SaveData()
    {
        for (int i = 0; i < categories.Length; i++)
        {
            categories[i].Init();
        }
    }

    public class Sound2
    {
        public enum Sound
        {
            reza,
            ali
        }
    }

    [Range(1, 1000)] public int maxPlay = 20;
}
