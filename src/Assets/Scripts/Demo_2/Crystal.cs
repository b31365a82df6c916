using UnityEngine;

public class Crystal : MonoBehaviour
{
    // Start is called before the first frame update
    private void Start()
    {
    }

    // Update is called once per frame
    private void Update()
    {
        transform.Rotate(Vector3.up * 180 * Time.deltaTime);
    }
}
