/*
 * Moves the player from raw axis input and tracks health. Update stores a velocity that
 * FixedUpdate adds to the Rigidbody position; each entry into a trigger tagged Enemy lowers Health
 * by one, and Space prints Health.
 */
using UnityEngine;

public class DemoPlayer : MonoBehaviour
{
    public float speed = 12f;
    private Rigidbody rb;
    private Vector3 velocity;
    private int Health = 10;

    // Start is called before the first frame update
    void Start()
    {
        rb = GetComponent<Rigidbody>();
    }

    // Update is called once per frame
    void Update()
    {
        Vector3 input = new Vector3(Input.GetAxisRaw("Horizontal"), 0, Input.GetAxisRaw("Vertical"));
        Vector3 direction = input.normalized;


        velocity = direction * speed;


        if (Input.GetKeyDown(KeyCode.Space))
        {
            print(Health);
        }
    }

    private void FixedUpdate()
    {
        // Inside FixedUpdate, Time.deltaTime returns the fixed timestep, so movement matches speed
        // per second.
        rb.position += velocity * Time.deltaTime;
    }

    private void OnTriggerEnter(Collider triggerCollider)
    {
        if(triggerCollider.tag == "Enemy")
        {
            Health--;
            print(Health);
        }
    }
}
