/*
 * Removes a star when it touches a collider tagged StarCollider, playing a sound and spawning an
 * explosion at the star's position.
 */
using UnityEngine;

public class Star : MonoBehaviour
{
    [SerializeField]
    private GameObject expPrefab;
    private void OnTriggerEnter2D(Collider2D c)
    {
        if (c.CompareTag("StarCollider"))
        {
            AudioManager.instance.PlayTouchStar();
            GameObject exp = Instantiate(expPrefab, transform.position, Quaternion.identity);
            // The explosion clone is destroyed half a second later, separately from the star
            // itself.
            Destroy(exp, 0.5f);
            Destroy(gameObject);
        }
    }
}
