/*
 * Fades the camera in when the scene starts and clears Constants.anim so the intro plays first.
 * Later, either onCompleteAnimation or the AnimFinish coroutine (after six seconds) fades in
 * again, sets Constants.anim to true, turns on the GameController's gameplay objects and finally
 * deactivates this object. Both paths need an object named "GameController" that carries a
 * GameController component.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CameraSmoothScript : MonoBehaviour
{

	public Transform[] path;
	
				void  Start (){
	// Other code can read this flag to tell whether the intro is still running.
	Constants.anim=false;
	iTween.CameraFadeAdd();
	iTween.CameraFadeFrom( iTween.Hash("amount",0.4f));
		}
		
		void  Update (){
		
		}
	void onCompleteAnimation(){
		Constants.anim=true;
		iTween.CameraFadeAdd();
		iTween.CameraFadeFrom( iTween.Hash("amount",0.4f));
		GameObject.Find("GameController").GetComponent<GameController>().UI.SetActive(true);
		GameObject.Find("GameController").GetComponent<GameController>().HudCamera.SetActive(true);
		GameObject.Find("GameController").GetComponent<GameController>().Player.SetActive(true);
		GameObject.Find("GameController").GetComponent<GameController>().minimap.SetActive(true);
		this.gameObject.SetActive(false);

		}
	/// <summary>
	/// This path also enables PlayerControls and joyStick, which onCompleteAnimation leaves
	/// untouched.
	/// </summary>
	IEnumerator AnimFinish(){
		yield return new WaitForSeconds(6);
		iTween.CameraFadeAdd();
		iTween.CameraFadeFrom( iTween.Hash("amount",0.4f));
		Constants.anim=true;
		GameObject.Find("GameController").GetComponent<GameController>().Player.SetActive(true);
		GameObject.Find("GameController").GetComponent<GameController>().UI.SetActive(true);
		GameObject.Find("GameController").GetComponent<GameController>().HudCamera.SetActive(true);
		GameObject.Find("GameController").GetComponent<GameController>().minimap.SetActive(true);
		GameObject.Find("GameController").GetComponent<GameController>().PlayerControls.SetActive(true);
		GameObject.Find("GameController").GetComponent<GameController>().joyStick.SetActive(true);
		// Runs last, because deactivating this object stops its coroutines.
		this.gameObject.SetActive(false);
	}
}
