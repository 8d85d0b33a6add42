using UnityEngine;

public class InGameButton : MonoBehaviour {

    private static InGameButton _instance;

    /// <summary>
    /// Looks the button up on first use and caches it; if several buttons exist, the one returned
    /// is whichever the search finds first.
    /// </summary>
    public static InGameButton instance {
        get {
            if (_instance == null) {
                _instance = FindObjectOfType<InGameButton>();
            }
            return _instance;
        }
    }

    private bool _disabled = false;

    /* Use this for initialization */
    void Start() {

        // Falls back to the first SpriteRenderer in this object or its children when no sprite
        // object is assigned in the Inspector.
        if (ButtonSpriteObject == null) {
            SpriteRenderer s = gameObject.GetComponentInChildren<SpriteRenderer>();

            if (s != null) {
                ButtonSpriteObject = s.gameObject;
            }
        }

        // An empty GameObject stands in when no sprite exists, so the scale code below always has
        // a transform; it has no SpriteRenderer, so there is nothing to recolor.
        if (ButtonSpriteObject == null) {
            ButtonSpriteObject = new GameObject();
            Recolor = false;
        }


        /* Record the sprite's current size */
        originalSize = ButtonSpriteObject.transform.localScale;

    }

    /* User presses down on object */
    void OnMouseDown() {

        // Records which button holds the press, so enter and exit events on other buttons are
        // ignored.
        GameEvents.instance.PressedButton = this.gameObject;
        
        /* Track button-drag actions */
        dragStart = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        MenuEvents.MouseWP = dragStart;
        isDragging = true;

        /* New button size */
        currentSize = new Vector3(originalSize.x, originalSize.y, originalSize.z);
        // Only the height is squeezed, e.g. a scale of (1, 1, 1) becomes (1, 0.8, 1) while
        // pressed.
        currentSize.y *= .8f;

        /* Shrink the button size (if chosen) */
        if (Rescale)
            ButtonSpriteObject.transform.localScale = currentSize;

        /* Change color tint (if enabled) */
        if (Recolor) {
            ButtonSpriteObject.GetComponent<SpriteRenderer>().color = Constants.FADE_COLOR;
        }
    }

    /* User releases tap */
    void OnMouseUp() {

        /* Stop tracking drag-related actions */
        Reset();
        // Clears the pressed button on release, even when the release happens off the button.
        GameEvents.instance.PressedButton = null;

        /* Enlarge to normal, if rescaling was enabled */
        if (Rescale) {
            ButtonSpriteObject.transform.localScale = originalSize;
        }

        /* Restore color to normal, if recolorization was enabled */
        if (Recolor) {
            ButtonSpriteObject.GetComponent<SpriteRenderer>().color = Color.white;
        }

    }

    /* User moves the pointer back onto the button while still pressing */
    void OnMouseEnter() {

        // Re-shrinks only while this button holds the press and OnMouseExit has restored it
        // (currentSize equals originalSize), so repeated enter events never shrink it twice.
        if (isDragging &&
            GameEvents.instance.PressedButton == this.gameObject &&
            currentSize == originalSize && !MenuEvents.IsScrolling) {

            /* New button size */
            originalSize = ButtonSpriteObject.transform.localScale;
            currentSize = new Vector3(originalSize.x, originalSize.y, originalSize.z);
            currentSize.y *= .8f;

            /* Shrink the button size (if chosen) */
            if (Rescale)
                ButtonSpriteObject.transform.localScale = currentSize;

            /* Change color tint (if enabled) */
            if (Recolor) {
                ButtonSpriteObject.GetComponent<SpriteRenderer>().color = Constants.FADE_COLOR;
            }

        }
    }

    /* User moves the pointer out of the button while pressing */
    void OnMouseExit() {
        if (isDragging && GameEvents.instance.PressedButton == this.gameObject) {
            if (Rescale)
                ButtonSpriteObject.transform.localScale = originalSize;

            // Marks the button as unpressed so that OnMouseEnter can shrink it again when the
            // pointer returns.
            currentSize = originalSize;

            if (Recolor) {
                ButtonSpriteObject.GetComponent<SpriteRenderer>().color = Color.white;
            }
        }
    }

    /* Once user taps and releases button */
    void OnMouseUpAsButton() {

        // Taps are ignored while GUI buttons are disabled; exit, retry, next and boss set that
        // flag before acting, so a second tap cannot start the same action twice.
        if (!GameEvents.instance.GUIButtonsDisabled) {
            /* Enlarge to normal, if rescaling was enabled */
            if (Rescale) {
                ButtonSpriteObject.transform.localScale = originalSize;
            }

            /* Restore color to normal, if recolorization was enabled */
            if (Recolor) {
                ButtonSpriteObject.GetComponent<SpriteRenderer>().color = Color.white;
            }

            // Every branch plays the same default click sound, and it plays even when no tag
            // matches.
            Enums.UISounds sound = Enums.UISounds.Default;
            // The action is chosen by the tag on this object's 2D collider; an untagged button
            // only restores its look and plays the sound.
            if (collider2D.CompareTag("ingame_pause")) {

                GameEvents.instance.OnPauseButtonClick();

            } else if (collider2D.CompareTag("exit_button")) {

                GameEvents.instance.GUIButtonsDisabled = true;
                GameEvents.instance.OnExitButtonClick();

            } else if (collider2D.CompareTag("retry_button")) {

                GameEvents.instance.GUIButtonsDisabled = true;
                GameEvents.instance.OnRestartButtonClick();

            } else if (collider2D.CompareTag("ingame_resume")) {

                GameEvents.instance.OnResumeButtonClick();

            } else if (collider2D.CompareTag("close_button")) {

                GameEvents.instance.OnResumeButtonClick();

            } else if (collider2D.CompareTag("sfx_button")) {

                GameEvents.instance.OnSFXButtonClick();

            } else if (collider2D.CompareTag("music_button")) {

                GameEvents.instance.OnMusicButtonClick();

            } else if (collider2D.CompareTag("next_button")) {

                GameEvents.instance.GUIButtonsDisabled = true;
                GameEvents.instance.OnNextButtonClick();

            } else if (collider2D.CompareTag("boss_button")) {

                GameEvents.instance.GUIButtonsDisabled = true;
                // The boss flag is set before the shared next-level handler runs.
                GameInfo.BossBattle = true;
                GameEvents.instance.OnNextButtonClick();

            }

            GameEvents.instance.PlayUISound(sound);


            Reset();
        }
    }

    public bool ButtonsDisabled {
        get;
        set;
    }


    void ShowAd() {

    }

    /// <summary>
    /// Disabling also turns off the BoxCollider2D, so the button stops receiving mouse events, and
    /// fades the first child sprite.
    /// </summary>
    public bool Disabled {
        get {
            return _disabled;
        }

        set {
            _disabled = value;
            BoxCollider2D bc = gameObject.GetComponent<BoxCollider2D>();
            if (bc != null)
                bc.enabled = !value;

            // Fade this button
            SpriteRenderer SR = gameObject.GetComponentInChildren<SpriteRenderer>();
            if (value) {
                if (SR != null) {
                    SR.color = Constants.FADE_COLOR;
                }
            } else {
                if (SR != null) {
                    gameObject.GetComponentInChildren<SpriteRenderer>().color = Color.white;
                }
            }
        }
    }

    /* Resets the drag-tracking state */
    void Reset() {
        isDragging = false;
        dragStart = Vector2.zero;
        GameEvents.IsScrolling = false;
    }

    /* Misc variables */
    private bool isDragging = false;
    public bool Rescale = true;
    public bool Recolor = true;
    public GameObject ButtonSpriteObject;
    private Vector3 originalSize;
    private Vector3 currentSize;
    private Vector2 originalPosition;
    private Vector2 newPosition;
    private GameObject pressedButton;
    private Vector2 dragStart;
    public bool Selected;
    public bool Scrollable;
    public int Parameter;
}
