// Stand-in for the ad and in-app billing service (not on these machines): it shows no ad and answers
// every purchase unpaid, so nothing is bought and no callback is made.
using UnityEngine;

public class AdManager : MonoBehaviour
{
    public static AdManager instance;
    public enum PageType { Upgrade }

    void Awake()
    {
        instance = this;
    }

    public void RunActions(PageType pagetype, int levelvalue, int extravalue)
    {
        Debug.Log("AdManager: no ad on the " + pagetype + " page");
    }

    public void BuyItem(int itemindex, bool isconsumable, System.Action onpurchased)
    {
        Debug.Log("AdManager: item " + itemindex + " unpaid, nothing bought");
    }
}
