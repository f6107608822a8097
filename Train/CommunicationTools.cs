/*
 * Builds short hex-text command lines and sends each one over TCP to localhost:5550. Each command
 * uses a new connection. The last byte of each command is the XOR of the bytes before it.
 */
using System;
using System.Net.Sockets;
using System.Text;

namespace Train
{
	public static class CommunicationToInterface
	{
		const string host = "localhost";
		const int port = 5550;

		/// <summary>
		/// Reads a single reply of at most 256 bytes. Any exception is swallowed, so the result is
		/// then the empty string; the callers ignore it.
		/// </summary>
		static string SendMessage(string Message)
		{
			string responseData = String.Empty;
			try
			{
				using TcpClient client = new TcpClient(host, port);

				Byte[] data = System.Text.Encoding.ASCII.GetBytes(Message);
				NetworkStream stream = client.GetStream();
				stream.Write(data, 0, data.Length);

				data = new Byte[256];

				Int32 bytes = stream.Read(data, 0, data.Length);
				responseData = System.Text.Encoding.ASCII.GetString(data, 0, bytes);

				stream.Close();
				client.Close();
			}
			catch
			{

			}
			return responseData;
		}

		public static void AllOff()
		{
			string Message = "2180A1\r\n";
			SendMessage(Message);
		}

		public static void AllOn()
		{
			string Message = "2181A0\r\n";
			SendMessage(Message);
		}

		public static void Ligth(int Adress_Lenz, bool LigthOn)
		{
			int P = 0;
			if (LigthOn) P = 1;
			// Example: address 6 with the light on gives N=5, A=1, B=1 and C=0x8B. Security is
			// 0x52^0x01^0x8B=0xD8, so the message is "52018bd8".
			int N = Adress_Lenz - 1;
			int A = N / 4;
			string AdrH = General.DecToHex(A);
			int B = N % 4;
			int C = 0x88 + 2 * B + P;
			string Data1 = General.DecToHex(C);
			string Security = General.DecToHex(0x52 ^ A ^ C);
			string Message = "52" + AdrH + Data1 + Security + "\r\n";
			SendMessage(Message);
		}

		public static void TrainStop(int Adress)
		{
			int AdrH = 0;
			string P1 = General.DecToHex(AdrH);
			string P2 = General.DecToHex(Adress);
			string Security = General.DecToHex(0x92 ^ AdrH ^ Adress);
			string Message = "92" + P1 + P2 + Security + "\r\n";
			SendMessage(Message);
		}

		public static void TrainSpeed(int Adress, int Speed)
		{
			int AdrH = 0;
			string P1 = General.DecToHex(AdrH);
			string P2 = General.DecToHex(Adress);
			string P3 = General.DecToHex(Speed);
			// 0xF6 equals 0xE4^0x12, so the check covers both header bytes.
			string Security = General.DecToHex(0xF6 ^ AdrH ^ Adress ^ Speed);
			string Message = "E412" + P1 + P2 + P3 + Security + "\r\n";
			SendMessage(Message);
		}
	}

	public static class General
	{
		/// <summary>
		/// Pads only single digits and uses lowercase letters. Values above 255 give three or more
		/// characters.
		/// </summary>
		public static string DecToHex(int decValue)
		{
			string hexResult = string.Format("{0:x}", decValue);
			if (hexResult.Length == 1) hexResult = "0" + hexResult;
			return hexResult;
		}
	}
}
