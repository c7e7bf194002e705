/*
 * Checks the boot sequence and two small value types. Boot passes through three Standard loads,
 * showing the slash, the sign and the logo, before asking for Title, and leaves Data.standard at
 * 2. A key pressed during the sign skips it but not the logo. TilePos and GroupPos sort by y and
 * then x, and TileInstance.Clone gives a copy whose changes leave the source alone.
 */
using System;
using System.Collections.Generic;
using Xunit;

public class IntroTests
{
	[Fact]
	public void IntroRunsSlashSignAndLogoThenAsksForTitle()
	{
		Play play = new Play().Load("Boot");
		Assert.True(play.Until("load Title", 20f));
		Play.InOrder(play.Text, "load Standard", "+ SlashImageFront", "+ SlashFlash", "+ FadeOut", "load Standard", "+ PresentBy", "+ SndSign", "load Standard", "+ LogoKungFu", "+ SndGameLogo", "load Title");
		Assert.Equal(2, Data.standard);
	}

	[Fact]
	public void AnyKeySkipsTheSignAndAKeyStillHeldDoesNotSkipTheLogo()
	{
		Play play = new Play().Load("Boot");
		Assert.True(play.Until("+ PresentBy", 10f));
		// Holding a for 0.3 s during the sign skips its sound, but the logo still shows and
		// startGame stays false.
		play.Keys("0 a 0.3");
		play.Run(1.2f);
		Assert.Equal(2, Data.standard);
		Assert.DoesNotContain("SndSign", play.Text);
		Assert.Contains("+ LogoKungFu", play.Text);
		Assert.False(Data.startGame);
	}

	[Fact]
	public void TilePositionsSortRowByRowAndClonesAreSeparate()
	{
		List<TilePos> tiles = new List<TilePos> { new TilePos(0, 2), new TilePos(5, 1), new TilePos(1, 1) };
		tiles.Sort();
		// Sorting by row first puts (5,1) before (0,2) even though its x is larger.
		Assert.Equal(new[] { "1,1", "5,1", "0,2" }, tiles.ConvertAll(t => t.x + "," + t.y).ToArray());
		List<GroupPos> groups = new List<GroupPos> { new GroupPos(3, 0), new GroupPos(0, 1), new GroupPos(1, 0) };
		groups.Sort();
		Assert.Equal(new[] { "1,0", "3,0", "0,1" }, groups.ConvertAll(g => g.x + "," + g.y).ToArray());

		TileInstance tile = new TileInstance(7, TileInstance.Rotation.r90, true, false);
		TileInstance copy = tile.Clone();
		Assert.Equal(new object[] { 7, TileInstance.Rotation.r90, true, false }, new object[] { copy.id, copy.rotation, copy.flippedHorizontally, copy.flippedVertically });
		// Changes to the copy are checked against the source, which keeps id 7 and no vertical
		// flip.
		copy.id = 9;
		copy.flippedVertically = true;
		Assert.Equal(7, tile.id);
		Assert.False(tile.flippedVertically);
	}
}
