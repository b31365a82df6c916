/*
 * Chases whichever is nearer, the player or the objective, turning to face it and stepping forward
 * at speed each frame.
 */
using UnityEngine;

public class MeleeEnemy2 : MonoBehaviour
{
    public Transform targetTransform;
    public Transform objectiveTransform;

    public float speed = 3f;
    // Update is called once per frame
   
    void Update()
    {
        Vector3 targetDirection = targetTransform.position - transform.position;

        Vector3 objDirection = objectiveTransform.position - transform.position;


        // Ties go to the player. Movement stops within 2 units of the player or 1 unit of the
        // objective, so the enemy halts just short of its target.
        if (objDirection.magnitude >= targetDirection.magnitude)
        {

            transform.LookAt(targetTransform);

            if (targetDirection.magnitude > 2f)
            {
                transform.Translate(Vector3.forward * speed * Time.deltaTime);

            }
        }
        else if (objDirection.magnitude < targetDirection.magnitude)
        {
            transform.LookAt(objectiveTransform);
            if (objDirection.magnitude > 1f)
            {
                transform.Translate(Vector3.forward * speed * Time.deltaTime);

            }
        }





    }
}
