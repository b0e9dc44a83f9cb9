// The host's part: loads the title scene, then reads what a player does, one command a line,
// runs the frames and animation events Unity would, and prints what changed after each command.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Drives the whole game from text. Run owns the loop, Command turns each line into button calls,
/// key holds and animation events, and State with Print turn the world into the lines that get
/// written.
/// </summary>
public static class Program
{
    /// <summary>
    /// Each simulated frame advances 1/60 s, so Frames(30) is half a second and Frames(10) a sixth.
    /// </summary>
    const float Dt = 1f / 60f;
    /// <summary>
    /// Counts frames across every Run call; Run does not reset it, so the 30-frame decision cadence
    /// in Frames carries on from wherever the last run stopped.
    /// </summary>
    static int frame;

    public static void Main()
    {
        Run(Console.In, Console.Out);
    }

    public static void Run(TextReader input, TextWriter output)
    {
        Host.Reset();
        // The handler must be attached before LoadScene, or the title scene would load with no
        // objects in it.
        SceneManager.sceneLoaded += Scenes.Build;
        try
        {
            SceneManager.LoadScene(Scenes.Title);
            // A frame passes before the first snapshot, so the printed title state is the one
            // after its first frame rather than right after loading.
            Frames(1);
            Dictionary<string, string> before = State();
            // Diffing against an empty map makes Print list every key of the first snapshot.
            Print(output, "(title)", new Dictionary<string, string>(), before);
            string line;
            while ((line = input.ReadLine()) != null)
            {
                line = line.Trim();
                if (line.Length == 0 || line.StartsWith("#"))
                {
                    continue;
                }
                string error;
                try
                {
                    // Words are split on single spaces, so "left  5" yields words[1] == "" and
                    // Command answers "needs a number".
                    error = Command(line.Split(' '));
                }
                catch (NotOnScreen)
                {
                    // On throws this when the command's object is absent from the current scene;
                    // calls made earlier in the same command have already run by then.
                    error = "not on this screen";
                }
                if (error != null)
                {
                    output.WriteLine("> " + line + Environment.NewLine + "  " + error);
                    // On an error no snapshot is taken and before is kept, so the next successful
                    // command's diff also shows anything the failed one changed.
                    continue;
                }
                Dictionary<string, string> after = State();
                Print(output, line, before, after);
                // The newest snapshot becomes the baseline, so each print shows only what that one
                // command changed.
                before = after;
            }
            output.WriteLine("end of input");
        }
        finally
        {
            // Detaching in finally means a later Run does not end up with two Build handlers,
            // which would build every scene twice.
            SceneManager.sceneLoaded -= Scenes.Build;
        }
    }

    // A typed mistake: what went wrong, or null once the command has run.
    static string Command(string[] words)
    {
        // A missing second word leaves n at 0: "char" selects character 0, and "wait" runs no
        // frames of its own, only the trailing one. Words past the second are ignored, and so is a
        // number given to a command that does not use it, such as "jump 3".
        int n = 0;
        if (words.Length > 1 && !int.TryParse(words[1], out n))
        {
            return "needs a number";
        }
        switch (words[0])
        {
            case "start":
                On<StartScene>().BtnGameStart();
                // After the button, the title object receives the event its loading animation
                // would raise at its end.
                On<StartScene>().gameObject.SendMessage("AnimLoadScene");
                break;
            case "stage":
                // One "stage n" picks the card and moves on to character select, without a
                // separate confirm command.
                On<StageSelectUI>().BtnCard(n);
                On<StageInfoUI>().BtnToCharSelect();
                break;
            case "char":
                On<CharacterUI>().BtnChar(n);
                break;
            case "skin":
                On<CharacterUI>().BtnSkin(n);
                break;
            case "go":
                On<CharacterUI>().BtnToLevel();
                break;
            case "menu":
                On<LevelManager>().BtnMenu();
                break;
            case "resume":
                MenuButton(On<MenuUI>().BtnResume);
                break;
            case "restart":
                MenuButton(On<MenuUI>().BtnRestart);
                break;
            case "options":
                MenuButton(On<MenuUI>().BtnOptions);
                break;
            case "bgm":
                On<OptionsUI>().bgmSlider.value = n;
                // The change handler is called directly after the value is set, so its effect
                // shows even if setting the value fires nothing by itself.
                On<OptionsUI>().BgmVolumeChanged();
                break;
            case "sfx":
                On<OptionsUI>().sfxSlider.value = n;
                On<OptionsUI>().SfxVolumeChanged();
                break;
            case "ok":
                On<OptionsUI>().BtnOptionsOK();
                break;
            case "left":
            case "right":
                // The key is held for n frames. Then one frame passes after release, and the
                // shared trailing frame at the end of Command adds another.
                Press(words[0] == "left" ? "Left" : "Right", n);
                Frames(1);
                break;
            case "jump":
                // Jump always holds A for 10 frames, whatever n is.
                Press("A", 10);
                Frames(1);
                break;
            case "attack":
                Press("B", 1);
                // B is held for a single frame to set the stand's trigger; StandAnimation then
                // plays whatever attack that produced.
                StandAnimation();
                break;
            case "spell":
                Press("C", 1);
                Spell();
                break;
            case "wait":
                Frames(n);
                break;
            default:
                return "unknown command";
        }
        // Every successful command ends with one more frame before its snapshot is taken.
        Frames(1);
        return null;
    }

    // A key held for some frames, then released.
    static void Press(string key, int frames)
    {
        Host.Hold(key);
        // No frame runs between hold and release when frames is 0.
        Frames(frames);
        Host.Hold();
    }

    // A pause-menu button, then the end event of the menu's closing animation.
    static void MenuButton(System.Action button)
    {
        button();
        // On is called again after the button, so it throws NotOnScreen if the button left no
        // MenuUI behind.
        On<MenuUI>().gameObject.SendMessage("AnimMenuOff");
    }

    // Frames, with the idle state of each enemy's animator deciding every half second.
    public static void Frames(int count)
    {
        for (int i = 0; i < count; i++)
        {
            Host.Frame(Dt);
            // Every 30th frame, half a second at Dt, each enemy still alive gets the decision its
            // animator's idle state would make. The call passes a default state info and layer 0.
            if (++frame % 30 == 0)
            {
                // Enemies are looked up afresh each time, so ones spawned or destroyed since the
                // last decision are accounted for.
                foreach (AI ai in UnityEngine.Object.FindObjectsOfType<AI>())
                {
                    if (ai.CurrentHP > 0)
                    {
                        new AIAutoDecision().OnStateEnter(ai.GetComponent<Animator>(), new AnimatorStateInfo(), 0);
                    }
                }
            }
        }
    }

    // What the stand's attack animation does: its hit box on, its event, then off again.
    static void StandAnimation()
    {
        PlayerControl player = Find<PlayerControl>();
        if (player == null)
        {
            return;
        }
        // The four attack triggers are checked in a fixed order; if several are set, each plays in
        // turn and takes its own 10 frames.
        Animator stand = player.playerStand.GetComponent<Animator>();
        foreach (string attack in new string[] { "Attack", "MoveAttack", "JumpAttack", "JumpJump" })
        {
            if (!stand.GetBool(attack))
            {
                continue;
            }
            // Clearing the trigger keeps the same attack from being played again on the next
            // command.
            stand.ResetTrigger(attack);
            Damager hitBox = HitBox(player.playerStand, attack);
            if (hitBox != null)
            {
                hitBox.gameObject.SetActive(true);
            }
            // The event goes out twice, once with no argument and once with the int 0, so a
            // receiver with either signature gets it.
            stand.gameObject.SendMessage("Anim" + attack);
            stand.gameObject.SendMessage("Anim" + attack, 0);
            // The hit box stays on for 10 frames, a sixth of a second, and anything touching it
            // then can be hit.
            Frames(10);
            if (hitBox != null)
            {
                hitBox.gameObject.SetActive(false);
            }
        }
    }

    static Damager HitBox(PlayerStand stand, string attack)
    {
        // At most one of these casts succeeds. A StandHGreen matches neither, so every attack
        // returns null and only the events run.
        StandStarP star = stand as StandStarP;
        StandSilverC silver = stand as StandSilverC;
        switch (attack)
        {
            case "Attack":
                return star != null ? star.damagerAttack : silver != null ? silver.damagerAttack : null;
            case "MoveAttack":
                return star != null ? star.damagerMoveAttack : silver != null ? silver.damagerMoveAttack : null;
            case "JumpAttack":
                return star != null ? star.damagerJumpAttack : silver != null ? silver.damagerJumpAttack : null;
            default:
                // The default branch covers "JumpJump" and any other name; only StarP has a
                // damager for it, so SilverC gets null.
                return star != null ? star.damagerJumpJump : null;
        }
    }

    // The spell state of the player's animator, its weapon event, and the stand's spell events.
    static void Spell()
    {
        PlayerControl player = Find<PlayerControl>();
        // GetBool reads the trigger that pressing C set; without it the whole spell sequence is
        // skipped.
        if (player == null || !player.GetComponent<Animator>().GetBool("Spell"))
        {
            return;
        }
        Animator animator = player.GetComponent<Animator>();
        animator.ResetTrigger("Spell");
        // The order runs as enter the state, the player's weapon event, then the stand's four
        // spell events, half a second of frames, and the state's exit.
        new PlayerSpell().OnStateEnter(animator, new AnimatorStateInfo(), 0);
        player.gameObject.SendMessage("AnimSpell_Weapon");
        Animator stand = player.playerStand.GetComponent<Animator>();
        stand.ResetTrigger("Spell");
        foreach (string e in new string[] { "AnimSpell", "AnimSpell0", "AnimSpell1", "AnimSpell2" })
        {
            stand.gameObject.SendMessage(e);
        }
        Frames(30);
        // A new PlayerSpell is made for the exit, so nothing stored on the entering instance
        // carries over to it.
        new PlayerSpell().OnStateExit(animator, new AnimatorStateInfo(), 0);
    }

    static T Find<T>() where T : UnityEngine.Object
    {
        return UnityEngine.Object.FindObjectOfType<T>();
    }

    // The object a command works on, which only its own screen holds.
    static T On<T>() where T : UnityEngine.Object
    {
        T found = Find<T>();
        if (found == null)
        {
            throw new NotOnScreen();
        }
        return found;
    }

    /// <summary>
    /// Thrown only by On and caught only in Run, where it becomes the "not on this screen" message.
    /// </summary>
    class NotOnScreen : Exception
    {
    }

    static Dictionary<string, string> State()
    {
        Dictionary<string, string> state = new Dictionary<string, string>();
        // Keys are added only for objects that exist. Leaving a scene drops them, and Print
        // reports each one as "gone".
        state["scene"] = SceneManager.GetActiveScene().name;
        SoundManager sm = Find<SoundManager>();
        if (sm != null)
        {
            if (sm.AudioSourceBGM.clip != null)
            {
                // The bgm key appears only while a clip is assigned; " (stopped)" marks a clip
                // that is set but not playing.
                state["bgm"] = sm.AudioSourceBGM.clip.name + (sm.AudioSourceBGM.isPlaying ? "" : " (stopped)");
            }
            state["volume bgm, se"] = sm.AudioSourceBGM.volume + ", " + sm.AudioSourceSE.volume;
        }
        state["time scale"] = Time.timeScale.ToString();
        state["stage, character, skin"] = TempData.GetStageID() + ", " + TempData.GetCharacterID() + ", " + TempData.GetSkinID();
        PlayerControl player = Find<PlayerControl>();
        if (player != null)
        {
            state["player"] = player.name + " at " + ((Vector2)player.transform.position) + (player.isFacingRight ? " facing right" : " facing left");
            state["HP"] = player.CurrentHP + "/" + player.MaximumHP;
            state["MP"] = player.playerMP.CurrentMP + "/" + player.playerMP.MaximumMP;
            state["SP"] = player.playerSP.CurrentSP + "/" + player.playerSP.MaximumSP;
        }
        foreach (AI ai in UnityEngine.Object.FindObjectsOfType<AI>())
        {
            // Enemies are keyed by object name, so two enemies with the same name share one key,
            // and the last one found wins.
            state["enemy " + ai.name] = "HP " + ai.CurrentHP + "/" + ai.MaximumHP + " at " + ((Vector2)ai.transform.position);
        }
        string saves = Path.Combine(Application.persistentDataPath, "SaveData");
        if (Directory.Exists(saves))
        {
            foreach (string file in Directory.GetFiles(saves))
            {
                // The write-time ticks are prefixed so that rewriting a file with identical
                // content still counts as a change. Print strips them again before writing the
                // value.
                state["saved " + Path.GetFileName(file)] = File.GetLastWriteTimeUtc(file).Ticks + " " + File.ReadAllText(file);
            }
        }
        return state;
    }

    static void Print(TextWriter output, string command, Dictionary<string, string> before, Dictionary<string, string> after)
    {
        output.WriteLine("> " + command);
        foreach (KeyValuePair<string, string> pair in after)
        {
            if (!before.TryGetValue(pair.Key, out string old) || old != pair.Value)
            {
                // Only the text after the first space is kept, so "638… {…}" prints "{…}",
                // including any spaces inside the file's content.
                string value = pair.Key.StartsWith("saved ") ? pair.Value.Substring(pair.Value.IndexOf(' ') + 1) : pair.Value;
                // A value longer than 120 characters prints its key alone, with no colon.
                output.WriteLine("  " + pair.Key + (value.Length > 120 ? "" : ": " + value));
            }
        }
        // Keys present before but missing now are listed after the changed ones.
        foreach (string key in before.Keys)
        {
            if (!after.ContainsKey(key))
            {
                output.WriteLine("  " + key + ": gone");
            }
        }
    }
}
