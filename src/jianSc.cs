using UnityEngine;

/// <summary>
/// An arrow's vertical drift: speed a, changing by b each second, so the arrows fan out.
/// </summary>
public class jianSc : MonoBehaviour {
    private float speed;
    private float addspeed;

    public void SetInit(float a, float b)
    {
        speed = a;
        addspeed = b;
    }

	void Update () {
        transform.position = transform.position + new Vector3(0, speed * Time.deltaTime, 0);
        speed += addspeed * Time.deltaTime;
	}
}
