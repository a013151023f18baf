/*
 * Draws a magenta wire sphere of radius 0.25 at this object in the Scene view.
 */
using UnityEngine;
using rpc;

public class StarPoint : MonoBehaviour
{
    void OnDrawGizmos()
    {
        Gizmos.color = Color.magenta;
        Gizmos.DrawWireSphere(transform.position, 0.25f);
    }
}
