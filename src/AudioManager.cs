/*
 * Holds one AudioSource per sound effect and plays them by string key through a static instance
 * set in Awake. Each play first stops every source, so a new sound cuts off whatever was playing,
 * including the thema track. Keys are case-sensitive, and an unknown key just leaves everything
 * stopped.
 */
using UnityEngine;

public class AudioManager : MonoBehaviour {
    // instance of this class.
    public static AudioManager instance;
    
    /// <summary>
    /// These are assigned in the Inspector, and stopSound and playSE use all seventeen, so each
    /// must be set or those calls throw.
    /// </summary>
    public AudioSource soundCommonClick;
    public AudioSource soundCorrect;
    public AudioSource soundDoorNotOpen;
    public AudioSource soundDoorOpen;
    public AudioSource soundEat;
    public AudioSource soundGacha;
    public AudioSource soundHashigo;
    public AudioSource soundIncorrect;
    public AudioSource soundItemGet;
    public AudioSource soundKachi;
    public AudioSource soundKey;
    public AudioSource soundKeyDrop;
    public AudioSource soundPaper;
    public AudioSource soundSerif;
    public AudioSource soundThema;
    public AudioSource soundTvon;
    public AudioSource soundYukaOpen;

    void Awake() {
        instance = this;
    }

    public void stopSound() {
        soundCommonClick.Stop();
        soundCorrect.Stop();
        soundDoorNotOpen.Stop();
        soundDoorOpen.Stop();
        soundEat.Stop();
        soundGacha.Stop();
        soundHashigo.Stop();
        soundIncorrect.Stop();
        soundItemGet.Stop();
        soundKachi.Stop();
        soundKey.Stop();
        soundKeyDrop.Stop();
        soundPaper.Stop();
        soundSerif.Stop();
        soundThema.Stop();
        soundTvon.Stop();
        soundYukaOpen.Stop();
    }
    
    public void playSE(string strSoundName = "") {
        // Stopping happens even for an unmatched name, so playSE("") or a misspelt key silences
        // every sound.
        stopSound();
        switch (strSoundName) {
        // For example, playSE("key") stops everything and then plays soundKey; matching is exact,
        // so "Key" falls through to default.
        case "commonClick":
            soundCommonClick.Play();
            break;
        case "correct":
            soundCorrect.Play();
            break;
        case "doorNotOpen":
            soundDoorNotOpen.Play();
            break;
        case "doorOpen":
            soundDoorOpen.Play();
            break;
        case "eat":
            soundEat.Play();
            break;
        case "gacha":
            soundGacha.Play();
            break;
        case "hashigo":
            soundHashigo.Play();
            break;
        case "incorrect":
            soundIncorrect.Play();
            break;
        case "itemGet":
            soundItemGet.Play();
            break;
        case "kachi":
            soundKachi.Play();
            break;
        case "key":
            soundKey.Play();
            break;
        case "keyDrop":
            soundKeyDrop.Play();
            break;
        case "paper":
            soundPaper.Play();
            break;
        case "serif":
            soundSerif.Play();
            break;
        case "thema":
            soundThema.Play();
            break;
        case "tvon":
            soundTvon.Play();
            break;
        case "yukaOpen":
            soundYukaOpen.Play();
            break;
        default:
            break;
        }
    }
}
