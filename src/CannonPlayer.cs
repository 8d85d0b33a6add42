using UnityEngine;

/// <summary>
/// The daily challenge's cannon, on "Cannon": while it is ready, a tap fires the driver along the
/// barrel's angle and starts the five-second timer. Each diamond he catches pays DiamondReward gems;
/// landing, the net or the end of the timer finishes the game once, shows what was won, saves and
/// returns to the episode map.
/// </summary>
public class CannonPlayer : MonoBehaviour
{
    // Read from Resources/Daily.txt.
    public int DiamondReward { get; private set; }
    public float Power = 30f;
    // The driver's parts, fired together; the first is his head, which the camera follows.
    public Rigidbody2D[] Driver;
    public SpriteRenderer Face;
    public Sprite HurtFace;
    public GameObject ResultWindow;
    public TextMesh ResultText;

    private bool fired;
    private bool finished;
    private int diamonds;

    void Start()
    {
        foreach (string line in (Resources.Load("Daily") as TextAsset).text.Split('\n'))
        {
            if (line.StartsWith("DiamondReward="))
            {
                DiamondReward = int.Parse(line.Substring("DiamondReward=".Length));
            }
        }

        // Opens the curtain the menu closed on the way here.
        CurtainPanel.instance.Toggle();
    }

    public bool isCannonReadyToShot()
    {
        return !fired;
    }

    void Update()
    {
        if (!fired && Input.GetMouseButtonDown(0))
        {
            Fire();
        }
        else if (fired && !finished && CannonRotator.Timer < 0f)
        {
            GameFinish();
        }
    }

    private void Fire()
    {
        fired = true;
        float angle = CannonRotator.Angle * Mathf.Deg2Rad;
        Vector2 shot = new Vector2(Mathf.Cos(angle), Mathf.Sin(angle)) * Power;

        foreach (Rigidbody2D part in Driver)
        {
            part.isKinematic = false;
            part.velocity = shot;
        }

        DailySoundManager.instance.PlayCannonBoom();
        CannonRotator.ResetTimer();
        CannonRotator.StartTimer();
        GameObject.Find("Main Camera").GetComponent<SmoothCameraDailyBonus>().setNewTarget(Driver[0].transform);
    }

    public void pickDiamond(GameObject diamond)
    {
        // A picked diamond is hidden, and pays nothing again.
        if (!diamond.activeSelf)
        {
            return;
        }

        diamond.SetActive(false);
        diamonds++;
        PlayerProgression.PremiumCredits += DiamondReward;
        DailySoundManager.instance.PlayPickDiamond();
    }

    public void GameFinish()
    {
        if (finished)
        {
            return;
        }
        finished = true;
        CannonRotator.StopTimer();

        ResultWindow.SetActive(true);
        ResultText.text = (diamonds * DiamondReward).ToString();
        DailySoundManager.instance.PlayWindowShow();
        BellariaUtils.SavePlayerData();

        GameInfo.PreviousWindow = Enums.Window.Daily;
        GameInfo.CurrentWindow = Enums.Window.EpisodeSelector;
        GameInfo.NextScene = Enums.Scene.Menu;
        Invoke("Leave", 2f);
    }

    private void Leave()
    {
        CurtainPanel.instance.Toggle();
        Invoke("LoadPreloader", 0.75f);
    }

    private void LoadPreloader()
    {
        Application.LoadLevel(Constants.PRELOADER_SCENE);
    }

    public void InjurePlayer()
    {
        Face.sprite = HurtFace;
    }

    public void PlayHeadHitSound(float force)
    {
        DailySoundManager.instance.PlayHeadHitEffect(force);
    }

    public void PlayRopeBreakSound()
    {
        DailySoundManager.instance.PlayRope();
    }
}
