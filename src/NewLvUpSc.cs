using UnityEngine;

/// <summary>
/// The hero panel: the chosen hero's name, level and skill stage.
/// </summary>
public class NewLvUpSc : MonoBehaviour {
    public UILabel Play_name;
    public UILabel Play_lv;
    public UILabel Skill_lv;

    public void FlashPlayInfo()
    {
        Play_name.text = MainInfro.whatPlayer;
        Play_lv.text = "LV" + Info()[0];
    }

    public void FlashSkill()
    {
        int[] info = Info();
        int stage = info[0] < info[1] ? 1 : info[0] < info[2] ? 2 : 3;
        Skill_lv.text = "Skill " + stage;
    }

    /// <summary>The chosen hero's level and its two skill thresholds.</summary>
    private int[] Info()
    {
        if (MainInfro.whatPlayer.Equals("acher"))
        {
            return new int[] { MainInfro.LV_ACHER, MainValue.INFO_ACHER_SKILLLV1, MainValue.INFO_ACHER_SKILLLV2 };
        }
        else if (MainInfro.whatPlayer.Equals("magic"))
        {
            return new int[] { MainInfro.LV_MAGIC, MainValue.INFO_MAGIC_SKILLLV1, MainValue.INFO_MAGIC_SKILLLV2 };
        }
        return new int[] { MainInfro.LV_WARRIOR, MainValue.INFO_WARRIOR_SKILLLV1, MainValue.INFO_WARRIOR_SKILLLV2 };
    }
}
