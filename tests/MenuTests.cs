/*
 * Drives the scenes through the same Launch and Run that the start uses, with a temporary prefs
 * file, and checks the console output for scene loads, drawn rects, sounds, saved settings, ads
 * and opened URLs. Host, GUI, PlayerPrefs and Console are static, so tests run one at a time, and
 * each test gets its own output writer and prefs file. Calling Launch again with the same file
 * acts as a later launch that reads the saved settings.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

// Each test launches the scenes that the start builds on a 1920x1200 screen and feeds it commands.
public class MenuTests : IDisposable
{
	StringWriter output = new StringWriter ();
	/// <summary>
	/// Created empty, so the first Launch finds no saved settings.
	/// </summary>
	string prefs = Path.GetTempFileName ();

	public MenuTests () { Console.SetOut (output); }
	public void Dispose () { File.Delete (prefs); }

	string Launch (string input, int sdkLevel = 21)
	{
		Program.Launch (1920, 1200, sdkLevel, prefs);
		return Feed (input);
	}

	string Feed (string input)
	{
		Program.Run (new StringReader (input));
		var s = output.ToString ();
		// Cleared so that each Feed returns only what its own commands printed.
		output.GetStringBuilder ().Clear ();
		return s;
	}

	/// <summary>
	/// Looks up the BgSound object of the most recently loaded Main Menu scene.
	/// </summary>
	static bool BgSoundMuted { get { return GameObject.Find ("BgSound").audio.mute; } }

	[Fact]
	public void SplashLoadsMainMenuDrawnAtScreenScale ()
	{
		var o = Launch ("screen");
		Assert.Contains ("Scene Splash\nScene Main Menu\n", o);
		Assert.Contains ("mainBg 0,0 1920x1200\n", o);
	}

	[Fact]
	public void FirstLaunchSavesSettingsAndLaterLaunchAppliesThem ()
	{
		// An empty line runs one frame with no input.
		Launch ("");
		Assert.Equal ("ON", PlayerPrefs.GetString (Constants.SOUND));
		Assert.Equal ("ON", PlayerPrefs.GetString (Constants.MUSIC));
		Feed ("click 1480 1070");
		// Relaunching reloads the prefs file that the click wrote.
		var o = Launch ("screen");
		Assert.True (BgSoundMuted);
		Assert.Contains ("musicOff ", o);
	}

	[Fact]
	public void InterstitialShownOnceAboveSdkLevel19 ()
	{
		// Three empty lines run three frames, and the ad must show in just one of them.
		Assert.Single (Regex.Matches (Launch ("\n\n\n"), "Ad shown"));
		Assert.Equal (0, PlayerPrefs.GetInt ("pause"));
		Assert.DoesNotContain ("Ad shown", Launch ("\n\n\n", 19));
	}

	[Theory]
	[InlineData (600, "TimeAttackMode")]
	[InlineData (830, "TargetMode")]
	[InlineData (1065, "RandomMode")]
	public void ModeButtonLoadsGamePlayWithItsMode (int y, string mode)
	{
		var o = Launch ("click 490 " + y);
		Assert.Contains ("Menu plays buttonClick\nLoader shown\nScene Game Play\nGame Play mode " + mode + "\n", o);
	}

	[Fact]
	public void WithSoundOffNoButtonPlaysTheClick ()
	{
		Launch ("click 1250 1070");
		var o = Feed ("click 490 600");
		Assert.Contains ("Scene Game Play", o);
		Assert.DoesNotContain ("plays", o);
	}

	[Fact]
	public void SoundToggleFlipsSettingAndClicksOnlyWhenSwitchingOn ()
	{
		// The empty line runs one more frame after the click, because screen prints the last
		// frame, and the click frame drew the button before the toggle changed.
		var o = Launch ("click 1250 1070\n\nscreen");
		Assert.Equal ("OFF", PlayerPrefs.GetString (Constants.SOUND));
		Assert.Contains ("soundOff ", o);
		Assert.DoesNotContain ("plays", o);
		o = Feed ("click 1250 1070\n\nscreen");
		Assert.Equal ("ON", PlayerPrefs.GetString (Constants.SOUND));
		Assert.Contains ("soundOn ", o);
		Assert.Contains ("Menu plays buttonClick", o);
	}

	[Fact]
	public void MusicToggleFlipsSettingAndMutesBgSound ()
	{
		var o = Launch ("click 1480 1070\n\nscreen");
		Assert.Equal ("OFF", PlayerPrefs.GetString (Constants.MUSIC));
		Assert.True (BgSoundMuted);
		Assert.Contains ("musicOff ", o);
		o = Feed ("click 1480 1070\n\nscreen");
		Assert.Equal ("ON", PlayerPrefs.GetString (Constants.MUSIC));
		Assert.False (BgSoundMuted);
		Assert.Contains ("musicOn ", o);
	}

	[Fact]
	public void HelpPanelOpensScrollsWithinItsTextAndCloses ()
	{
		Launch ("click 1700 1070");
		Assert.Contains ("helpTex 180,120 1560x960\n", Feed ("screen"));
		Assert.Contains ("help 195,-180 ", Feed ("scroll 300\nscreen"));
		// A far larger wheel moves the text only 390 pixels further, stopping where the help text
		// ends.
		Assert.Contains ("help 195,-570 ", Feed ("scroll 9999\nscreen"));
		Assert.DoesNotContain ("helpTex", Feed ("click 1655 180\n\nscreen"));
	}

	[Fact]
	public void MenuButtonsUnderOpenHelpDoNotReact ()
	{
		Launch ("click 1700 1070");
		// The click lands where the first mode button sits.
		var o = Feed ("click 490 600");
		Assert.DoesNotContain ("Loader", o);
		Assert.DoesNotContain ("Scene", o);
	}

	[Fact]
	public void BackKeyOpensQuitDialogNoClosesYesQuits ()
	{
		Assert.Contains ("Menu plays buttonClick", Launch ("back"));
		Assert.Contains ("quit_bg ", Feed ("screen"));
		Assert.DoesNotContain ("quit_bg", Feed ("click 1160 750\n\nscreen"));
		// Yes sets quit, so Run stops before it reads the last click, and Game Play never loads.
		var o = Feed ("back\nclick 755 750\nclick 490 600");
		Assert.Contains ("Quit\n", o);
		Assert.DoesNotContain ("Scene Game Play", o);
	}

	[Fact]
	public void MoreGamesOpensTheStorePage ()
	{
		Assert.Contains ("Open URL https://play.google.com/store/apps/developer?id=Example+Studio", Launch ("click 190 190"));
	}
}
