/*
 * On each hit with an obstacles-tagged object, the Life2 bar shrinks by 0.1 on x. Once the bar is
 * below 0.05, the police vehicle freezes, a message shows, and the GameOver level loads two
 * seconds later. Contact with traffic-tagged objects pauses their hoMove until the contact ends.
 */
using UnityEngine;
using System.Collections;

public class carCollision : MonoBehaviour {

	bool lifeEnded;

	public carCollision()
	{
	
	}

	void OnCollisionEnter(Collision cols)
	{

		if(cols.gameObject.tag.Equals("obstacles"))
		{
			GameObject.Find("Life2").transform.localScale += new Vector3(-0.1f,0,0);
		}
		// This check runs on every collision. lifeEnded makes it fire only once, so a bar starting
		// at x 1.0 triggers on its tenth obstacle hit.
		if(!lifeEnded && GameObject.Find("Life2").transform.localScale.x < 0.05f && GameObject.FindWithTag ("PoliceVehicle").GetComponent<Rigidbody>())
				{             
					lifeEnded = true;
	                GameObject.FindWithTag ("PoliceVehicle").GetComponent<Rigidbody>().isKinematic = true;
					GameObject.Find("ObjectiveStrip").animation.Play();
					GameObject.Find("ObjectiveStrip").transform.GetChild(0).GetComponent<UnityEngine.UI.Text> ().text = "Life is ended!!!!";

			StartCoroutine(delay());
	  			
				}


		if(cols.gameObject.tag.Equals("traffic"))
		{
			Debug.Log("Pause");
			cols.gameObject.GetComponent<hoMove>().Pause();
		}


	}
	
	void OnCollisionExit(Collision cols)
	{
		if(cols.gameObject.tag.Equals("traffic"))
		{
				Debug.Log("Resume");
			cols.gameObject.GetComponent<hoMove>().Resume();
			
		}
		
	}

	IEnumerator delay()
	{
			yield return(new WaitForSeconds(2));
			PlayerPrefs.SetString("levelState","falied");
			PlayerPrefs.Save();
			Application.LoadLevel("GameOver");

	}
}
