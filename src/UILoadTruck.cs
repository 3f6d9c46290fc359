/*
 * Each time the object is enabled, hides the previously shown loading truck and shows the one at
 * index HeadId.
 */
using UnityEngine;

public class UILoadTruck : MonoBehaviour
{
    [SerializeField]
    private GameObject[] loadTrucks;

    private GameObject selectedTruck;
    private void OnEnable()
    {
        if (selectedTruck != null)
        {
            selectedTruck.SetActive(false);
        }

        int headId = PlayerData.instance.HeadId;
        // HeadId must be a valid index into loadTrucks.
        loadTrucks[headId].SetActive(true);
        selectedTruck = loadTrucks[headId];
    }
}
