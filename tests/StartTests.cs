/*
 * Runs the text-command front end on scripted input and checks its printed log: a shooter session
 * through level 3 to quit, and an Earth session that shows a latitude.
 */
using System.IO;
using Xunit;

public class StartTests : Scene
{
	static string Play(string commands, bool earth)
	{
		var output = new StringWriter();
		Program.Run(new StringReader(commands), output, earth);
		return output.ToString();
	}

	[Fact]
	public void SessionPlaysClearsALevelAndQuits()
	{
		string shown = Play("click 250 250\nwait 6.5\nhit enemy Player\nhit Enemy Player\nhit Enemy Player\nwait 1\nshow\nwait 2.5\nshow\npress Escape\nshow\n", false);
		Assert.Contains("level 2\n  gui: Score: 0\n  gui: Lives: 3\n", shown);
		Assert.Contains("level 3\n", shown);
		Assert.EndsWith("quit\n", shown);
	}

	[Fact]
	public void EarthSessionFindsACountry()
	{
		// After typing a country name, the shown latitude begins 46.
		string shown = Play("click 100 45\ntype france\nwait 15\nshow\n", true);
		Assert.Contains("gui: Lat:  46.", shown);
		Assert.EndsWith("end of input\n", shown);
	}
}
