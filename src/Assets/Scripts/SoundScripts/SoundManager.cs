/*
 * Routes game audio through three AudioSources: one for background music, one for system and
 * character effects, and one for boss lines, plus temporary objects for positional one-shots. Both
 * volumes are loaded from saved options in Awake as integer steps, and every use scales them by
 * 0.1, so a step of 10 gives full volume. PlayBGM maps a track name to a clip and a loop flag.
 * Intro tracks also start a timed coroutine that later calls PlayBGM with the matching loop track,
 * and nextBGM lets that coroutine tell whether another track was requested in the meantime.
 */
using UnityEngine;
using System.Collections;

public class SoundManager : MonoBehaviour
{
    /// <summary>
    /// These flags only gate new playback. PlayBGM still assigns the clip when BgmOn is false, and
    /// the effect methods return early when SfxOn is false.
    /// </summary>
    public bool BgmOn = true;
    public bool SfxOn = true;
    /// <summary>
    /// Holds the integer step passed to the setters rather than an AudioSource volume. For example,
    /// 5 becomes 0.5 wherever it is applied.
    /// </summary>
    public float BgmVolume;
    public float SfxVolume;

    public AudioSource AudioSourceBGM;
    public AudioSource AudioSourceSE;
    public AudioSource AudioSourceBoss;

    [Header("SE")]
    public AudioClip[] systemSE;
    public AudioClip[] bossAnswer;
    public AudioClip[] charAnswer;
    public AudioClip[] iggySE;

    [Header("BGM")]
    public AudioClip[] jojoBgm;
    public AudioClip[] rockmanBoss;
    public AudioClip[] stage;

    [Header("system")]
    public AudioClip title;
    public AudioClip stageSelect;
    public AudioClip[] victory;
    public AudioClip lose;

    /// <summary>
    /// Names the loop track that a pending PlayPart2 is waiting to start. PlayBGM clears it on
    /// every call, so any later request cancels the pending switch.
    /// </summary>
    private string nextBGM;
    /// <summary>
    /// Set by the matched case in PlayBGM. Unmatched names leave the previous value in place.
    /// </summary>
    private bool loop;

    void Awake()
    {
        // Applying the saved options through the setters updates both the stored steps and the
        // sources' current volumes.
        Options options = ReadAllText.Options();
        SetBgmVolume(options.BgmVolume);
        SetSfxVolume(options.SfxVolume);
    }

    /// <summary>
    /// Stores the step and scales it at once. For example, 7 gives AudioSourceBGM a volume of 0.7.
    /// PlayBGM reapplies the same scaling before each play.
    /// </summary>
    public void SetBgmVolume(int i)
    {
        BgmVolume = i;
        AudioSourceBGM.volume = BgmVolume * 0.1f;
    }

    /// <summary>
    /// One step drives both the effect source and the boss source. PlaySE also reads the stored
    /// value for each temporary source it creates.
    /// </summary>
    public void SetSfxVolume(int i)
    {
        SfxVolume = i;
        AudioSourceSE.volume = SfxVolume * 0.1f;
        AudioSourceBoss.volume = SfxVolume * 0.1f;
    }

    /// <summary>
    /// For example, PlayBGM("MM1Boss") plays rockmanBoss[0] once, sets nextBGM to "MM1BossLoop" and
    /// waits 9.5 seconds. If nothing else was requested, PlayPart2 then calls
    /// PlayBGM("MM1BossLoop"), which loops rockmanBoss[1]. If PlayBGM("title") runs at 5 seconds,
    /// nextBGM is cleared and the switch is skipped.
    /// </summary>
    public void PlayBGM(string bgm)
    {
        // Clearing first cancels any switch still waiting from an earlier intro, unless this call
        // sets the same name again.
        nextBGM = null;
        switch (bgm)
        {
            case "title":
                AudioSourceBGM.clip = title;
                loop = true;
                break;
            case "stageSelect":
                AudioSourceBGM.clip = stageSelect;
                loop = true;
                break;

            // These results play once and stop. Setting nextBGM to their own name starts no
            // coroutine here.
            case "victory0":
                AudioSourceBGM.clip = victory[0];
                loop = false;
                nextBGM = "victory0";
                break;
            case "victory1":
                AudioSourceBGM.clip = victory[1];
                loop = false;
                nextBGM = "victory1";
                break;
            case "victory2":
                AudioSourceBGM.clip = victory[2];
                loop = false;
                nextBGM = "victory2";
                break;
            case "lose":
                AudioSourceBGM.clip = lose;
                loop = false;
                nextBGM = "lose";
                break;

            case "Jail0":
                AudioSourceBGM.clip = jojoBgm[0];
                loop = true;
                break;
            case "Jail1":
                AudioSourceBGM.clip = jojoBgm[1];
                loop = true;
                break;
            case "Emperor&HangedMan0":
                AudioSourceBGM.clip = jojoBgm[2];
                loop = true;
                break;
            case "Emperor&HangedMan1":
                AudioSourceBGM.clip = jojoBgm[3];
                loop = true;
                break;
            case "PetShop0":
                AudioSourceBGM.clip = jojoBgm[4];
                nextBGM = "PetShop0";
                loop = true;
                break;
            case "PetShop1":
                AudioSourceBGM.clip = jojoBgm[5];
                nextBGM = "PetShop1";
                loop = true;
                break;
            case "Clinic0":
                AudioSourceBGM.clip = jojoBgm[6];
                loop = true;
                break;
            // Plays the intro once, then switches to the looping "Clinic2" clip after 14.2
            // seconds.
            case "Clinic1":
                AudioSourceBGM.clip = jojoBgm[7];
                loop = false;
                nextBGM = "Clinic2";
                StartCoroutine(PlayPart2("Clinic2", 14.2f));
                break;
            case "Clinic2":
                AudioSourceBGM.clip = jojoBgm[8];
                loop = true;
                break;
            case "RedHot0":
                AudioSourceBGM.clip = jojoBgm[9];
                nextBGM = "RedHot0";
                loop = true;
                break;
            case "RedHot1":
                AudioSourceBGM.clip = jojoBgm[10];
                nextBGM = "RedHot1";
                loop = true;
                break;
            case "RedHot2":
                AudioSourceBGM.clip = jojoBgm[11];
                nextBGM = "RedHot2";
                loop = true;
                break;
            case "Mariah0":
                AudioSourceBGM.clip = jojoBgm[12];
                loop = true;
                break;
            case "Mariah1":
                AudioSourceBGM.clip = jojoBgm[13];
                loop = true;
                break;
            case "VanillaIce0":
                AudioSourceBGM.clip = jojoBgm[14];
                nextBGM = "VanillaIce0";
                loop = true;
                break;
            case "VanillaIce1":
                AudioSourceBGM.clip = jojoBgm[15];
                nextBGM = "VanillaIce0";
                loop = true;
                break;
            case "Polnareff":
                AudioSourceBGM.clip = jojoBgm[16];
                loop = true;
                break;
            case "Boss":
                AudioSourceBGM.clip = jojoBgm[17];
                nextBGM = "Boss";
                loop = true;
                break;
            case "Boss1":
                AudioSourceBGM.clip = jojoBgm[18];
                nextBGM = "Boss1";
                loop = true;
                break;
            case "Boss2":
                AudioSourceBGM.clip = jojoBgm[19];
                nextBGM = "Boss2";
                loop = true;
                break;
            case "Death":
                AudioSourceBGM.clip = jojoBgm[20];
                nextBGM = "Death";
                loop = true;
                break;
            case "Death1":
                AudioSourceBGM.clip = jojoBgm[21];
                nextBGM = "Death1";
                loop = true;
                break;
            case "Dio":
                AudioSourceBGM.clip = jojoBgm[22];
                nextBGM = "Dio";
                loop = true;
                break;
            case "highDio":
                AudioSourceBGM.clip = jojoBgm[23];
                nextBGM = "highDio";
                loop = true;
                break;
            case "highDio1":
                AudioSourceBGM.clip = jojoBgm[24];
                nextBGM = "highDio1";
                loop = true;
                break;
            case "highDio2":
                AudioSourceBGM.clip = jojoBgm[25];
                nextBGM = "highDio2";
                loop = true;
                break;

            // rockmanBoss indices do not follow game order: MM3 uses 7 and 8, MM5 uses 5 and 6,
            // and MM6 uses 2 and 3. The Inspector arrays must be filled in exactly this order, and
            // any missing index throws.
            case "MM1Boss":
                AudioSourceBGM.clip = rockmanBoss[0];
                nextBGM = "MM1BossLoop";
                loop = false;
                StartCoroutine(PlayPart2("MM1BossLoop", 9.5f));
                break;
            case "MM1BossLoop":
                AudioSourceBGM.clip = rockmanBoss[1];
                loop = true;
                break;
            case "MM3Boss":
                AudioSourceBGM.clip = rockmanBoss[7];
                nextBGM = "MM3BossLoop";
                loop = false;
                StartCoroutine(PlayPart2("MM3BossLoop", 8.8f));
                break;
            case "MM4Boss":
                AudioSourceBGM.clip = rockmanBoss[9];
                nextBGM = "MM4Boss";
                loop = true;
                break;
            case "MM3BossLoop":
                AudioSourceBGM.clip = rockmanBoss[8];
                loop = true;
                break;
            case "MM5Boss":
                AudioSourceBGM.clip = rockmanBoss[5];
                nextBGM = "MM5BossLoop";
                loop = false;
                StartCoroutine(PlayPart2("MM5BossLoop", 25f));
                break;
            case "MM5BossLoop":
                AudioSourceBGM.clip = rockmanBoss[6];
                loop = true;
                break;
            case "MM6Boss":
                AudioSourceBGM.clip = rockmanBoss[2];
                nextBGM = "MM6BossLoop";
                loop = false;
                StartCoroutine(PlayPart2("MM6BossLoop", 12.7f));
                break;
            case "MM6BossLoop":
                AudioSourceBGM.clip = rockmanBoss[3];
                loop = true;
                break;
            case "MM10Boss":
                AudioSourceBGM.clip = rockmanBoss[4];
                nextBGM = "MM10Boss";
                loop = true;
                break;

            // Each intro delay is a fixed number of seconds written in the case, not read from the
            // clip's length. Replacing a clip means retiming its delay.
            case "MM4pharaohman":
                AudioSourceBGM.clip = stage[0];
                nextBGM = "MM4pharaohmanLoop";
                loop = false;
                StartCoroutine(PlayPart2("MM4pharaohmanLoop", 20.9f));
                break;
            case "MM4pharaohmanLoop":
                AudioSourceBGM.clip = stage[1];
                loop = true;
                break;
            case "MM3shadowmanLoop":
                AudioSourceBGM.clip = stage[2];
                nextBGM = "MM3shadowmanLoop";
                loop = true;
                break;
            case "stage2loop":
                AudioSourceBGM.clip = stage[3];
                loop = true;
                break;
            case "MM6knightman":
                AudioSourceBGM.clip = stage[4];
                loop = false;
                nextBGM = "MM6knightmanLoop";
                StartCoroutine(PlayPart2("MM6knightmanLoop", 6f));
                break;
            case "MM6knightmanLoop":
                AudioSourceBGM.clip = stage[5];
                loop = true;
                nextBGM = "MM6knightmanLoop";
                break;
            case "stage4":
                AudioSourceBGM.clip = stage[6];
                loop = false;
                nextBGM = "stage4loop";
                StartCoroutine(PlayPart2("stage4loop", 12.25f));
                break;
            case "stage4loop":
                AudioSourceBGM.clip = stage[7];
                loop = true;
                break;
            case "sewers":
                AudioSourceBGM.clip = stage[8];
                nextBGM = "sewers";
                loop = true;
                break;

            // "none" and unknown names leave the clip and loop flag unchanged. The block below
            // still calls Play when BgmOn is true, which restarts whatever clip was already set.
            case "none":
                break;
            default:
                break;
        }

        // The volume is reapplied here because a direct change to AudioSourceBGM.volume elsewhere
        // would otherwise persist.
        if (BgmOn)
        {
            AudioSourceBGM.volume = BgmVolume * 0.1f;
            AudioSourceBGM.loop = loop;
            AudioSourceBGM.Play();
        }
    }

    /// <summary>
    /// WaitForSeconds uses scaled time, so a timeScale of 0 holds the intro switch. The name check
    /// below makes a stale wait do nothing.
    /// </summary>
    IEnumerator PlayPart2(string name, float time)
    {
        yield return new WaitForSeconds(time);

        if (name == nextBGM)
        {
            PlayBGM(name);
        }
    }

    /// <summary>
    /// When BgmOn is false the source is left untouched. nextBGM is not cleared here, so a wait
    /// already running can still start its loop track after a stop.
    /// </summary>
    public void StopBGM()
    {
        if (BgmOn)
            AudioSourceBGM.Stop();
    }

    /// <summary>
    /// Null or empty names are ignored. Otherwise the clip is loaded from a Resources path such as
    /// "Audio/BGM/sewers" and assigned without being played. A missing asset leaves the clip null
    /// because of the "as" cast.
    /// </summary>
    public void LoadAudioClip(string audioName)
    {
        if (audioName == null || audioName == "")
        {
            return;
        }
        AudioClip music = Resources.Load("Audio/BGM/" + audioName) as AudioClip;
        AudioSourceBGM.clip = music;
    }

    /// <summary>
    /// Each call gets its own GameObject and AudioSource at the given position, so overlapping
    /// effects do not cut each other off.
    /// </summary>
    public void PlaySE(AudioClip sfx, Vector3 location, bool loop = false)
    {
        if (sfx == null)
            return;

        if (!SfxOn)
            return;

        GameObject tempGO = new GameObject("TempAudio");
        tempGO.transform.position = location;
        AudioSource aSource = tempGO.AddComponent<AudioSource>();
        aSource.clip = sfx;
        aSource.volume = SfxVolume * 0.1f;
        aSource.loop = loop;
        aSource.Play();

        // A one-shot is destroyed after sfx.length seconds, once it has finished. Looping copies
        // are not destroyed here.
        if (!loop)
        {
            Destroy(tempGO, sfx.length);
        }
    }

    /// <summary>
    /// All these clips share one source, so a new call cuts off the previous one. Type 1 or any
    /// other unmatched type replays whatever clip was last assigned.
    /// </summary>
    public void PlaySystemSE(int type, int id)
    {
        if (!SfxOn)
            return;

        switch (type)
        {
            case 0:
                AudioSourceSE.clip = systemSE[id];
                break;
            case 2:
                AudioSourceSE.clip = charAnswer[id];
                break;
            case 3:
                // The integer overload of Random.Range excludes its upper bound, so only iggySE[0]
                // to iggySE[2] are picked.
                int i = Random.Range(0, 3);
                AudioSourceSE.clip = iggySE[i];
                break;
        }

        AudioSourceSE.volume = SfxVolume * 0.1f;
        AudioSourceSE.Play();
    }

    /// <summary>
    /// Shares AudioSourceBoss with PlayBossAnswer, so either call interrupts the other.
    /// </summary>
    public void PlayBossSE(AudioClip se)
    {
        if (!SfxOn)
            return;

        AudioSourceBoss.clip = se;
        AudioSourceBoss.volume = SfxVolume * 0.1f;
        AudioSourceBoss.Play();
    }

    public void PlayBossAnswer(int id)
    {
        if (!SfxOn)
            return;

        AudioSourceBoss.clip = bossAnswer[id];
        AudioSourceBoss.volume = SfxVolume * 0.1f;
        AudioSourceBoss.Play();
    }
}
