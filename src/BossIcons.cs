/*
 * Shows the current episode's boss sprite, where episode 1 uses BossSprites[0].
 */
using UnityEngine;

public class BossIcons : MonoBehaviour {

    public Sprite[] BossSprites;

    void Start()
    {
        GetComponent<SpriteRenderer>().sprite = BossSprites[GameInfo.CurrentEpisode - 1];
    }

}
