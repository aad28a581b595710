// Stand-in for a network time server: a small SNTP server (RFC 4330) on 127.0.0.1 that answers this
// machine's current UTC time. Run: dotnet run --project stubs/TimeServer -- 12300
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;

public static class TimeServer
{
	static readonly DateTime dt_ntpEpoch = new DateTime(1900, 1, 1, 0, 0, 0, DateTimeKind.Utc);

	static void Main(string[] args)
	{
		int i_port = args.Length > 0 ? int.Parse(args[0]) : 12300;
		using (Start(i_port))
		{
			Console.WriteLine("Time server on 127.0.0.1:" + i_port);
			Thread.Sleep(Timeout.Infinite);
		}
	}

	// Serves on a background thread until the returned object is disposed.
	public static IDisposable Start(int i_port)
	{
		UdpClient udp = new UdpClient(new IPEndPoint(IPAddress.Loopback, i_port));
		new Thread(() => Serve(udp)) { IsBackground = true }.Start();
		return udp;
	}

	// The reply holds what the game's client reads: server mode and the transmit time (seconds since
	// 1900 and the fraction of a second, both 32-bit big-endian, at bytes 40-47).
	static void Serve(UdpClient udp)
	{
		try
		{
			while (true)
			{
				IPEndPoint ep_client = new IPEndPoint(IPAddress.Any, 0);
				udp.Receive(ref ep_client);
				byte[] reply = new byte[48];
				reply[0] = 0x1C;	// version 3, mode 4 (server)
				long l_ticks = (DateTime.UtcNow - dt_ntpEpoch).Ticks;
				ulong ul_stamp = ((ulong)(l_ticks / TimeSpan.TicksPerSecond) << 32) | (ulong)((l_ticks % TimeSpan.TicksPerSecond << 32) / TimeSpan.TicksPerSecond);
				for (int i = 0; i < 8; i++) reply[40 + i] = (byte)(ul_stamp >> (56 - 8 * i));
				udp.Send(reply, reply.Length, ep_client);
			}
		}
		catch (ObjectDisposedException) {}
		catch (SocketException) {}
	}
}
