/*
 * Loads the scene at build index GameInfo.NextScene. isPro is set true right before the check, so
 * Start always takes the async branch and the coroutine yields on the AsyncOperation until the
 * load completes.
 */
using UnityEngine;
using System.Collections;

public class Preloader : MonoBehaviour 
{
    CurtainPanel curtain;

    bool isPro;
    GameObject instantiatedCurtain;
    AsyncOperation operation;

    IEnumerator Start()
    {
        Translatable.Init();

        isPro = true;

        if (isPro)
        {
            operation = Application.LoadLevelAsync((int)GameInfo.NextScene);
            yield return operation;
        }
        else
        {
            Application.LoadLevel((int)GameInfo.NextScene);
        }
    }

    void Update()
    {
        if (isPro)
        {
            if (Application.isLoadingLevel)
            {

            }
        }
        else
        {
        }
    }
}
