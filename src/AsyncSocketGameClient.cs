using System.Text.Json;
using UnityEngine;

namespace TalviNia
{
	/// <summary>
	/// Receives the server's replies (JSON text) and hands them, or the failure, to its operation.
	/// </summary>
	public class AsyncSocketGameClient
	{
		public delegate void ServerResponseOpt (ServerResponse response);
		public delegate void SuccessCallback ();
		public delegate void FailedCallback ();

		/// <summary>
		/// Requests and replies are JSON objects whose keys are the public field names.
		/// </summary>
		public static readonly JsonSerializerOptions JsonOptions = new JsonSerializerOptions { IncludeFields = true };

		private static AsyncSocketGameClient instance;
		private BaseOperation operation;

		public static AsyncSocketGameClient GetInstance ()
		{
			if (instance == null)
				instance = new AsyncSocketGameClient ();
			return instance;
		}

		public void SetOperation (BaseOperation operation)
		{
			this.operation = operation;
		}

		/// <summary>
		/// Called off the main thread with the reply's text, or null when the request failed; text
		/// that is not a reply counts as a failure.
		/// </summary>
		public void Receive (string reply, SuccessCallback success, FailedCallback failed)
		{
			ServerResponse response = null;
			if (reply != null) {
				try {
					response = JsonSerializer.Deserialize<ServerResponse> (reply, JsonOptions);
				} catch (JsonException e) {
					Debug.Log ("bad server reply: " + e.Message);
				}
			}
			if (response == null)
				operation.OnFailed (failed);
			else
				operation.OnResponse (response, success);
		}
	}
}
