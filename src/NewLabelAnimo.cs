using UnityEngine;

/// <summary>
/// A floating label: it rises by speed a second and removes itself after a second.
/// </summary>
public class NewLabelAnimo : MonoBehaviour {
    private float speed;
    private float life;

    public void Init(string text, string spriteName, float scale, float speed, Vector3 position)
    {
        GetComponent<UILabel>().text = text;
        GetComponent<UISprite>().spriteName = spriteName;
        transform.localScale = new Vector3(scale, scale, scale);
        transform.localPosition = position;
        this.speed = speed;
    }

	void Update () {
        transform.localPosition = transform.localPosition + new Vector3(0, speed * Time.deltaTime, 0);
        life += Time.deltaTime;
        if (life >= 1f)
        {
            Destroy(gameObject);
        }
	}
}
