using UnityEngine;

public class MainCamera : MonoBehaviour
{
    public float mousesen = 100f;
    public Transform playerBody;

    float xRotation = 0;

    // Start is called before the first frame update
    void Start()
    {
        Cursor.lockState = CursorLockMode.Locked;
    }

    // Update is called once per frame
    void Update()
    {
        float mouseX = Input.GetAxis("Mouse X") * mousesen * Time.deltaTime;
        float mouseY = Input.GetAxis("Mouse Y") * mousesen * Time.deltaTime;

        xRotation -= mouseY;
        // Limits pitch to straight up or down, so the view never flips over.
        xRotation = Mathf.Clamp(xRotation, -90f, 90f);

        transform.localRotation = Quaternion.Euler(xRotation, 0f, 0f);
        // Yaw turns the body in world space, while pitch turns only the camera.
        playerBody.Rotate(Vector3.up * mouseX, Space.World);
    }
}
