/*
 * Manages the player's truck in the game scene. Start enables only the truck whose index equals
 * PlayerData's HeadId and makes the camera follow it, then resets the music. StopTrain and TurnOn
 * halt and release every wheel joint and rigidbody under this object. Escape returns to the lobby.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class TruckManager : MonoBehaviour
{
    /// <summary>
    /// Set in Awake so that other scripts can reach the most recently created manager.
    /// </summary>
    public static TruckManager instance = null;
    [SerializeField]
    private CamFollow camFollow;
    [SerializeField]
    private GameObject[] trucks;

    private void Awake()
    {
        instance = this;
    }
    // Use this for initialization
    void Start()
    {
        for (int i = 0; i < trucks.Length; i++)
        {
            if (PlayerData.instance.HeadId == i)
            {
                trucks[i].SetActive(true);
                // If HeadId matches no index, every truck stays hidden and the camera target is
                // left unchanged.
                camFollow.Target = trucks[i].transform;

            }
            else
            {
                trucks[i].SetActive(false);
            }
        }
        AudioManager.instance.ResetMusic();
        AudioManager.instance.PlaySelectHead();

    }

    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            SceneManager.LoadScene("Lobby");
            SDK_Manager.instance.ShowNative();
        }
    }

    public void StopTrain()
    {
        WheelJoint2D[] joints = GetComponentsInChildren<WheelJoint2D>();
        for (int i = 0; i < joints.Length; i++)
        {
            // A motor with zero speed and zero torque stops driving the wheel while keeping the
            // joint.
            joints[i].motor = new JointMotor2D()
            {
                motorSpeed = 0,
                maxMotorTorque = 0
            };
        }

        Rigidbody2D[] rigidbodys = GetComponentsInChildren<Rigidbody2D>();
        for (int i = 0; i < rigidbodys.Length; i++)
        {
            rigidbodys[i].velocity = Vector3.zero;
            // Freezing position holds the truck still. TurnOn later sets None, which also clears
            // any rotation freeze.
            rigidbodys[i].constraints = RigidbodyConstraints2D.FreezePosition;

        }
    }

    public void TurnOn()
    {
        Rigidbody2D[] rigidbodys = GetComponentsInChildren<Rigidbody2D>();
        for (int i = 0; i < rigidbodys.Length; i++)
        {
            rigidbodys[i].constraints = RigidbodyConstraints2D.None;

        }
    }

}
