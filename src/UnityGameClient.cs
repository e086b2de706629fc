/*
 * Drives the socket client from Unity's main thread. InitClient wires the client to the operation
 * object and builds the user id, and must run before enabling. Once SetEnable(true) has been
 * called, each Update holds the operation's lock and first dispatches queued server responses to
 * their handlers. It then runs the queued failure callbacks, then the success callbacks, and
 * clears each list after running it.
 */
using UnityEngine;
using System;
using TalviNia;
using System.Text;
using NorberoEngine;

public class UnityGameClient : MonoBehaviour
{
		/// <summary>
		/// Game client message listener
		/// </summary>
		public AsyncSocketGameClient asyncClient;
		/// <summary>
		/// Operation factory
		/// </summary>
		private BaseOperation operation;

		public string UserID = string.Empty;
		
		private int UserLen;
		
		public static Encoding NetTextEncoding {
				get {
						return System.Text.Encoding.UTF8;
				}
		}
		
		private bool isEnable;

		public void InitClient ()
		{
				// init net worker
				asyncClient = AsyncSocketGameClient.GetInstance ();
				operation = Singleton<BaseOperation>.Instance;
				
				//tell the operation handle
				asyncClient.SetOperation (operation);

				UserID = "ANDROID_" + SystemInfo.deviceUniqueIdentifier;
				// Byte count of the id in UTF-8. The 8-byte prefix plus a 32-character ASCII id
				// gives 40.
				UserLen = NetTextEncoding.GetByteCount (UserID);
		}
	
		// Update is called once per frame
		void Update ()
		{
				if (!isEnable)
						return;
				// The lists are drained under LockObj, so any other code locking it waits until
				// all callbacks of this frame have run.
				lock (operation.LockObj) {
						// check all cmd in queue
						for (int i = 0; i < operation.responseList.Count; i++) {
								Debug.Log ("now cmd id is : " + operation.responseList [i].cmdid);
								//find package in ResponseOpt obj get handle
								AsyncSocketGameClient.ServerResponseOpt response = operation.responseOpts [operation.responseList [i].cmdid];
								if (response != null)
										response (operation.responseList [i]);
						}
						//clear list
						operation.responseList.Clear ();

						// Failures run after every response of the frame and before the successes.
						for (int i = 0; i < operation.errorList.Count; i++) {
								Debug.Log ("check error list!");
								AsyncSocketGameClient.FailedCallback failed = operation.errorList [i];
								if (failed != null)
										failed ();
						}
						operation.errorList.Clear ();


						for (int i = 0; i < operation.successList.Count; i++) {
								Debug.Log ("check success list!");
								AsyncSocketGameClient.SuccessCallback success = operation.successList [i];
								if (success != null)
										success ();
						}
						operation.successList.Clear ();
				}
		}
	
		public void AddServerMsg (string msgID, System.Type classType, AsyncSocketGameClient.ServerResponseOpt response)
		{
				//store in dictionary
				operation.AddResponse (msgID, classType, response);
		}
		
		public void AddClientMsg (string msgID, System.Type classType)
		{
				//store in dictionary
				operation.AddRequest (msgID, classType);
		}
		
		public void SetEnable (bool flag)
		{
				this.isEnable = flag;
		}		
}
