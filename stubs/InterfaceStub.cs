// Stand-in for the layout's command-station interface at localhost port 5550, a device these machines
// lack. It prints each message it receives with whether its bytes XOR to zero and answers with that line.
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace Train.Stubs
{
	public static class InterfaceStub
	{
		public static void Main()
		{
			TcpListener listener = new TcpListener(IPAddress.Loopback, 5550);
			listener.Start();
			Console.WriteLine("Listening on localhost:5550");
			while (true)
			{
				ReceiveOne(listener);
			}
		}

		/// <summary>
		/// Accepts one connection, reads its one message, prints and answers the line that describes
		/// it, closes the connection and returns the message.
		/// </summary>
		public static string ReceiveOne(TcpListener listener)
		{
			using (TcpClient client = listener.AcceptTcpClient())
			{
				NetworkStream stream = client.GetStream();
				byte[] data = new byte[256];
				int count = stream.Read(data, 0, data.Length);
				string message = Encoding.ASCII.GetString(data, 0, count);
				string text = message.TrimEnd('\r', '\n');
				string line = text + (XorIsZero(text) ? "  checksum ok" : "  checksum wrong");
				Console.WriteLine(line);
				byte[] answer = Encoding.ASCII.GetBytes(line);
				stream.Write(answer, 0, answer.Length);
				return message;
			}
		}

		/// <summary>
		/// True when the text is hex bytes whose XOR, the last byte included, is zero.
		/// </summary>
		static bool XorIsZero(string text)
		{
			try
			{
				int xor = 0;
				foreach (byte b in Convert.FromHexString(text))
				{
					xor ^= b;
				}
				return xor == 0;
			}
			catch (FormatException)
			{
				return false;
			}
		}
	}
}
