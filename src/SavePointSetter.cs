/*
 * Records this trigger as the current save point when a Player-tagged collider enters, then plays
 * a sound.
 */
using UnityEngine;

public class SavePointSetter : MonoBehaviour {
	
	private void OnTriggerEnter (Collider _obj) {
		if (_obj.transform.tag == "Player")
		{
			Debug.Log ("---- SavePoint Setting");

			PlayerHandler._instance.fromSavePoint = true;
			SavePointHandler._instance.mt_Savepoints.Add(transform);
			SavePointHandler._instance.mg_CurrentSavepoint = this.gameObject;
			// Finds the sound object by name on every entry.
			GameObject.Find("savePointSound").gameObject.GetComponent<AudioSource>().Play();
		}
	}
}
