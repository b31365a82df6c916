/*
 * Faces the player every frame, closes in while farther than 15 units and fires through gun once
 * closer than 14.
 */
using UnityEngine;

public class RangedEnemy2 : MonoBehaviour
{
    public float speed = 5f;
    public Shooting gun;

    public Transform targetTransform;
    // Update is called once per frame
    void Update()
    {
        transform.LookAt(targetTransform);

        Vector3 targetDirection = targetTransform.position - transform.position;

        if (targetDirection.magnitude > 15f)
        {
            gun.isfiring = false;
            transform.Translate(Vector3.forward * Time.deltaTime * speed);
        }
        // Between 14 and 15 units neither branch runs, so the enemy stands still and keeps its
        // previous firing state.
        if (targetDirection.magnitude < 14f)
        {
            gun.isfiring = true;
        }

       
    }
}
