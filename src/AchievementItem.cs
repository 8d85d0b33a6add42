/*
 * Shows one achievement in a list entry. Awake binds the entry to the manager's matching
 * achievement and caches its prize and requirement arrays. Each enable calls RefreshItem, which
 * lights one sprite per reclaimed level and shows the reclaim button while completed levels
 * outnumber reclaimed ones. It also fills the reward text and progress bar for the next
 * unreclaimed level, and after three reclaimed levels it switches the entry to its Done state.
 */
using UnityEngine;
using System;

public class AchievementItem : MonoBehaviour
{
    public Enums.Achievement AchievementType;

    public GameObject LevelContainer;
    public GameObject ReclaimButton;
    public TextMesh Reward;

    public Achievement Achievement { get; set; }

    protected string ID;
    protected int[] PrizeLevels;
    private int MaxLevel;

    private int[] prizes;
    private int[] requirements;
    private float amount;

    void Awake()
    {
        // Takes the first manager entry with the same type. The manager must hold one, since the
        // arrays below are read from it.
        foreach (var item in AchievementManager.Achievements)
        {
            if (item.AchievementType == this.AchievementType)
            {
                this.Achievement = item;
                break;
            }
        }

        prizes = this.Achievement.PrizeLevels;
        requirements = this.Achievement.Requirements;
        amount = this.Achievement.Amount;
    }

    /// <summary>
    /// Unity runs OnEnable after Awake, so the cached arrays exist on every refresh.
    /// </summary>
    void OnEnable()
    {
        this.RefreshItem();
    }

    public void RefreshItem()
    {
        FindObjectOfType<LevelNotification>().enabled = false;

        // The number of lit sprites equals LevelsReclaimed; values outside 0 to 3 leave the
        // sprites as they were.
        switch (this.Achievement.LevelsReclaimed)
        {
            case 0:
                LevelContainer.transform.FindChild("1st Level Sprite").gameObject.SetActive(false);
                LevelContainer.transform.FindChild("2nd Level Sprite").gameObject.SetActive(false);
                LevelContainer.transform.FindChild("3rd Level Sprite").gameObject.SetActive(false);
                break;
            case 1:
                LevelContainer.transform.FindChild("1st Level Sprite").gameObject.SetActive(true);
                LevelContainer.transform.FindChild("2nd Level Sprite").gameObject.SetActive(false);
                LevelContainer.transform.FindChild("3rd Level Sprite").gameObject.SetActive(false);
                break;
            case 2:
                LevelContainer.transform.FindChild("1st Level Sprite").gameObject.SetActive(true);
                LevelContainer.transform.FindChild("2nd Level Sprite").gameObject.SetActive(true);
                LevelContainer.transform.FindChild("3rd Level Sprite").gameObject.SetActive(false);
                break;
            case 3:
                LevelContainer.transform.FindChild("1st Level Sprite").gameObject.SetActive(true);
                LevelContainer.transform.FindChild("2nd Level Sprite").gameObject.SetActive(true);
                LevelContainer.transform.FindChild("3rd Level Sprite").gameObject.SetActive(true);
                break;
        }

        if (this.Achievement.LevelsReclaimed < this.Achievement.LevelsCompleted)
        {
            ReclaimButton.SetActive(true);

            // The button receives both the achievement and this component, so its handler has the
            // achievement and the entry that shows it.
            ReclaimButton.GetComponent<Button>().ObjectParameter = this.Achievement;
            ReclaimButton.GetComponent<Button>().ComponentParameter = GetComponent<AchievementItem>();
        }
        else
        {
            ReclaimButton.SetActive(false);
        }

        // LevelsReclaimed is the index of the next level, e.g. 1 reclaimed reads prizes[1] and
        // requirements[1]; both arrays need at least three entries.
        if (this.Achievement.LevelsReclaimed < 3)
        {
            SetRewardText(prizes[this.Achievement.LevelsReclaimed]);
            SetProgressBar((int)amount, requirements[this.Achievement.LevelsReclaimed]);
        }
        else
        {
            transform.FindChild("Reward").gameObject.SetActive(false);
            transform.FindChild("Done").gameObject.SetActive(true);
            transform.FindChild("Progression").gameObject.SetActive(false);
        }
    }

    protected void SetProgressBar(int current, int requirement)
    {
        var progress = transform.FindChild("Progression/Progress Bar").transform;
        var progressText = transform.FindChild("Progression/Progress Text").GetComponent<TextMesh>();

        // Mathf.Lerp clamps its factor to 0..1, so 5 of 20 gives a scale of 0.1 and overshoot
        // stops at 0.4, while the text keeps the raw numbers.
        progress.localScale = new Vector3(Mathf.Lerp(0, 0.4f, (float)current / (float)requirement), progress.localScale.y, progress.localScale.z);
        progressText.text = current + "/" + requirement;
    }

    protected void SetRewardText(int reward)
    {
        Reward.text = reward.ToString();
    }
}
