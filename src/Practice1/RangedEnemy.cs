/*
 * Turns each frame to face the target transform.
 */
using UnityEngine;

public class RangedEnemy : MonoBehaviour
{
    public Transform targetTransform;

    void Update()
    {
        transform.LookAt(targetTransform);
    }
}
