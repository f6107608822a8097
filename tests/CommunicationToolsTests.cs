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
}
