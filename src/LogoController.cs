/*
 * Plays the logo animation and sound while the Top scene loads in the background with activation
 * held back. When the animation finishes, a one-second wait lets the loaded scene activate.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class LogoController : CommonController {
    public GameObject Logo;
    private AsyncOperation ao;
    private SoundManager s_soundManager;

    void Start () {
        Logo.GetComponent<SsSprite>().Play();
        Logo.GetComponent<SsSprite>().AnimationFinished = new SsSprite.AnimationCallback(PlaySetNextAnimationInSSCallBack);
        ao = Application.LoadLevelAsync("Top");
        // Holding activation keeps the logo on screen even if the load finishes before the
        // animation does.
        ao.allowSceneActivation = false;

        s_soundManager = SoundManager.GetInstance();
        s_soundManager.playSE(define.SE_LOGO, 0.5f);
    }

    void PlaySetNextAnimationInSSCallBack(SsSprite sprite) {
        StartCoroutine(LoadTopScene());
    }

    IEnumerator LoadTopScene(){
        yield return new WaitForSeconds(1);
        ao.allowSceneActivation = true;
    }
}
