/*
 * Global audio front end: the scene's Music component stores itself in a static field for
 * Instance(). It plays background music on its own looping MusicSource and passes sound effects by
 * name to the SoundRes pool in ss. GameData.yinyue and GameData.yinxiao being 0 switch off music
 * and effects respectively.
 */
using UnityEngine;
using DG.Tweening;

public class Music : MonoBehaviour
{

    /// <summary>
    /// Set in Awake; if several Music objects exist, the one whose Awake runs last wins.
    /// </summary>
    private static Music instance;
    /// <summary>
    /// Records the last requested track name even when music is switched off.
    /// </summary>
    public static string musicID;

    public AudioClip bg_menu, sd_fh, Audio_Jump, Audio_DownGround, Audio_GetCoin, Audio_Gap, Audio_Traps, Audio_Boom, Audio_Electric, Audio_Spring, Audio_Flower, Audio_Car;
	public AudioClip sd_xs,sd_qiehuan, sd_anjian, sd_shouji, sd_game, sd_zaixian, sd_daoju;
	public AudioClip rs_bc,rs_bd,re_lc,rs_ld,rs_jc,rs_jd,rs_mc,rs_md,rs_cc,rs_cd,rs_sc,rs_sd,rs_hc,rs_hd,rs_gc,rs_gd,rs_oc,rs_od;
	public AudioSource MusicSource;
	public SoundRes ss;
    [Range(0f, 1f)]
    public float musicVolume;

    public void Awake()
    {
        instance = this;
    }

	// Use this for initialization
	void Start () {

        // Overwrites any inspector value, so music and effects start at full volume.
        musicVolume = 1f;
        // If MusicSource is unassigned, the property access throws and only an error is logged.
        try
        {
            MusicSource.clip = bg_menu;
            MusicSource.volume = musicVolume;
            MusicSource.loop = true;
        }
        catch (System.Exception)
        {
            Debug.LogError("音乐初始化错误!");
        }
    }

    public static Music Instance()
    {
        return instance;
    }

    public void playMusic(string name)
	{
        Music.musicID = name;
        // musicID is set before this check so the requested track is remembered while music is
        // off.
        if(GameData.yinyue == 0)
        {
            return;
        }
		MusicSource.Stop ();
		// An unmatched name leaves the previous clip, which is then restarted from the beginning.
		switch(name)
		{
			case "bg_menu":
				MusicSource.clip = bg_menu;
				break;
            case "sd_fh":
                MusicSource.clip = sd_fh;
                break;
            default:
                break;
		}
        // Volume is reapplied on every play, so changes to musicVolume take effect on the next
        // track.
        MusicSource.volume = musicVolume;
        MusicSource.loop = true;
		MusicSource.Play ();
	}
   /// <summary>
   /// Pause keeps the playback position, but playMusic calls Stop first, so a later playMusic
   /// restarts the track rather than resuming it.
   /// </summary>
   public void PauseMusic()
    {
        if (GameData.yinyue == 0)
        {
            return;
        }
        MusicSource.Pause();
    }
    public void playSound(string name)
	{
        if(GameData.yinxiao == 0)
        {
            return;
        }
        // Effects share musicVolume with the music. Unknown names, including the music clip names
        // bg_menu and sd_fh, play nothing, and SoundRes drops the request when all its sources are
        // busy.
        switch(name)
		{
			case "Audio_Jump":
				ss.playSound(Audio_Jump,musicVolume);
				break;
			case "Audio_DownGround":
				ss.playSound(Audio_DownGround,musicVolume);
				break;
			case "Audio_GetCoin":
				ss.playSound(Audio_GetCoin,musicVolume);
				break;
			case "Audio_Gap":
				ss.playSound(Audio_Gap,musicVolume);
				break;
			case "Audio_Traps":
				ss.playSound(Audio_Traps,musicVolume);
				break;
			case "Audio_Boom":
				ss.playSound(Audio_Boom,musicVolume);
				break;
            case "Audio_Electric":
				ss.playSound(Audio_Electric,musicVolume);
				break;
            case "Audio_Spring":
				ss.playSound(Audio_Spring,musicVolume);
				break;
            case "Audio_Flower":
				ss.playSound(Audio_Flower,musicVolume);
				break;
            case "Audio_Car":
				ss.playSound(Audio_Car,musicVolume);
				break;
				
			case "sd_qiehuan":
				ss.playSound(sd_qiehuan,musicVolume);
				break;
			case "sd_anjian":
				ss.playSound(sd_anjian,musicVolume);
				break;
			case "sd_shouji":
				ss.playSound(sd_shouji,musicVolume);
				break;
			case "sd_game":
				ss.playSound(sd_game,musicVolume);
				break;
			case "sd_zaixian":
				ss.playSound(sd_zaixian,musicVolume);
				break;
			case "sd_daoju":
				ss.playSound(sd_daoju,musicVolume);
				break;
				
			case "rs_bc":
				ss.playSound(rs_bc,musicVolume);
				break;
			case "rs_bd":
				ss.playSound(rs_bd,musicVolume);
				break;
			case "re_lc":
				ss.playSound(re_lc,musicVolume);
				break;
			case "rs_ld":
				ss.playSound(rs_ld,musicVolume);
				break;
			case "rs_jc":
				ss.playSound(rs_jc,musicVolume);
				break;
			case "rs_jd":
				ss.playSound(rs_jd,musicVolume);
				break;
			case "rs_mc":
				ss.playSound(rs_mc,musicVolume);
				break;
			case "rs_md":
				ss.playSound(rs_md,musicVolume);
				break;
			case "rs_cc":
				ss.playSound(rs_cc,musicVolume);
				break;
			case "rs_cd":
				ss.playSound(rs_cd,musicVolume);
				break;
			case "rs_sc":
				ss.playSound(rs_sc,musicVolume);
				break;
			case "rs_sd":
				ss.playSound(rs_sd,musicVolume);
				break;
			case "rs_hc":
				ss.playSound(rs_hc,musicVolume);
				break;
			case "rs_hd":
				ss.playSound(rs_hd,musicVolume);
				break;
			case "rs_gc":
				ss.playSound(rs_gc,musicVolume);
				break;
			case "rs_gd":
				ss.playSound(rs_gd,musicVolume);
				break;
			case "rs_oc":
				ss.playSound(rs_oc,musicVolume);
				break;
			case "rs_od":
				ss.playSound(rs_od,musicVolume);
				break;
                
            case "sd_xs":
                ss.playSound(sd_xs, musicVolume);
                break;
        }
    }
	
}
