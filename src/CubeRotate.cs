/*
 * Test behaviour that spins its object around the z axis and, on key presses, sends requests
 * through the shared game client. Space sends one "0009" request with a version string and machine
 * type. W calls ExchangeProduce ten times, so ten separate requests go out, each holding one item
 * (id 999, count 9).
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using TalviNia;
using NorberoEngine;

public class CubeRotate : MonoBehaviour
{
		private int counter = 0;
		private float time = 0.1f;

	
		// Update is called once per frame
		void Update ()
		{
				time -= Time.deltaTime;
				if (Input.GetKeyDown (KeyCode.Space)) {
						try {
								time = 0.1f;
								counter++;
								Debug.Log ("Space key down");
								// The request is built and sent inside the try, so an exception
								// from the client is only logged and rotation still runs this
								// frame.
								PlayerRequest request = Singleton<TcpMsgManager>.Instance.gameclient.CreateClientMessage ("0009", Singleton<TcpMsgManager>.Instance.gameclient.UserID);
				
								Debug.Log ("UserId is : " + Singleton<TcpMsgManager>.Instance.gameclient.UserID);
				
								request.versionNo = "0.2.1.1";
								request.machineType = 1;
				
								Singleton<TcpMsgManager>.Instance.gameclient.SendMessage (request, null, OnFailedCallback, true);
								Debug.Log ("Counter is : " + counter);
				
						} catch (Exception e) {
								Debug.Log ("catch!  " + e.Message);
						}
				}

				if (Input.GetKeyDown (KeyCode.W)) {
						for (int i = 0; i < 10; i++) {
								List<GameItem> list = new List<GameItem> ();
								GameItem gameItem = new GameItem ();
								gameItem.itemId = 999;
								gameItem.itemCount = 9;
								list.Add (gameItem);
								OperationClient.Instance.ExchangeProduce (list);
						}
				}
		
		
				// Scaling by Time.deltaTime makes the turn rate 100 degrees per second whatever
				// the frame rate.
				transform.Rotate (Vector3.forward * Time.deltaTime * 100);
		}
	
		private void OnFailedCallback ()
		{
				Debug.Log ("failed call back occured!");
		}
}
