using System;
using System.Net;
using System.Net.Http;
using System.Text.Json;
using System.Threading.Tasks;
using TalviNia;
using UnityEngine;

/// <summary>
/// The game's server connection, on the scene object "NetMessageHandler": each request goes as JSON
/// by HTTP POST to ServerUrl off the main thread, and its reply or failure is queued for Update.
/// </summary>
public class NorberoHTTPMsgManager : UnityGameClient
{
		public delegate void SuccessCallback ();
		public delegate void FailedCallback ();

		/// <summary>
		/// Address the requests are posted to, set by the scene (e.g. http://127.0.0.1:8080/).
		/// </summary>
		public string ServerUrl = string.Empty;

		private static readonly HttpClient Http = new HttpClient ();

		void Awake ()
		{
				InitClient ();
				SetEnable (true);
		}

		public PlayerRequest CreateClientMessage (string cmdid, string userId)
		{
				PlayerRequest request = new PlayerRequest ();
				request.cmdid = cmdid;
				request.userId = userId;
				return request;
		}

		/// <summary>
		/// Returns at once; the callbacks run on a later frame. The flag is taken as callers give it,
		/// every request is sent the same way.
		/// </summary>
		public void SendMessage (PlayerRequest request, SuccessCallback success, FailedCallback failed, bool flag)
		{
				string url = ServerUrl;
				string json = JsonSerializer.Serialize (request, AsyncSocketGameClient.JsonOptions);
				AsyncSocketGameClient client = asyncClient;
				AsyncSocketGameClient.SuccessCallback onSuccess = success == null ? null : new AsyncSocketGameClient.SuccessCallback (success);
				AsyncSocketGameClient.FailedCallback onFailed = failed == null ? null : new AsyncSocketGameClient.FailedCallback (failed);
				Task.Run (async () => {
						string reply = null;
						try {
								HttpResponseMessage response = await Http.PostAsync (url, new StringContent (json, NetTextEncoding, "application/json"));
								if (response.StatusCode == HttpStatusCode.OK)
										reply = await response.Content.ReadAsStringAsync ();
								else
										Debug.Log ("request " + request.cmdid + " failed: " + (int)response.StatusCode);
						} catch (Exception e) {
								Debug.Log ("request " + request.cmdid + " failed: " + e.Message);
						}
						client.Receive (reply, onSuccess, onFailed);
				});
		}
}
