// Stand-in for the song host named in BP_Home's links: a small server on loopback that serves the
// .mp3 files of a folder by file name. WWW reaches it through the standard http_proxy setting, so a
// request names the whole link; its file name picks the file. It sends 40 KB a second, as a phone's
// connection would, so a download takes a while.
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;

public static class SongHost {
	public static TcpListener start(string folder, int port)
	{
		TcpListener listener = new TcpListener(IPAddress.Loopback, port);
		listener.Start();
		Task.Run(async () => {
			while(true)
			{
				TcpClient client = await listener.AcceptTcpClientAsync();
				_ = serve(client, folder);
			}
		});
		return listener;
	}

	private static async Task serve(TcpClient client, string folder)
	{
		using(client)
		using(NetworkStream stream = client.GetStream())
		{
			StreamReader reader = new StreamReader(stream);
			string[] request = (await reader.ReadLineAsync() ?? "").Split(' ');
			while(!string.IsNullOrEmpty(await reader.ReadLineAsync())) { }
			string file = request.Length > 1 ? Path.Combine(folder, Path.GetFileName(request[1])) : "";
			if(!file.EndsWith(".mp3") || !File.Exists(file))
			{
				await stream.WriteAsync(Encoding.ASCII.GetBytes("HTTP/1.1 404 Not Found\r\nContent-Length: 0\r\nConnection: close\r\n\r\n"));
				return;
			}
			byte[] song = File.ReadAllBytes(file);
			await stream.WriteAsync(Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Type: audio/mpeg\r\nContent-Length: " + song.Length + "\r\nConnection: close\r\n\r\n"));
			for(int sent = 0; sent < song.Length; sent += 2048)
			{
				await stream.WriteAsync(song, sent, System.Math.Min(2048, song.Length - sent));
				await Task.Delay(50);
			}
		}
	}
}
