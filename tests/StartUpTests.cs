using Xunit;

public class StartUpTests
{
	[Fact]
	public void GuestStartReachesTheInitialScene()
	{
		using (Play play = new Play("call IdentityServicesPickerPanel.OnGuestClick", "wait 0.1"))
		{
			Assert.Contains("scene InitialScene", play.Show());
			Assert.DoesNotContain("Exception", play.Output);
		}
	}
}
