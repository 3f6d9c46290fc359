/*
 * Picks a random map and a random day or night background when the scene starts. The map index is
 * drawn first, so both Init methods activate the same map.
 */
using UnityEngine;

public class ThemeManager : MonoBehaviour
{
    [Header("Day")]
    [SerializeField]
    private GameObject dayBg;
    [Header("Night")]
    [SerializeField]
    private GameObject nightBg;
    [SerializeField]
    private GameObject[] maps;
    private int mapId;
    void Start()
    {
        mapId = Random.Range(0, maps.Length);
        // The roll is a float from 0 to 100, and anything at or below 50 selects day, which gives
        // roughly even odds.
        if (Random.Range(0f, 100f) <= 50f)
        {
            InitDay();
        }
        else
        {
            InitNight();
        }
    }
    private void InitDay()
    {
        dayBg.SetActive(true);
        nightBg.SetActive(false);
        maps[mapId].SetActive(true);
    }
    private void InitNight()
    {
        dayBg.SetActive(false);
        nightBg.SetActive(true);
        maps[mapId].SetActive(true);
    }

}
