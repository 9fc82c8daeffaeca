/*
 * Uploads a byte array to cloud object storage with an HTTP PUT, either inline or on a new
 * background thread. asynUploadFile copies its arguments into a FileUploadWorker and starts a
 * thread. That thread's run method calls uploadFile and then invokes the callback with the result.
 * uploadFile returns the file name on a 201 Created response and null on any other status or on an
 * exception, so callers must handle null. Main authenticates with a GET, takes the storage URL and
 * token from the response headers, and runs an upload.
 */
using UnityEngine;
using System.Net;
using System.IO;
using System;
using System.Threading;

namespace RackspaceClient
{
	public class RackspaceUploader
	{
		/// <summary>
		/// Receives the uploaded file name, or null on failure, plus the caller's param passed
		/// through unchanged.
		/// </summary>
		public delegate void UploadCallback (string fileName, object param);

		/// <summary>
		/// Upload part
		/// </summary>
		public static void asynUploadFile (string storageUrl, string container, string authToken, byte[] data, string fileName, UploadCallback callback, object param)
		{
			FileUploadWorker worker = new FileUploadWorker ();
			worker.storageUrl = storageUrl;
			worker.container = container;
			worker.authToken = authToken;
			worker.data = data;
			worker.fileName = fileName;
			worker.param = param;
			worker.callback = callback;
			// The thread is not joined, so this returns at once, and the callback later runs on
			// the worker thread, not on Unity's main thread.
			Thread t = new Thread (worker.run);
			t.Start ();
		}
		
		private class FileUploadWorker
		{
			public string storageUrl, container, authToken, fileName;
			public byte[] data;
			public object param;
			public UploadCallback callback;
			
			public void run ()
			{
				string retFileName = uploadFile (storageUrl, container, authToken, data, fileName);
				callback (retFileName, param);
			}
		}

		private static string uploadFile (string storageUrl, string container, string authToken, byte[] data, string filename)
		{
			try {
				// The object URL is storageUrl, container and file name joined with slashes, and
				// none of the parts is escaped.
				WebRequest webRequest = WebRequest.Create (new Uri (storageUrl + "/" + container + "/" + filename));
				Debug.Log (webRequest);
				HttpWebRequest req = (HttpWebRequest)webRequest;
				req.Method = "PUT";
				// The token from authentication must accompany each PUT.
				req.Headers ["X-Auth-Token"] = authToken;
				
				Stream reqStream = req.GetRequestStream ();
				reqStream.Write (data, 0, data.Length);
				reqStream.Close ();
				
				using (HttpWebResponse resp = (HttpWebResponse)req.GetResponse ()) {
					// Only 201 Created counts as success; a 200 or 202 response still returns
					// null.
					if (resp.StatusCode == HttpStatusCode.Created) {
						return filename;
					}
					return null;
				}
			} catch (Exception e) {
				Debug.LogException (e);
				return null;
			}
		}

		private static void Main ()
		{		
			String url = "https://auth.api.rackspacecloud.com/v1.0";
			HttpWebRequest webRequest = (HttpWebRequest)WebRequest.Create (url);
			webRequest.Headers.Add ("X-Auth-User:demo_user");
			webRequest.Headers.Add ("X-Auth-Key:YOUR_API_KEY");
			webRequest.Method = "GET";

			String storageUrl = null;
			String authToken = null;
			String storageToken = null;
			String container = "jallaBex";

			// The authentication response carries the storage URL and tokens in headers. Each
			// header is printed, with token values masked.
			using (HttpWebResponse httpResponse = (HttpWebResponse)webRequest .GetResponse()) {
				String[] allKeys = httpResponse.Headers.AllKeys;
				foreach (String key in allKeys) {
					bool isSecret = false;
					if (key == "X-Storage-Url") {
						Console.WriteLine ("storage url:" + httpResponse.Headers [key]);
						storageUrl = httpResponse.Headers [key];		
					}
					
					if (key == "X-Auth-Token") {
						Console.WriteLine ("authToken:<redacted>");
						authToken = httpResponse.Headers [key];
						isSecret = true;
					}
					
					if (key == "X-Storage-Token") {
						Console.WriteLine ("storageToken:<redacted>");
						storageToken = httpResponse.Headers [key];
						isSecret = true;
					}
					
					Console.WriteLine ("[" + key + "]" + (isSecret ? "<redacted>" : httpResponse.Headers [key]));
				}
			}

			Console.WriteLine ("storage url:" + storageUrl);
			Console.WriteLine ("auth token:" + (authToken != null ? "<redacted>" : null));
			Console.WriteLine ("storage token:" + (storageToken != null ? "<redacted>" : null));
			
			byte[] data = File.ReadAllBytes ("f:\\hello.txt");
			
			bool isSync = false;
			if (isSync == true) {
				string ret = uploadFile (storageUrl, container, authToken, data, "txt");
				Console.WriteLine (ret);
			} else {
				asynUploadFile (storageUrl, container, authToken, data, "txt", delegate (String fileName, object param) {
					Console.WriteLine ("upload file:" + fileName + " param:" + param);
				}, "some param");
				// Keeps Main alive for 360 ms while the worker thread runs.
				Thread.Sleep (360);
			}
		}
	}
}
