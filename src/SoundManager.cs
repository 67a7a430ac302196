/*
 * Keeps shared audio state: a music toggle and a sound-effect toggle, each stored in PlayerPrefs
 * as 0 for on and 1 for off. Start restores both toggles and their ON/OFF labels. BGMMute and
 * SoundMute flip the toggles and save them. The effect methods play only while effects are not
 * muted. Bgm and BgmDark switch between the normal and dark music tracks only while music is on.
 */
using UnityEngine;
using UnityEngine.UI;

public class SoundManager : MonoBehaviour
{
    /// <summary>
    /// Set by the first instance to run Awake; later instances do not replace it.
    /// </summary>
    public static SoundManager instance;
    public AudioSource AttSound;
    public AudioSource stepSound;
    public AudioSource bgmSound;
    public AudioSource bgmSoundDark;
    public AudioSource uISound;
    public AudioSource buttonSound;
    public Text SoundOnOff;
    public Text bgmSoundOnOff;
    /// <summary>
    /// Selects the track that BGMMute mutes: 0 is bgmSound and 1 is bgmSoundDark. It is set by Bgm
    /// and BgmDark.
    /// </summary>
    public int BGMsoundNum;
    public bool soundMute;
    public int soundOnOffNum;
    /// <summary>
    /// 0 means music on and 1 means off; stored under the PlayerPrefs key of the same name.
    /// </summary>
    public int bgmSoundOnOffNum;

    private int playerHiting;
    private int playerStepng;

    private void Awake()
    {
        if (instance == null){
            instance = this;
        }
    }
    void Start()
    {
        //배경음
        bgmSoundOnOffNum = PlayerPrefs.GetInt("bgmSoundOnOffNum");
        // PlayerPrefs.GetInt returns 0 for a key that was never saved, so on a first run music
        // starts on.
        if (bgmSoundOnOffNum == 1){
            bgmSoundOnOff.text = "OFF";
            bgmSound.mute = true;
        }else{
            bgmSoundOnOff.text = "ON";
            bgmSound.mute = false;

        }

        //효과음
        soundOnOffNum = PlayerPrefs.GetInt("soundOnOffNum");
        if (soundOnOffNum == 1){
            SoundOnOff.text = "OFF";
            soundMute = true;
        }
        else{
            SoundOnOff.text = "ON";
            soundMute = false;
        }
    }


    




    /// <summary>
    /// Flips the music toggle, saves it and updates the label, muting or unmuting only the track
    /// that BGMsoundNum selects.
    /// </summary>
    public void BGMMute(){
        if (bgmSoundOnOffNum == 0)
        {
            bgmSoundOnOffNum = 1;
            PlayerPrefs.SetInt("bgmSoundOnOffNum", bgmSoundOnOffNum);
            bgmSoundOnOff.text = "OFF";
            if(BGMsoundNum == 0){
                bgmSound.mute = true;
            }else{
                bgmSoundDark.mute = true;
            }
        }else{
            bgmSoundOnOffNum = 0;
            PlayerPrefs.SetInt("bgmSoundOnOffNum", bgmSoundOnOffNum);
            bgmSoundOnOff.text = "ON";
            if(BGMsoundNum == 0){
                bgmSound.mute = false;
            }else{
                bgmSoundDark.mute = false;
            }
            // Runs only on the unmute path; StageManager.instance must exist by then.
            StageManager.instance.BGMChange();
        }
    }

    /// <summary>
    /// Flips the effect toggle and saves it. soundMute is the flag the play methods check.
    /// </summary>
    public void SoundMute()
    {
        if (soundOnOffNum == 0)
        {
            soundOnOffNum = 1;
            PlayerPrefs.SetInt("soundOnOffNum", soundOnOffNum);
            soundMute = true;
            SoundOnOff.text = "OFF";
        }
        else
        {
            soundOnOffNum = 0;
            PlayerPrefs.SetInt("soundOnOffNum", soundOnOffNum);
            soundMute = false;
            SoundOnOff.text = "ON";
           
        }
    
    }

    public void PlayerHit(){
        if(!soundMute){
            if(playerHiting == 0){
                playerHiting = 1;
                AttSound.Play();
            }
        }
        playerHiting = 0;
    }

    public void PlayerStep(){
        if(!soundMute){
            if(playerStepng == 0){
                playerStepng = 1;
                stepSound.Play();
            }
        }
        playerStepng = 0;
    }

    /// <summary>
    /// Plays nothing while effects are muted.
    /// </summary>
    public void UISound(){
        if(!soundMute){
            uISound.Play();
        }
    }


    public void UIButtonSound(){
        if(!soundMute){
            buttonSound.Play();
        }
    }

    //노멀 배경음
    public void Bgm(){
        // Does nothing while music is switched off, so BGMsoundNum keeps the previous track.
        if(bgmSoundOnOffNum == 0){
            bgmSoundDark.Stop();
            bgmSoundDark.mute = true;
            bgmSound.Play();
            bgmSound.mute = false;
            BGMsoundNum = 0;
        }
    }

    // 다크 배경음
    public void BgmDark(){
        // Like Bgm, it leaves the tracks and BGMsoundNum unchanged while music is off.
        if(bgmSoundOnOffNum == 0){
            bgmSound.Stop();
            bgmSound.mute = true;
            bgmSoundDark.Play();
            bgmSoundDark.mute = false;
            BGMsoundNum = 1;
        }
    }

}
