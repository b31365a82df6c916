/*
 * Spins at 180 degrees a second and makes the sphere its child, so the sphere turns with it; Space
 * moves the sphere to the world origin.
 */
using UnityEngine;

public class Cube : MonoBehaviour
{

    public Transform sphere;


    void Start()
    {
        sphere.parent = transform;
        sphere.localScale = Vector3.one * 2;
    }

    // Update is called once per frame
    void Update()
    {
        transform.Rotate(Vector3.up * 180 * Time.deltaTime);

        if (Input.GetKeyDown(KeyCode.Space))
        {
            sphere.position = Vector3.zero;
        }
    }

}
