using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Xml;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Util
{
	/// <summary>
	/// Data table lookups, small pickers, scene loading, network time and sharing. A table is an XML
	/// TextAsset whose root holds one element per row, each row one element per column.
	/// </summary>
	public static class Other
	{
		#region Data Table
		public static XmlNodeList XNL_LoadNodeList(string s_path)
		{
			XmlDocument xd_Doc = new XmlDocument();
			xd_Doc.LoadXml(Resources.Load<TextAsset>(s_path).text);
			return xd_Doc.DocumentElement.SelectNodes("*");
		}

		// First row whose s_tag column holds i_value, or null.
		public static XmlNode XN_FindNode(XmlNodeList xnl_List, string s_tag, int i_value)
		{
			foreach (XmlNode xn_Row in xnl_List)
			{
				if (B_Match(xn_Row, s_tag, i_value))
					return xn_Row;
			}
			return null;
		}

		public static string S_FindText(XmlNodeList xnl_List, string s_keyTag, int i_key, string s_textTag)
		{
			return S_Text(XN_FindNode(xnl_List, s_keyTag, i_key), s_textTag);
		}

		public static string S_FindText(XmlNodeList xnl_List, string s_keyTag, int i_key, string s_key2Tag, int i_key2, string s_textTag)
		{
			foreach (XmlNode xn_Row in xnl_List)
			{
				if (B_Match(xn_Row, s_keyTag, i_key) && B_Match(xn_Row, s_key2Tag, i_key2))
					return S_Text(xn_Row, s_textTag);
			}
			return string.Empty;
		}

		static bool B_Match(XmlNode xn_Row, string s_tag, int i_value)
		{
			XmlNode xn_Cell = xn_Row.SelectSingleNode(s_tag);
			return xn_Cell != null && xn_Cell.InnerText.Trim() == i_value.ToString();
		}

		static string S_Text(XmlNode xn_Row, string s_tag)
		{
			XmlNode xn_Cell = xn_Row == null ? null : xn_Row.SelectSingleNode(s_tag);
			return xn_Cell == null ? string.Empty : xn_Cell.InnerText;
		}
		#endregion

		#region Pickers
		public static bool B_RandomBool()
		{
			return UnityEngine.Random.Range(0, 2) == 0;
		}

		public static Sprite S_SpritePicker(Sprite[] s_SpriteArray, string s_name)
		{
			return Array.Find(s_SpriteArray, s => s.name == s_name);
		}

		public static bool B_StringArrayContainCheck(string[] s_array, string s_value)
		{
			return Array.IndexOf(s_array, s_value) >= 0;
		}
		#endregion

		// The caller polls progress and sets allowSceneActivation itself.
		public static AsyncOperation AO_AsyncScene(int i_sceneIndex)
		{
			AsyncOperation ao_Async = SceneManager.LoadSceneAsync(i_sceneIndex);
			ao_Async.allowSceneActivation = false;
			return ao_Async;
		}

		#region Network Time
		public static bool CheckForInternetConnection()
		{
			return GetNetworkTime() != DateTime.MinValue;
		}

		/// <summary>
		/// SNTP query to the time server named by the GAME_TIME_SERVER setting ("host:port"). Gives
		/// DateTime.MinValue (UTC otherwise) when no answer comes within a second.
		/// </summary>
		public static DateTime GetNetworkTime()
		{
			string[] s_server = (Environment.GetEnvironmentVariable("GAME_TIME_SERVER") ?? "127.0.0.1:12300").Split(':');
			byte[] b_data = new byte[48];
			b_data[0] = 0x1B; // version 3, client mode
			try
			{
				using (UdpClient cs_Udp = new UdpClient())
				{
					cs_Udp.Client.ReceiveTimeout = 1000;
					cs_Udp.Connect(s_server[0], int.Parse(s_server[1]));
					cs_Udp.Send(b_data, b_data.Length);
					IPEndPoint cs_EndPoint = null;
					b_data = cs_Udp.Receive(ref cs_EndPoint);
				}
			}
			catch (Exception)
			{
				return DateTime.MinValue;
			}
			if (b_data.Length < 48)
				return DateTime.MinValue;

			// Transmit timestamp: seconds since 1900 and a 32-bit fraction, big-endian.
			ulong l_seconds = (ulong)b_data[40] << 24 | (ulong)b_data[41] << 16 | (ulong)b_data[42] << 8 | b_data[43];
			ulong l_fraction = (ulong)b_data[44] << 24 | (ulong)b_data[45] << 16 | (ulong)b_data[46] << 8 | b_data[47];
			return new DateTime(1900, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddMilliseconds(l_seconds * 1000 + l_fraction * 1000 / 0x100000000UL);
		}
		#endregion

		// The device's share takes the saved file.
		public static void V_ShareTexture(Texture2D t2_Tex, string s_text)
		{
			string s_path = Path.Combine(Application.persistentDataPath, "share.png");
			File.WriteAllBytes(s_path, t2_Tex.EncodeToPNG());
			Debug.Log("Share: " + s_path + " " + s_text);
		}
	}
}
