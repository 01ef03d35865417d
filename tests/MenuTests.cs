/*
 * Builds the menu through Program and clicks its buttons at fixed pixel points of the 800 x 480
 * screen, one frame of 1/8 s per click or Escape. It then checks the menu's flags, what Driver
 * drew in the last GUI pass, and what was printed or which level was loaded.
 */
using UnityEngine;
using Xunit;

/// <summary>The menu scene as the start builds it; clicks fall on the 800 x 480 layout.</summary>
public class MenuTests : EngineTest
{
	private readonly live_manue menu;

	public MenuTests()
	{
		// One frame lets Driver call Start and run a first GUI pass before any click.
		menu = Program.Menu();
		Frames(1);
	}

	private void Click(float x, float y)
	{
		// The click lasts one frame: the first button that contains it takes it, and Driver clears
		// it at the frame's end.
		Driver.Click(x, y);
		Frames(1);
	}

	private void Escape()
	{
		Driver.Press(KeyCode.Escape);
		Frames(1);
	}

	/// <summary>
	/// Counts occurrences: text found twice splits the output into three parts.
	/// </summary>
	private int Printed(string text) => output.ToString().Split(text).Length - 1;

	[Fact]
	public void PlayOpensTheLevelPickerAndRequestsAnAdLater()
	{
		Click(690, 195);
		// The ad must come three frames after the click's frame, 3/8 s later, and not before.
		Frames(2);
		Assert.True(menu.levelshow);
		Assert.Equal(0, Printed("ad requested"));
		Frames(1);
		Assert.Equal(1, Printed("ad requested"));
	}

	[Fact]
	public void MoreGamesOpensTheStorePage()
	{
		Click(690, 256);
		Assert.Contains("open https://play.google.com/store/apps/developer?id=", output.ToString());
	}

	[Fact]
	public void HelpOpensTheHelpScreenAndBackClosesIt()
	{
		Click(690, 317);
		// The click's frame turns help on; the next GUI pass draws the help screen.
		Frames(1);
		Assert.Contains(Driver.drawn, d => d.texture == "Help");
		Click(630, 25);
		Assert.False(menu.helpdialog);
	}

	[Fact]
	public void ShareSharesTheTitleAndTheLink()
	{
		Click(690, 378);
		Assert.Matches(@"share: \w.* https://play\.google\.com/store/apps/details\?id=", output.ToString());
	}

	[Fact]
	public void SoundButtonMutesTheMusicAndTheBitesAndTurnsThemBack()
	{
		var music = menu.GetComponent<AudioSource>();
		Click(40, 419);
		Assert.True(music.mute);
		Assert.False(main_menu.soundbool);
		Click(40, 419);
		Assert.False(music.mute);
		Assert.True(main_menu.soundbool);
	}

	[Fact]
	public void EscapeClosesOneLayerAtATimeThenOpensTheQuitPrompt()
	{
		Click(690, 317);
		Escape();
		Assert.False(menu.helpdialog);
		Click(690, 195);
		Escape();
		Assert.False(menu.levelshow);
		Escape();
		Assert.True(menu.Isdialog);
		Escape();
		Assert.False(menu.Isdialog);
		Escape();
		// The click at (510, 300) must close the prompt without quitting; the one at (250, 300)
		// below must quit.
		Click(510, 300);
		Assert.False(menu.Isdialog);
		Escape();
		Frames(3);
		Assert.False(Application.quit);
		Click(250, 300);
		Assert.True(Application.quit);
		// One ad for Play and one for the first quit prompt only.
		Assert.Equal(2, Printed("ad requested"));
	}

	[Fact]
	public void PickerPagesWithNextAndBackAndBackOnPageOneClosesIt()
	{
		Click(690, 195);
		Click(637, 365);
		Assert.Contains(Driver.drawn, d => d.texture == "Level 7");
		Click(197, 365);
		Assert.Contains(Driver.drawn, d => d.texture == "Level 1");
		Click(197, 365);
		Assert.False(menu.levelshow);
	}

	[Fact]
	public void OnlyAnOpenLevelLoadsAndLoadingShowsTheActivityIndicator()
	{
		Click(690, 195);
		Click(385, 195);
		// A rect.y below 260 keeps to the top row: the lock must be drawn on the second slot but
		// not the first, and the click on the locked slot must load nothing.
		Assert.Contains(Driver.drawn, d => d.texture == "lock" && d.rect.x == 340 + 70 && d.rect.y < 260);
		Assert.DoesNotContain(Driver.drawn, d => d.texture == "lock" && d.rect.x == 180 + 70 && d.rect.y < 260);
		Assert.Equal(0, Application.loadedLevel);
		Click(225, 195);
		Assert.Equal(2, Application.loadedLevel);
		Frames(1);
		Assert.Contains("activity indicator on", output.ToString());
	}

	[Fact]
	public void LayoutScalesWithTheScreen()
	{
		Screen.width = 1280;
		Screen.height = 720;
		// 590 x 1280/800 = 944 and 170 x 720/480 = 255.
		Assert.Equal(944, menu.GetWidth(590));
		Assert.Equal(255, menu.GetHeight(170));
	}
}
