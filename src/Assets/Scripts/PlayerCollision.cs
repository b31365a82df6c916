/*
 * Moves the player from raw axis input and collects coins. Update turns input into a velocity that
 * FixedUpdate adds to the Rigidbody position; touching a trigger tagged Coin destroys it and adds
 * one to CoinCount, and Space prints the count.
 */
using UnityEngine;

public class PlayerCollision : MonoBehaviour
{
    public float speed = 5;
    private Rigidbody rb;
    private Vector3 velocity;
    public int CoinCount;


    // Start is called before the first frame update
    private void Start()
    {
        rb = GetComponent<Rigidbody>();
    }

    // Update is called once per frame
    private void Update()
    {
        Vector3 input = new Vector3(Input.GetAxisRaw("Horizontal"), 0, Input.GetAxisRaw("Vertical"));
        // Input (1,0,1) normalizes to about (0.71,0,0.71), so the diagonal speed stays 5 rather
        // than about 7.07.
        Vector3 direction = input.normalized;


        velocity = direction * speed;


        if (Input.GetKeyDown(KeyCode.Space))
        {
            print("Coins: " + CoinCount.ToString());
        }
    }

    private void FixedUpdate()
    {
        rb.position += velocity * Time.deltaTime;
    }

    private void OnTriggerEnter(Collider triggerCollider)
    {
        if (triggerCollider.tag == "Coin")
        {
            Destroy(triggerCollider.gameObject);
            CoinCount++;
            print("+1");
        }
    }
}
