/*
 * Spawns one random pickup prefab at this object's position. The isJy flag is only stored and read
 * back through setJy and getJy.
 */
using UnityEngine;

public class CreatItem : MonoBehaviour {
    private bool isJy;

    public void setJy(bool isjy)
    {
        isJy = isjy;
    }

    public bool getJy()
    {
        return isJy;
    }

    public void ItemCreat()
    {
        // The integer Range excludes 5, so values 0 to 4 pick one of five prefabs with equal
        // chance; the default case is never reached.
        int whatCreat = Random.Range(0, 5); 

        GameObject obj=null ;
        switch (whatCreat)
        {
            case 0:
                 obj = (GameObject)Resources.Load("HpItem");
                break;
            case 1:
                obj = (GameObject)Resources.Load("PowerItem");
                break;
            case 2:
                obj = (GameObject)Resources.Load("XiItem");
                break;
            case 3:
                obj = (GameObject)Resources.Load("SpeedItem");
                break;
            case 4:
                obj = (GameObject)Resources.Load("DartItem");
                break;
            default:
                obj = (GameObject)Resources.Load("HpItem");
                break;
        }


        Instantiate(obj, transform.position, obj.transform.rotation);
    }
}
