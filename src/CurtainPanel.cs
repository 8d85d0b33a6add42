/*
 * Drives a curtain Animator that persists across scene loads and is reached through a lazily found
 * static instance. The current state is kept as a string. Toggle moves Idle to Open, Open to
 * Close, and Close to Open, firing Animator triggers and showing the mask only while the curtain
 * is closed. Opening from Idle also hides the play and Facebook buttons three seconds later.
 */
using UnityEngine;
using System.Collections.Generic;

public class CurtainPanel : MonoBehaviour
{
    static CurtainPanel _instance;

    public Animator CurtainAnimation;
    public GameObject PlayButton;
    public GameObject FacebookButton;
    public GameObject Mask;

    const string OPEN = "Open";
    const string CLOSE = "Close";
    const string IDLE = "Idle";

    string currentState = IDLE;

    /// <summary>
    /// Looks up the first CurtainPanel in the scene on first use and caches it, which returns null
    /// if none exists.
    /// </summary>
    public static CurtainPanel instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = GameObject.FindObjectOfType<CurtainPanel>();
            }

            return _instance;
        }
    }

    void Awake()
    {
        // Keeps the curtain alive through scene changes so later scenes can reach the same
        // instance.
        DontDestroyOnLoad(gameObject);
    }

    public void Idle()
    {
        CurtainAnimation.Play(IDLE);
    }

    public void Close()
    {
        CurtainAnimation.SetTrigger("close");
        currentState = CLOSE;
        // Mask is on while the curtain is closed.
        Mask.SetActive(true);
    }

    public void Open()
    {
        // Resets time scale so anything paused before opening runs again.
        Time.timeScale = 1.0f;
        CurtainAnimation.SetTrigger("open");
        currentState = OPEN;
        Mask.SetActive(false);
    }

    public void Toggle()
    {
        switch (currentState)
        {
            case IDLE:
                if (Mask != null)
                    Mask.SetActive(false);
                // Invoke goes by method name, so renaming DestroyButtons stops this delayed call.
                Invoke("DestroyButtons", 3.0f);
                Open();
                break;
            case OPEN:
                Close();
                break;
            case CLOSE:
                Open();
                break;
            default:
                break;
        }
    }

    public void ShowButtons()
    {
        PlayButton.SetActive(true);
        FacebookButton.SetActive(true);
    }

    public void DestroyButtons()
    {
        if (PlayButton != null)
        {
            PlayButton.SetActive(false);
        }
        if (FacebookButton != null)
        {
            FacebookButton.SetActive(false);
        }
    }

    public void EnableFacebookButton()
    {
        FacebookButton.SetActive(true);
    }
}
