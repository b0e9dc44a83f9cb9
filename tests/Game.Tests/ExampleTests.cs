// The start: the example plays a short session from the title to an attack in the level.
using System.IO;
using UnityEngine.SceneManagement;
using Xunit;

public class ExampleTests : GameTest
{
    /// <summary>
    /// Feeds a scripted session to Program.Run and checks the transcript. It covers rejected
    /// commands on the title, choosing stage 4 and character 2, the level's first state after
    /// spawning, walking right, one attack, changing volumes in the options menu and an unknown
    /// command.
    /// </summary>
    [Fact]
    public void TheExamplePlaysFromTheTitleToAnAttack()
    {
        // the program builds the scenes itself, as Unity does: once
        SceneManager.sceneLoaded -= Scenes.Build;
        StringWriter output = new StringWriter();
        Program.Run(new StringReader("go\nstage x\nstart\nstage 4\nchar 2\nchar 0\nskin 1\ngo\nwait 70\nright 30\nwait 20\nattack\n"
            + "menu\noptions\nbgm 3\nsfx 0\nok\nresume\ndance\n"), output);
        string text = output.ToString();

        Assert.Single(UnityEngine.Object.FindObjectsOfType<PlayerControl>());
        Assert.Contains("> go\n  not on this screen\n> stage x\n  needs a number\n", text);
        Assert.Contains("> start\n  scene: StageSelect\n  bgm: stageSelect", text);
        Assert.Contains("> stage 4\n  stage, character, skin: 4, 0, 0", text);
        Assert.Contains("> char 2\n  stage, character, skin: 4, 2, 0", text);
        Assert.Contains("> go\n  scene: Level\n  bgm: stage[4]", text);
        Assert.Contains("> wait 70\n  player: StarP1(Clone) at (12.5, 7) facing right\n  HP: 100/100\n  MP: 100/100\n  SP: 100/100", text);
        Assert.Contains("> right 30\n  player: StarP1(Clone) at (16.37, 7) facing right", text);
        // One attack is expected to take MP from 100 to 92 and the Spider from 30 HP to 20.
        Assert.Contains("> attack\n  MP: 92/100\n  enemy Spider: HP 20/30", text);
        // bgm 3 gives a volume of 0.3 and sfx 0 gives 0, while the other volume stays as it was.
        Assert.Contains("> bgm 3\n  volume bgm, se: 0.3, 0.5\n> sfx 0\n  volume bgm, se: 0.3, 0\n", text);
        Assert.Contains("> dance\n  unknown command", text);
        Assert.EndsWith("end of input\n", text.Replace("\r", ""));
        Assert.Contains("saved Options.json", text);
    }
}
