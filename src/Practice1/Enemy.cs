/*
 * Moves toward the target at 7 units a second and stops once it is within 1.5 units, checking the
 * distance every frame.
 */
using UnityEngine;

public class Enemy : MonoBehaviour
{
    private float speed = 7;

    public Transform targetTransform;

    // Update is called once per frame
    void Update()
    {
        Vector3 direction = targetTransform.position - transform.position;


        Vector3 move = direction.normalized * speed * Time.deltaTime;

        if (direction.magnitude > 1.5f)
        {
            transform.Translate(move);
        }
    }
}
