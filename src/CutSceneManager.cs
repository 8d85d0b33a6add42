/*
 * Plays a comic-strip cutscene by filling strip objects with the current episode's sprites, hiding
 * them and revealing them on timers. Awake fills GameInfo from the inspector when
 * PlayerProgression is not initialized, and Start then calls PlayScene. PlayScene picks sprites by
 * episode code and by GameInfo.CutScene, opens the curtain once, and schedules ShowXStrip calls
 * through Invoke by name. The prologue uses six strips, sliding the first three away before the
 * last three appear. Every other episode reveals three strips.
 */
using UnityEngine;
using System.Collections;

public class CutSceneManager : MonoBehaviour {

    //Drags
	public Enums.Episode Episode;
	/// <summary>
	/// Episode and CutScene are read only in Awake, when PlayerProgression is not initialized.
	/// </summary>
	public Enums.CutScene CutScene;

    /// <summary>
    /// Indexed 0 to 5, so it needs six sprites, one per strip.
    /// </summary>
    public Sprite[] PrologueStrips;

    /// <summary>
    /// Each episode has a start set and a win set, indexed 0 to 2, so each needs three sprites.
    /// PreScene selects the start set, and any other CutScene value selects the win set.
    /// </summary>
    public Sprite[] HillbillyStartStrips;
    public Sprite[] HillbillyWinStrips;
    public Sprite[] GhettoStartStrips;
    public Sprite[] GhettoWinStrips;
    public Sprite[] ScifiStartStrips;
    public Sprite[] ScifiWinStrips;
    public Sprite[] CommunismStartStrips;
    public Sprite[] CommunismWinStrips;
    public Sprite[] EscobarStartStrips;
    public Sprite[] EscobarWinStrips;
    public Sprite[] FreakCircusStartStrips;
    public Sprite[] FreakCircusWinStrips;

    /// <summary>
    /// The sprite is set on the first SpriteRenderer found in each strip's children.
    /// </summary>
    public GameObject FirstStrip;
    public GameObject SecondStrip;
    public GameObject ThirdStrip;
    public GameObject FourthStrip;
    public GameObject FifthStrip;
    public GameObject SixthStrip;

    /// <summary>
    /// Slid off to x = -15 in the prologue to make room for strips four to six.
    /// </summary>
    public GameObject CutsceneContainer;

    /// <summary>
    /// Ensures the curtain is toggled only on the first PlayScene call in this component's life.
    /// </summary>
    private bool curtainOpen = false;
    /// <summary>
    /// SmoothDamp velocity carried across frames of the slide coroutine.
    /// </summary>
    private Vector2 slideVelocity = new Vector2();

    //CutScene Timings
    public static bool WinStrip = false;
    /// <summary>
    /// Seconds after PlayScene: strips one to three at 1, 2 and 3, the slide at 5.5, and strips
    /// four to six at 6.5, 7.5 and 9.
    /// </summary>
    private float[] prologueInterval = { 1.0f, 2.0f, 3.0f, 5.5f, 6.5f, 7.5f, 9.0f };
    /// <summary>
    /// Non-prologue reveals happen at 1, 3.5 and 5.5 seconds.
    /// </summary>
    private float[] bossInterval = { 1.0f, 3.5f, 5.5f };

    void Awake()
    {
        // Without initialized progression, GameInfo would have no episode data, and PlayScene
        // reads its Code.
        if (!PlayerProgression.Initialized)
        {
            GameInfo.CurrentEpisodeData = BellariaUtils.CreateEpisode(Episode);
            GameInfo.CutScene = CutScene;
        }
    }

    void Start()
    {
        // Runs after Awake, so GameInfo is filled by then.
        PlayScene();
    }

    public void PlayScene()
    {
        // Clears pending reveals from an earlier call, so replaying does not mix old and new
        // timers.
        CancelInvoke();

        // A code not listed here leaves the sprites as they are, but the timers below still run.
        switch (GameInfo.CurrentEpisodeData.Code)
        {
            case Enums.Episode.Prologue:
                // The guard checks only that the array is non-empty. The six indexes below still
                // require six entries.
                if (PrologueStrips != null && PrologueStrips.Length > 0)
                {
                    FirstStrip.transform.GetComponentInChildren<SpriteRenderer>().sprite = PrologueStrips[0];
                    SecondStrip.transform.GetComponentInChildren<SpriteRenderer>().sprite = PrologueStrips[1];
                    ThirdStrip.transform.GetComponentInChildren<SpriteRenderer>().sprite = PrologueStrips[2];
                    FourthStrip.transform.GetComponentInChildren<SpriteRenderer>().sprite = PrologueStrips[3];
                    FifthStrip.transform.GetComponentInChildren<SpriteRenderer>().sprite = PrologueStrips[4];
                    SixthStrip.transform.GetComponentInChildren<SpriteRenderer>().sprite = PrologueStrips[5];
                }
                break;
            case Enums.Episode.Hillbilly:
                // Only the start array is checked. The win array is indexed when CutScene is not
                // PreScene.
                if (HillbillyStartStrips != null && HillbillyStartStrips.Length > 0)
                {
                    if (GameInfo.CutScene == Enums.CutScene.PreScene)
                    {
                        FirstStrip.transform.GetComponentInChildren<SpriteRenderer>().sprite = HillbillyStartStrips[0];
                        SecondStrip.transform.GetComponentInChildren<SpriteRenderer>().sprite = HillbillyStartStrips[1];
                        ThirdStrip.transform.GetComponentInChildren<SpriteRenderer>().sprite = HillbillyStartStrips[2];
                    }
                    else
                    { 
                        FirstStrip.transform.GetComponentInChildren<SpriteRenderer>().sprite = HillbillyWinStrips[0];
                        SecondStrip.transform.GetComponentInChildren<SpriteRenderer>().sprite = HillbillyWinStrips[1];
                        ThirdStrip.transform.GetComponentInChildren<SpriteRenderer>().sprite = HillbillyWinStrips[2];
                    }
                }
                break;
            case Enums.Episode.Ghetto:
                if (GhettoStartStrips != null && GhettoStartStrips.Length > 0)
                {
                    if (GameInfo.CutScene == Enums.CutScene.PreScene)
                    {
                        FirstStrip.GetComponentInChildren<SpriteRenderer>().sprite = GhettoStartStrips[0];
                        SecondStrip.GetComponentInChildren<SpriteRenderer>().sprite = GhettoStartStrips[1];
                        ThirdStrip.GetComponentInChildren<SpriteRenderer>().sprite = GhettoStartStrips[2];
                    }
                    else
                    {
                        FirstStrip.GetComponentInChildren<SpriteRenderer>().sprite = GhettoWinStrips[0];
                        SecondStrip.GetComponentInChildren<SpriteRenderer>().sprite = GhettoWinStrips[1];
                        ThirdStrip.GetComponentInChildren<SpriteRenderer>().sprite = GhettoWinStrips[2];
                    }
                }
                break;
            case Enums.Episode.Scifi:
                if (ScifiStartStrips != null && ScifiStartStrips.Length > 0)
                {
                    if (GameInfo.CutScene == Enums.CutScene.PreScene)
                    {
                        FirstStrip.GetComponentInChildren<SpriteRenderer>().sprite = ScifiStartStrips[0];
                        SecondStrip.GetComponentInChildren<SpriteRenderer>().sprite = ScifiStartStrips[1];
                        ThirdStrip.GetComponentInChildren<SpriteRenderer>().sprite = ScifiStartStrips[2];
                    }
                    else
                    {
                        FirstStrip.GetComponentInChildren<SpriteRenderer>().sprite = ScifiWinStrips[0];
                        SecondStrip.GetComponentInChildren<SpriteRenderer>().sprite = ScifiWinStrips[1];
                        ThirdStrip.GetComponentInChildren<SpriteRenderer>().sprite = ScifiWinStrips[2];
                    }
                }
                break;
            case Enums.Episode.Communism:
                if (CommunismStartStrips != null && CommunismStartStrips.Length > 0)
                {
                    if (GameInfo.CutScene == Enums.CutScene.PreScene)
                    {
                        FirstStrip.GetComponentInChildren<SpriteRenderer>().sprite = CommunismStartStrips[0];
                        SecondStrip.GetComponentInChildren<SpriteRenderer>().sprite = CommunismStartStrips[1];
                        ThirdStrip.GetComponentInChildren<SpriteRenderer>().sprite = CommunismStartStrips[2];
                    }
                    else
                    {
                        FirstStrip.GetComponentInChildren<SpriteRenderer>().sprite = CommunismWinStrips[0];
                        SecondStrip.GetComponentInChildren<SpriteRenderer>().sprite = CommunismWinStrips[1];
                        ThirdStrip.GetComponentInChildren<SpriteRenderer>().sprite = CommunismWinStrips[2];
                    }
                }
                break;
            case Enums.Episode.Escobar:
                if (EscobarStartStrips != null && EscobarStartStrips.Length > 0)
                {
                    if (GameInfo.CutScene == Enums.CutScene.PreScene)
                    {
                        FirstStrip.GetComponentInChildren<SpriteRenderer>().sprite = EscobarStartStrips[0];
                        SecondStrip.GetComponentInChildren<SpriteRenderer>().sprite = EscobarStartStrips[1];
                        ThirdStrip.GetComponentInChildren<SpriteRenderer>().sprite = EscobarStartStrips[2];
                    }
                    else
                    {
                        FirstStrip.GetComponentInChildren<SpriteRenderer>().sprite = EscobarWinStrips[0];
                        SecondStrip.GetComponentInChildren<SpriteRenderer>().sprite = EscobarWinStrips[1];
                        ThirdStrip.GetComponentInChildren<SpriteRenderer>().sprite = EscobarWinStrips[2];
                    }
                }
                break;
            case Enums.Episode.FreakCircus:
                if (FreakCircusStartStrips != null && FreakCircusStartStrips.Length > 0)
                {
                    if (GameInfo.CutScene == Enums.CutScene.PreScene)
                    {
                        FirstStrip.GetComponentInChildren<SpriteRenderer>().sprite = FreakCircusStartStrips[0];
                        SecondStrip.GetComponentInChildren<SpriteRenderer>().sprite = FreakCircusStartStrips[1];
                        ThirdStrip.GetComponentInChildren<SpriteRenderer>().sprite = FreakCircusStartStrips[2];
                    }
                    else
                    {
                        FirstStrip.GetComponentInChildren<SpriteRenderer>().sprite = FreakCircusWinStrips[0];
                        SecondStrip.GetComponentInChildren<SpriteRenderer>().sprite = FreakCircusWinStrips[1];
                        ThirdStrip.GetComponentInChildren<SpriteRenderer>().sprite = FreakCircusWinStrips[2];
                    }
                }
                break;
        }

        // All strips are hidden before scheduling, so each reveal shows a strip that was hidden.
        // Outside the prologue, strips four to six are never shown.
        FirstStrip.SetActive(false);
        SecondStrip.SetActive(false);
        ThirdStrip.SetActive(false);

        FourthStrip.SetActive(false);
        FifthStrip.SetActive(false);
        SixthStrip.SetActive(false);

        // The curtain is opened only when progression is initialized, and curtainOpen blocks a
        // second toggle that would close it.
        if (PlayerProgression.Initialized && !curtainOpen)
        {
            CurtainPanel.instance.Toggle();
            curtainOpen = true;
        }

        // Any episode other than the prologue uses the three-step timing.
        if (GameInfo.CurrentEpisodeData.Code != Enums.Episode.Prologue)
        {
            Invoke("ShowFirstStrip", bossInterval[0]);
            Invoke("ShowSecondStrip", bossInterval[1]);
            Invoke("ShowThirdStrip", bossInterval[2]);
        }
        else
        {
            Invoke("ShowFirstStrip", prologueInterval[0]);
            Invoke("ShowSecondStrip", prologueInterval[1]);
            Invoke("ShowThirdStrip", prologueInterval[2]);

            // The slide begins between strips three and four, clearing the screen for the second
            // half.
            Invoke("SlideAway", prologueInterval[3]);

            Invoke("ShowFourthStrip", prologueInterval[4]);
            Invoke("ShowFifthStrip", prologueInterval[5]);
            Invoke("ShowSixthStrip", prologueInterval[6]);
        }
    }
    
    /// <summary>
    /// Called by name through Invoke, so renaming a Show method silently stops its reveal.
    /// </summary>
    void ShowFirstStrip()
    {
        // Music starts with the first strip rather than when the scene loads.
        CutSceneSoundManager.instance.StartMusic();
        FirstStrip.SetActive(true);
    }
    void ShowSecondStrip()
    {
        SecondStrip.SetActive(true);
    }
    void ShowThirdStrip()
    {
        ThirdStrip.SetActive(true);
    }
    void ShowFourthStrip()
    {
        FourthStrip.SetActive(true);
    }
    void ShowFifthStrip()
    {
        FifthStrip.SetActive(true);
    }
    void ShowSixthStrip()
    {
        SixthStrip.SetActive(true);
    }

    /// <summary>
    /// Wrapper that lets Invoke, which takes a method name, start the coroutine.
    /// </summary>
    void SlideAway()
    {
        StartCoroutine(StartSlide());
    }

    /// <summary>
    /// Eases the container toward x = -15 each frame until its x is at or below -15. Assigning a
    /// Vector2 to position also sets z to 0.
    /// </summary>
    public IEnumerator StartSlide()
    {
        while (CutsceneContainer.transform.position.x > -15)
        {
            CutsceneContainer.transform.position = Vector2.SmoothDamp(CutsceneContainer.transform.position, new Vector2(-15.0f, 0.0f), ref slideVelocity, 0.2f);
            // Waits one frame per step so the slide is spread over frames.
            yield return new WaitForEndOfFrame();
        }
        yield break;
    }

    void OnDisable()
    {
        
    }
}
