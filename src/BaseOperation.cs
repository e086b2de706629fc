using System;
using System.Collections.Generic;
using UnityEngine;

namespace TalviNia
{
	/// <summary>
	/// Holds the reply types and handlers by cmdid, and the queues that UnityGameClient.Update drains
	/// on the main thread. Replies arrive on other threads; every queue change holds LockObj.
	/// </summary>
	public class BaseOperation : NorberoEngine.Singleton<BaseOperation>
	{
		public object LockObj = new object ();
		public List<ServerResponse> responseList = new List<ServerResponse> ();
		public Dictionary<string, AsyncSocketGameClient.ServerResponseOpt> responseOpts = new Dictionary<string, AsyncSocketGameClient.ServerResponseOpt> ();
		public List<AsyncSocketGameClient.FailedCallback> errorList = new List<AsyncSocketGameClient.FailedCallback> ();
		public List<AsyncSocketGameClient.SuccessCallback> successList = new List<AsyncSocketGameClient.SuccessCallback> ();
		private Dictionary<string, Type> responseTypes = new Dictionary<string, Type> ();
		private Dictionary<string, Type> requestTypes = new Dictionary<string, Type> ();

		public void AddResponse (string cmdid, Type type, AsyncSocketGameClient.ServerResponseOpt response)
		{
			lock (LockObj) {
				responseTypes [cmdid] = type;
				responseOpts [cmdid] = response;
			}
		}

		public void AddRequest (string cmdid, Type type)
		{
			requestTypes [cmdid] = type;
		}

		/// <summary>
		/// Makes the registered message type and parses the reply into it, then queues the reply and
		/// the success callback. A reply with no registered cmdid is logged and dropped.
		/// </summary>
		public void OnResponse (ServerResponse response, AsyncSocketGameClient.SuccessCallback success)
		{
			lock (LockObj) {
				Type type;
				if (response.cmdid != null && responseTypes.TryGetValue (response.cmdid, out type)) {
					BaseServerMessage message = (BaseServerMessage)Activator.CreateInstance (type);
					message.Parse (response);
					responseList.Add (response);
				} else {
					Debug.Log ("no handler for server reply " + response.cmdid);
				}
				if (success != null)
					successList.Add (success);
			}
		}

		public void OnFailed (AsyncSocketGameClient.FailedCallback failed)
		{
			lock (LockObj) {
				if (failed != null)
					errorList.Add (failed);
			}
		}
	}
}
