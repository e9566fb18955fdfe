// Stand-in for the fingerprint server: answers 200 to each profile posted to its loopback prefix and keeps the body.
using System.Collections.Concurrent;
using System.IO;
using System.Net;
using System.Threading.Tasks;

namespace FingerprintServer {
	public class Server {
		readonly HttpListener listener = new ();
		public readonly ConcurrentQueue<string> Bodies = new ();

		public Server (string prefix)
		{
			listener.Prefixes.Add (prefix);
			listener.Start ();
			Task.Run (async () => {
				while (true) {
					var context = await listener.GetContextAsync ();
					using (var reader = new StreamReader (context.Request.InputStream))
						Bodies.Enqueue (await reader.ReadToEndAsync ());
					context.Response.Close ();
				}
			});
		}
	}
}
