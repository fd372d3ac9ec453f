using UnityEngine;

/// <summary>
/// The result panel: the run's gold and super hits.
/// </summary>
public class SucessMenu : MonoBehaviour {
    public UILabel La_gold;
    public UILabel La_superhit;

    public void FlashState()
    {
        La_gold.text = string.Empty + GameStatic.R_gold;
        La_superhit.text = string.Empty + GameStatic.R_superhit;
    }

    public void StateClear()
    {
        GameStatic.R_gold = 0;
        GameStatic.R_superhit = 0;
    }
}
