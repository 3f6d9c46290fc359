/*
 * Singleton for the level-complete dialog. ShowComplete shows an SDK ad, opens the dialog,
 * displays a fixed reward of 5 and adds 5 coins. NextMission returns to the lobby.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class UIManager : MonoBehaviour
{
	public static UIManager instance = null;

	[SerializeField]
	private GameObject dialogComplete;
	[SerializeField]
	private Text txtReward;
	private void Awake()
	{
		instance = this;
	}
	private void OnDestroy()
	{
		// Clearing the reference on destroy stops callers from reaching a destroyed manager.
		instance = null;
	}

	public void ShowComplete()
	{
		SDK_Manager.instance.ShowInsert();
		dialogComplete.SetActive(true);
		txtReward.text = "5";
		PlayerData.instance.Coin += 5;

	}
	public void NextMission()
	{
		SceneManager.LoadScene("Lobby");

	}
}
