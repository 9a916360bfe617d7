/*
 * Works as one trigger checkpoint in a chain of level objectives. On Start it shows the parking
 * elements, hides the previous objective and resets the static WheelRayCast.ParkingDone flag. Two
 * seconds later it writes ShowText into the ObjectiveStrip label and plays that strip's animation.
 * When a collider tagged ObjectTag enters, it turns on the next objective, disables its own
 * trigger, hides its indicators, reports completion through ObjectiveCompleted and destroys its
 * children. It then freezes the entering vehicle. For a middle objective with no motorbike or
 * helicopter match, delay unfreezes the police vehicle after two seconds.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using System;

public class PickPointObjective : LevelObject {

	public GameObject next;
	public GameObject LevelEnd_ParkingElements;
	public GameObject Previous;
	public string ShowText;
	public string ObjectTag="Default";
	// Use this for initialization
	void Start () {
		if(LevelEnd_ParkingElements!=null)
		LevelEnd_ParkingElements.SetActive(true);
		if(Previous!=null)
			Previous.SetActive(false);
		if (isLastObjective) {
			GameObject.Find ("ObjectiveStrip").GetComponentInChildren<Text> ().fontSize = 30;
		}
		WheelRayCast.ParkingDone=false;
		StartCoroutine (StartDelay ());
	}
	IEnumerator StartDelay(){
		// This wait uses scaled time, so it takes longer while the game is paused.
		yield return new WaitForSeconds (2f);
		GameObject.Find ("ObjectiveStrip").GetComponentInChildren<Text> ().text = ShowText;
		GameObject.Find ("ObjectiveStrip").gameObject.animation.Play ();
	}
	// Update is called once per frame
	void Update () {
	
	}
	void OnTriggerEnter(Collider collidedObject){
		Debug.Log ("nowwww");
		if (collidedObject.tag == ObjectTag)
		{
			if (next != null) {
				next.SetActive(true);
			}
			GetComponent<BoxCollider>().enabled=false;
			// Child 0 holds the indicator visuals. Each of its children is hidden one at a time.
			GameObject indicator=gameObject.transform.GetChild(0).gameObject;
			for(int i=0;i<indicator.transform.childCount;i++)
			{
				Debug.Log("child name:"+indicator.name);
				indicator.transform.GetChild(i).gameObject.SetActive(false);
			}
			ObjectiveCompleted();
			Debug.Log("name"+gameObject.transform.GetChild(1).gameObject.name);
			Destroy(gameObject.transform.GetChild(1).gameObject);
			// Destroy is deferred to the end of the frame, so the GetChild(2) call below still
			// finds its child.
			foreach (Transform child in gameObject.transform){
				Destroy(child.gameObject);
			}
			// The branches are checked in order: a Motorbike parent first, then a helicopter
			// grandparent, then the last objective. Only the final branch schedules the unfreeze.
			if (collidedObject.transform.parent.name.Equals("Motorbike")) {
				collidedObject.transform.parent.GetComponent<Rigidbody>().isKinematic=true;
			}
			else if(collidedObject.gameObject.name.Equals("HelicopterApache")
			        && collidedObject.transform.parent.gameObject.transform.parent.name.Equals("HelicopterApache")){
				collidedObject.transform.parent.gameObject.transform.parent.GetComponent<Rigidbody>().isKinematic=true;
			}
			else if(isLastObjective){
				if (GameObject.FindWithTag("PoliceVehicle").GetComponent<Rigidbody>()) {
					GameObject.FindWithTag("PoliceVehicle").GetComponent<Rigidbody>().isKinematic=true;
				}
			}
			else{
				if (GameObject.FindWithTag("PoliceVehicle").GetComponent<Rigidbody>()) {
					GameObject.FindWithTag("PoliceVehicle").GetComponent<Rigidbody>().isKinematic=true;
				}
				StartCoroutine(delay());
			}
			if(gameObject.transform.childCount>2)
			gameObject.transform.GetChild(2).gameObject.SetActive(false);
		}
	}
	IEnumerator delay(){
		yield return new WaitForSeconds (2);
		if (GameObject.FindWithTag ("PoliceVehicle").GetComponent<Rigidbody> ()) {
			GameObject.FindWithTag ("PoliceVehicle").GetComponent<Rigidbody> ().isKinematic = false;
		}
	}
	/// <summary>
	/// After two seconds this enables the crane's VehicleControl with hudSpeed 0 and unfreezes the
	/// crane's rigidbody. It then disables AnimationCamera and re-enables the Steering rotation.
	/// </summary>
	IEnumerator delayReapir(){
		yield return new WaitForSeconds (2);

		GameObject.FindGameObjectWithTag("crane").GetComponent<VehicleControl> ().enabled = true;
		GameObject.FindGameObjectWithTag("crane").GetComponent<VehicleControl>().hudSpeed=0;
		GameObject.FindWithTag ("crane").GetComponent<Rigidbody> ().isKinematic = false;

		GameObject.Find ("AnimationCamera").GetComponent<Camera> ().enabled = false;
		GameObject.Find ("Steering").GetComponent<Rotation> ().enabled = true;
	}
}
