// Stand-in for the Google Play store: serves on this machine the details page of each app it was given.
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;

public class PlayStore {
	/// <summary>The version the store holds for each bundle id.</summary>
	public readonly Dictionary<string, string> Apps = new Dictionary<string, string>();
	readonly HttpListener listener = new HttpListener();

	/// <summary>Starts serving on a free loopback port and returns its scheme and host.</summary>
	public string Start() {
		TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
		probe.Start();
		string host = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port;
		probe.Stop();
		listener.Prefixes.Add(host + "/");
		listener.Start();
		Task.Run(Serve);
		return host;
	}

	async Task Serve() {
		while (true) {
			HttpListenerContext context = await listener.GetContextAsync();
			string page = "";
			if (context.Request.Url.AbsolutePath != "/store/apps/details" || !Apps.TryGetValue(context.Request.QueryString["id"] ?? "", out string version)) {
				context.Response.StatusCode = 404;
			}
			else {
				page = "<div itemprop=\"softwareVersion\"> " + version + " </div>";
			}
			context.Response.Close(Encoding.UTF8.GetBytes(page), false);
		}
	}
}
