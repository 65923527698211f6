// Stand-in for the game's server: a small HTTP server on this machine that takes NetBase's form
// requests, keeps what they sent and answers each with the values it received.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;

public class GameServer : IDisposable
{
	private HttpListener m_Listener = new HttpListener();
	public List<string> m_Requests = new List<string>();

	public GameServer(string address)
	{
		Uri uri = new Uri(address);
		m_Listener.Prefixes.Add("http://" + uri.Host + ":" + uri.Port + "/");
		m_Listener.Start();
		new Thread(Serve) { IsBackground = true }.Start();
	}

	void Serve()
	{
		while(true)
		{
			HttpListenerContext context;
			try
			{
				context = m_Listener.GetContext();
			}
			catch(Exception)
			{
				return;
			}
			string body = new StreamReader(context.Request.InputStream).ReadToEnd();
			lock(m_Requests) m_Requests.Add(context.Request.Url.AbsolutePath + "?" + body);
			byte[] reply = Encoding.UTF8.GetBytes("{\"result\":0,\"request\":\"" + body + "\"}");
			context.Response.ContentType = "application/json";
			context.Response.OutputStream.Write(reply, 0, reply.Length);
			context.Response.Close();
		}
	}

	public void Dispose()
	{
		m_Listener.Close();
	}
}
