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

	static void Serve(UdpClient udp)
	{
		try
		{
			while (true)
			{
				IPEndPoint ep_client = new IPEndPoint(IPAddress.Any, 0);
				byte[] request = udp.Receive(ref ep_client);
				if (request.Length < 48) continue;
				byte[] reply = new byte[48];
				reply[0] = (byte)((request[0] & 0x38) | 4);	// no leap warning, the client's version, mode 4 (server)
				reply[1] = 1;								// stratum 1: a reference clock (this machine's)
				reply[2] = request[2];						// poll interval as asked
				reply[3] = 0xEC;							// precision about 2^-20 s
				reply[12] = (byte)'L'; reply[13] = (byte)'O'; reply[14] = (byte)'C'; reply[15] = (byte)'L';
				Array.Copy(request, 40, reply, 24, 8);		// originate = the client's transmit time
				DateTime dt_now = DateTime.UtcNow;
				V_WriteTime(reply, 16, dt_now);				// reference
				V_WriteTime(reply, 32, dt_now);				// receive
				V_WriteTime(reply, 40, DateTime.UtcNow);	// transmit
				udp.Send(reply, reply.Length, ep_client);
			}
		}
		catch (ObjectDisposedException) {}
		catch (SocketException) {}
	}

	// NTP timestamp: seconds since 1900 and the fraction of a second, both 32-bit big-endian
	static void V_WriteTime(byte[] buffer, int i_offset, DateTime dt_time)
	{
		long l_ticks = (dt_time - dt_ntpEpoch).Ticks;
		ulong ul_stamp = ((ulong)(l_ticks / TimeSpan.TicksPerSecond) << 32) | (ulong)((l_ticks % TimeSpan.TicksPerSecond << 32) / TimeSpan.TicksPerSecond);
		for (int i = 0; i < 8; i++) buffer[i_offset + i] = (byte)(ul_stamp >> (56 - 8 * i));
	}
}
