/*
 * Shows a checked or unchecked sprite.
 */
using UnityEngine;

public class CheckBox : MonoBehaviour {

    public GameObject UncheckedBoxSprite;
    public GameObject CheckedBoxSprite;

    private bool isChecked;



    public void Toggle()
    {
        // Toggle flips each sprite separately, so it stays consistent only if exactly one was
        // active. IsChecked sets both sprites from one value.
        UncheckedBoxSprite.SetActive(!UncheckedBoxSprite.activeSelf);
        CheckedBoxSprite.SetActive(!CheckedBoxSprite.activeSelf);
    }

    public void IsChecked(bool value = true)
    {
        UncheckedBoxSprite.SetActive(!value);
        CheckedBoxSprite.SetActive(value);
    }
}
