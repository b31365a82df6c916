/*
 * Moves by raw axis input at 10 units a second; normalizing keeps diagonal moves from going
 * faster.
 */
using UnityEngine;

public class Player : MonoBehaviour
{
    private float speed = 10f;

    // Update is called once per frame
    void Update()
    {
        Vector3 direction = new Vector3(Input.GetAxisRaw("Horizontal"), 0, Input.GetAxisRaw("Vertical"));

        Vector3 move = direction.normalized * speed * Time.deltaTime;
        transform.Translate(move);
    }
}
