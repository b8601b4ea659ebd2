/*
 * When the player enters this trigger, Otherbulings jumps to this object's position minus 92.893
 * on x; further entries are ignored for one second.
 */
using UnityEngine;

public class BuilingsMover : MonoBehaviour
{
    private bool justOnce=false;
    public GameObject Otherbulings;

    void Start()
    {
    }

    void OnTriggerEnter(Collider inc){
        if(inc.tag=="Player" && !justOnce){
            justOnce=true;
            Otherbulings.transform.position=new Vector3(transform.position.x-92.893f,transform.position.y,transform.position.z);
            Invoke("RestJustOnce",1f);
        }
    }

    void RestJustOnce(){
        justOnce=false;
    }
}
