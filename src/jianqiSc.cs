using UnityEngine;

/// <summary>
/// A sword wave removes itself once it has flown its range.
/// </summary>
public class jianqiSc : MonoBehaviour {
    private float far = 6f;
    private Vector3 begin;

    public void setFar(float f)
    {
        far = f;
    }

	void Start () {
        begin = transform.position;
	}

	void Update () {
        Vector3 d = transform.position - begin;
        if (d.x * d.x + d.y * d.y >= far * far)
        {
            Destroy(gameObject);
        }
	}
}
