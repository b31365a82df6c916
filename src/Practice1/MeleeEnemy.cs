/*
 * Chases the target at 3 units a second but stops once it is within 5 units, so it holds that
 * distance.
 */
using UnityEngine;

public class MeleeEnemy : MonoBehaviour
{
    private float speed = 3;

    public Transform targetTransform;

    void Update()
    {
        Vector3 direction = targetTransform.position - transform.position;


        Vector3 move = direction.normalized * speed * Time.deltaTime;

        if (direction.magnitude > 5f)
        {
            transform.Translate(move);
        }
    }
}
