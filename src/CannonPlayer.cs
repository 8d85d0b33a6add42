using UnityEngine;

/// <summary>
/// The daily challenge's cannon, on "Cannon".
/// </summary>
public class CannonPlayer : MonoBehaviour
{
    public bool isCannonReadyToShot()
    {
        return false;
    }

    public void pickDiamond(GameObject diamond) { }

    public void GameFinish() { }

    public void InjurePlayer() { }

    public void PlayHeadHitSound(float force) { }

    public void PlayRopeBreakSound() { }
}
