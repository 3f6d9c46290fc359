/*
 * Each frame after Update, moves this object to the target's x and y while keeping its own z.
 */
using UnityEngine;

public class CamFollow : MonoBehaviour
{
    [HideInInspector]
    public Transform Target;

    private void LateUpdate()
    {
        transform.position = new Vector3(Target.position.x, Target.position.y, transform.position.z);
    }
}
