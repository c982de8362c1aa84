/*
 * Runs Program.Main on scripted standard input and checks the lines it prints. Play swaps
 * Console's input and output for strings, and At and Hud pull a position, a set of angles or a HUD
 * number out of one printed line. Main's Load(0) clears the static scene lists, so every Play
 * starts again from the menu. Most inputs open with the click at 800,550, which the first test
 * expects to start the game.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;
using N = System.Numerics.Vector3;

// Each test plays the example's scenes through its standard input and reads the lines it prints.
public class GameTests
{
	static string[] Play(params string[] lines)
	{
		StringWriter output = new();
		Console.SetIn(new StringReader(string.Join("\n", lines)));
		Console.SetOut(output);
		Program.Main();
		// Output line k follows input line k, and "quit" comes last when the game quits.
		return output.ToString().Split('\n', StringSplitOptions.RemoveEmptyEntries);
	}

	static N At(string line, string name)
	{
		// Reads the first three bracketed numbers after the name, which are the position; a
		// pattern that also skips the position bracket, such as Player \(.+?\), reads the angles
		// instead.
		float[] v = Regex.Match(line, name + @" \((.+?), (.+?), (.+?)\)").Groups.Values.Skip(1).Select(g => float.Parse(g.Value)).ToArray();
		return new N(v[0], v[1], v[2]);
	}

	/// <summary>
	/// The digits after the label, such as 10 from "Health 10 ".
	/// </summary>
	static int Hud(string line, string name) => int.Parse(Regex.Match(line, name + @" (\d+)").Groups[1].Value);

	[Fact]
	public void MenuPlaysQuitsOrStays()
	{
		Assert.Equal(10, Hud(Play("800,550", "1")[1], "Health"));
		Assert.Equal("quit", Play("800,700").Last());
		Assert.Contains("| Menu ", Play("10,10", "1")[1]);
	}

	[Fact]
	public void EscapeQuits()
	{
		Assert.Equal("quit", Play("800,550", "escape", "1").Last());
	}

	[Fact]
	public void FlightMovesTurnsAndSlows()
	{
		string[] w = Play("800,550", "w 30", "10", "10");
		N forward = At(w[1], "Player");
		Assert.True(forward.Y > 2 && Math.Abs(forward.Length() - 10) < 0.1);
		Assert.True(At(w[2], "Player").Y - forward.Y > 2 * (At(w[3], "Player").Y - At(w[2], "Player").Y));
		Assert.InRange(At(Play("800,550", "s 30")[1], "Player").Y / forward.Y, -0.55f, -0.45f);
		Assert.NotEqual(0, At(Play("800,550", "a 10", "w 10")[2], "Player").X, 1);
		Assert.Equal(new[] { 295f, 85.6f }, Play("800,550", "a 30", "d 60").Skip(1).Select(l => At(l, @"Player \(.+?\)").Z));
	}

	[Fact]
	public void RockCostsOneHealthASecondAndEmptyHealthEndsTheGame()
	{
		Assert.Equal(10, Hud(Play("800,550", "60")[1], "Health"));
		string[] hit = Play(new[] { "800,550", "w 34" }.Concat(Enumerable.Repeat("1", 25)).Append("300").ToArray());
		Assert.Equal(9, Hud(hit[1], "Health"));
		Assert.Equal(9, Hud(hit[26], "Health"));
		Assert.Contains(hit, l => l.Contains("hidden"));
		Assert.Contains("| Menu ", hit.Last());
	}

	[Fact]
	public void ScoreRisesAndPlanetSpinsAfterFiveSeconds()
	{
		string[] lines = Play("800,550", "44", "30", "120", "120", "30");
		Assert.Equal(new[] { 5, 10, 30, 50, 60 }, lines.Skip(1).Select(l => Hud(l, "Score")));
		Assert.Equal(N.Zero, At(lines[2], @"pSphere1 \(.+?\)"));
		Assert.NotEqual(N.Zero, At(lines[3], @"pSphere1 \(.+?\)"));
		Assert.Contains("Score 53687091150 ", Play("800,550", "9000")[1]);
	}

	[Fact]
	public void OrbitCameraStaysOnThePlayersRay()
	{
		foreach (string line in Play("800,550", "1", "w 20").Skip(1))
		{
			Assert.True(N.Distance(At(line, "Main Camera"), 2 * At(line, "Player")) < 0.2);
		}
	}

	[Fact]
	public void FollowCameraTrailsAndShakes()
	{
		string[] lines = Play(new[] { "800,550", "15", "15" }.Concat(Enumerable.Repeat("space 30", 8)).ToArray());
		// The player's start (0,0,-10) plus the follow offset (0,2,-5).
		N target = new(0, 2, -15);
		float early = N.Distance(At(lines[1], "Follow Camera"), target), late = N.Distance(At(lines[2], "Follow Camera"), target);
		Assert.True(early > late && late > 1);
		Assert.Contains(lines.Skip(3), l => At(l, "Follow Camera").X != 0);
	}
}
