/*
 * Slides a message panel between its Awake position and that position plus HiddenOffset, easing
 * each frame with SmoothDamp. The shared GameInfo.NotificationVisible flag picks the target:
 * ShowNotification sets it and starts a ShowTime countdown, and Update clears it when the
 * countdown ends. The texts' renderers switch off as soon as it hides, so the panel slides out
 * without its text.
 */
using UnityEngine;

/// <summary>
/// An in-race message: it slides in with its title and text and slides out again after ShowTime
/// seconds; GameInfo.NotificationVisible tells whether it shows.
/// </summary>
public class NotificationBox : MonoBehaviour
{
    public TextMesh Title;
    public TextMesh Message;
    public float ShowTime = 3f;
    public Vector3 HiddenOffset = new Vector3(0f, 3f, 0f);
    [Range(0, 1)]
    public float Slow = 0.2f;

    private Vector3 shownPosition;
    private Vector3 velocity;
    private float timeLeft;

    void Awake()
    {
        shownPosition = transform.localPosition;
        transform.localPosition = shownPosition + HiddenOffset;
        SetVisible(false);
    }

    void Update()
    {
        // Between messages timeLeft stays at or below zero; each new message restarts the
        // countdown at ShowTime, even mid-show.
        if (timeLeft > 0f)
        {
            timeLeft -= Time.deltaTime;
            if (timeLeft <= 0f)
            {
                SetVisible(false);
            }
        }

        Vector3 target = GameInfo.NotificationVisible ? shownPosition : shownPosition + HiddenOffset;
        transform.localPosition = Vector3.SmoothDamp(transform.localPosition, target, ref velocity, Slow);
    }

    public void ShowNotification(string title, string message)
    {
        Title.text = title;
        Message.text = message;
        timeLeft = ShowTime;
        SetVisible(true);
    }

    private void SetVisible(bool visible)
    {
        GameInfo.NotificationVisible = visible;
        Title.GetComponent<MeshRenderer>().enabled = visible;
        Message.GetComponent<MeshRenderer>().enabled = visible;
    }
}
