/*
 * Turns toward the objective every frame and walks straight at it, stopping once within 1 unit of
 * its position.
 */
using UnityEngine;

public class ObjEnemy : MonoBehaviour
{

    public Transform objectiveTransform;
    public float speed = 2f;

    // Update is called once per frame
    void Update()
    {
        Vector3 objDirection = objectiveTransform.position - transform.position;

        transform.LookAt(objectiveTransform);
        if (objDirection.magnitude > 1f)
        {
            transform.Translate(Vector3.forward * speed * Time.deltaTime);
            
        }
        

    }
}
