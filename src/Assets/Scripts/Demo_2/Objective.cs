using UnityEngine;

public class Objective : MonoBehaviour
{
    // Update is called once per frame
    void Update()
    {
        transform.Rotate(Vector3.up * 180 * Time.deltaTime);
    }
}
