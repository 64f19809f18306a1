using UnityEngine;

public class raycastScript : MonoBehaviour
{

    public GameObject spitzer;
    public float range = 1000f;
    public GameObject text;

    // Start is called before the first frame update
    void Start()
    {
        text.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        Shoot();
    }


    void Shoot()
    {
        RaycastHit hit;

        // Casts along the projector's up axis rather than forward, and hits only colliders within
        // range units.
        if (Physics.Raycast(spitzer.transform.position, spitzer.transform.up, out hit, range)) 
        {
            Debug.Log(hit.transform.name);

            // Once shown, the message is never hidden again by this script.
            if (hit.collider.tag == "Target")
            {
                text.SetActive(true);
            }

        }

    }
}
