using UnityEngine;

/// <summary>
/// Shows hint n of Steps and hides the others; 0 hides them all.
/// </summary>
public class HelpMainSc : MonoBehaviour {
    public GameObject[] Steps;

    public void HelpStep(int n)
    {
        for (int i = 0; i < Steps.Length; i++)
        {
            Steps[i].SetActive(i == n - 1);
        }
    }

    public void SetStep(int n)
    {
        HelpStep(n);
    }
}
