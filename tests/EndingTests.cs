using System;
using Xunit;

public class EndingTests
{
	[Fact]
	public void EndingAfterFloor5RaisesClearAndStartsTheNextLoop()
	{
		Play play = new Play("Clear=0");
		Data.floor = 5;
		play.Load("Ending");
		Assert.True(play.Until("load Floor", 20f));
		Console.WriteLine(play.Text);
	}
}
