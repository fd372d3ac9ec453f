using UnityEngine;

/// <summary>
/// The heart popup: a click buys a heart through the menu and closes the popup.
/// </summary>
public class HeartAddSc : MonoBehaviour {
    private GameObject panel;

    public void setPanel(GameObject p)
    {
        panel = p;
    }

    void OnClick()
    {
        panel.SendMessage("BuyHeart1", gameObject);
        Destroy(gameObject);
    }
}
