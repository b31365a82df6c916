using UnityEngine;

public class MainCamera2 : MonoBehaviour
{

    public GameObject playerGun;
    public Transform player;
    public Camera gameCamera;
    public Transform followObject;


    void Update()
    {
        Vector3 localMouse;
        RaycastHit hit = new RaycastHit();
        if (Physics.Raycast(gameCamera.ScreenPointToRay(Input.mousePosition), out hit))
        {
            localMouse = (hit.point - transform.position).normalized;

            player.transform.LookAt(new Vector3(hit.point.x,player.transform.position.y,hit.point.z));
            
        }
        
    }
}
