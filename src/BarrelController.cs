/*
 * A Player-tagged collider entering this trigger switches every listed barrel's Rigidbody to
 * gravity-driven, non-kinematic physics.
 */
using UnityEngine;

public class BarrelController : MonoBehaviour
{
	public GameObject[] allBarrels;
	void OnTriggerEnter( Collider col )
	{
		if( col.gameObject.tag == "Player" )
		{
			foreach( GameObject go in allBarrels )
			{
				go.GetComponent<Rigidbody>().useGravity = true;
				go.GetComponent<Rigidbody>().isKinematic = false;
			}
		}
		
	}
}
