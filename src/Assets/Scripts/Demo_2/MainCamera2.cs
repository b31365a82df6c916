/*
 * Each frame, turns the player toward the point where the mouse ray hits a collider; if nothing is
 * hit, the facing stays as it was.
 */
using UnityEngine;

public class MainCamera2 : MonoBehaviour
{

    public GameObject playerGun;
    public Transform player;
    public Camera gameCamera;
    public Transform followObject;


    void Update()
    {
        RaycastHit hit = new RaycastHit();
        if (Physics.Raycast(gameCamera.ScreenPointToRay(Input.mousePosition), out hit))
        {
            // Keeping the player's own height stops it tilting toward the hit point.
            player.transform.LookAt(new Vector3(hit.point.x,player.transform.position.y,hit.point.z));
            
        }
        
    }
}
