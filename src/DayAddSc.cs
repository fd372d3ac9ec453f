using System;
using UnityEngine;

/// <summary>
/// The day's bonus: a click takes GoldFree gold, saves the day and returns to the main menu.
/// </summary>
public class DayAddSc : MonoBehaviour {
    private mainpanel main;

    public void setMain(mainpanel m)
    {
        main = m;
    }

    void OnClick()
    {
        MainInfro.GoldNumber += MainInfro.GoldFree;
        PlayerPrefs.SetInt(MainValue.PREGOLD, MainInfro.GoldNumber);
        PlayerPrefs.SetInt("OldDay", DateTime.Now.DayOfYear);
        gameObject.SetActive(false);
        main.flashGold();
        main.PanelState(0);
    }
}
