/*
 * When the player collides with this tunnel, a coroutine disables player input and waits briefly.
 * It then moves the player beside otherEnd and re-enables input.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Tunnel : MonoBehaviour
{
    public Tunnel otherEnd;
    public GameObject player;
    public DemoPlayer2 playerController;

    int canUseTunnels;

    void update()
    {
        if(canUseTunnels > 0)
        {
            canUseTunnels--;
        }
    }

    private void OnCollisionEnter(Collision other)
    {
        if(other.collider.tag == "Player")
        {
            StartCoroutine("Teleport");
        }
    }
    IEnumerator Teleport()
    {
        playerController.disabled = true;
        yield return new WaitForSeconds(0.01f);
        // The 3-unit offset on x and z places the player beside the other end rather than on it.
        player.transform.position = new Vector3(otherEnd.transform.position.x + 3, 0 , otherEnd.transform.position.z + 3);
        yield return new WaitForSeconds(0.01f);
        playerController.disabled = false;
        canUseTunnels = 3;

    }
}
