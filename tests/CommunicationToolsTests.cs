/*
 * Checks the two-digit lowercase hex formatting of General.DecToHex and the exact text each
 * interface command sends, catching one message per command on a loopback listener at port 5550.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using Train.Stubs;
using Xunit;

namespace Train.Tests
{
	public class GeneralTests
	{
		[Fact]
		public void DecToHexPadsToTwoLowercaseDigits()
		{
			Assert.Equal("05", General.DecToHex(5));
			Assert.Equal("8b", General.DecToHex(0x8B));
		}
	}

	/// <summary>
	/// One class, so that its tests never bind port 5550 at once.
	/// </summary>
	public class CommunicationToInterfaceTests
	{
		/// <summary>
		/// Runs the command with the interface stand-in listening and returns what it received.
		/// </summary>
		static string Sent(Action command)
		{
			TcpListener listener = new TcpListener(IPAddress.Loopback, 5550);
			// The listener is started before the command runs so its connection has something to
			// reach; a command with nothing listening is covered by the last test.
			listener.Start();
			try
			{
				// Receiving runs on another task so it is already waiting while command() runs on
				// this thread.
				Task<string> received = Task.Run(() => InterfaceStub.ReceiveOne(listener));
				command();
				Assert.True(received.Wait(TimeSpan.FromSeconds(10)), "nothing reached the interface");
				return received.Result;
			}
			finally
			{
				// Stopping in finally frees the port even after a failed assertion, so the next
				// test can bind it again.
				listener.Stop();
			}
		}

		[Fact]
		public void AllOffAndAllOnSendTrackPower()
		{
			Assert.Equal("2180A1\r\n", Sent(CommunicationToInterface.AllOff));
			Assert.Equal("2181A0\r\n", Sent(CommunicationToInterface.AllOn));
		}

		[Fact]
		public void LigthSendsTheOutputOfItsAddress()
		{
			Assert.Equal("52018bd8\r\n", Sent(() => CommunicationToInterface.Ligth(6, true)));
			Assert.Equal("520088da\r\n", Sent(() => CommunicationToInterface.Ligth(1, false)));
		}

		[Fact]
		public void TrainStopSendsTheLocomotiveAddress()
		{
			Assert.Equal("92000391\r\n", Sent(() => CommunicationToInterface.TrainStop(3)));
		}

		[Fact]
		public void TrainSpeedSendsAddressAndSpeed()
		{
			Assert.Equal("E41200038a7f\r\n", Sent(() => CommunicationToInterface.TrainSpeed(3, 0x8a)));
		}

		[Fact]
		public void ACommandWithNothingListeningReturns()
		{
			Assert.Null(Record.Exception(() => CommunicationToInterface.AllOff()));
		}
	}
}
