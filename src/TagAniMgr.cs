/*
 * Manages the tab toggles of an activities panel. On start it sends request 0028 and builds count
 * bubbles from locally held counts. TagAni enlarges the selected tab and restyles its label. A
 * bubble's visibility combines the activity's count with a one-time PlayerPrefs flag kept per
 * toggle name.
 */
using TalviNia;
using NorberoEngine;
using UnityEngine;

public class TagAniMgr : MonoBehaviour
{

    public static TagAniMgr Instance = null;
    UIToggle CurrActiveToggle = null;

    void Awake()
    {
        Instance = this;
    }

    void Start()
    {
        NorberoEngine.Singleton<ActivitiesManager>.Instance.SendMessage("0028", 0);

        Native();
    }

    public void Native()
    {
        // The response is assembled locally from static fetch counts; monthCard is not set, so
        // Tag3's bubble gets whatever default GameActivityCountInfo gives that field.
        ServerResponse response = new ServerResponse();

        GameActivityCountInfo info = new GameActivityCountInfo();

        info.firstCharge = FirstRecharge.FRFetchCount;
        info.totalCharge = RechargeCumulative.RCFetchCount;
        info.sevenDay = SevenDays.SDFetchCount;

        Debug.Log(info.firstCharge + " == " + info.totalCharge + "==" + info.sevenDay);
        response.activityCountInfo = info;

        InitTipsBuddle(response);
    }

    private void TipsBuddle(Transform tran, int count,bool flag)
    {
        // Expects the tab's first child to hold the bubble sprite, and that child's first child to
        // hold the count label.
        Transform TipsBuddleTran = tran.transform.GetChild(0);
        UILabel lab = TipsBuddleTran.GetChild(0).GetComponent<UILabel>();
        // The bubble shows when the flag forces it or the count is positive. A count of zero or
        // less leaves the label empty.
        TipsBuddleTran.GetComponent<UISprite>().enabled = flag || count > 0;
        lab.text = count > 0 ? count.ToString() : string.Empty;
    }

    public void InitTipsBuddle(ServerResponse response)
    {
        GameActivityCountInfo info = response.activityCountInfo;

        // Goes over every registered toggle. Names other than Tag1 to Tag4 still have their flag
        // written but get no bubble.
        foreach (var item in UIToggle.list)
        {
            // The flag defaults to 1, so each tab's bubble is forced on the first time. Writing 0
            // right after means later calls show it only for positive counts.
            bool bl = System.Convert.ToBoolean(PlayerPrefs.GetInt(item.name, 1));
            PlayerPrefs.SetInt(item.name, 0);

            switch (item.name)
            {
                case "Tag1": 
                    TipsBuddle(item.transform, info.firstCharge, bl);
                    break;
                case "Tag2":
                    TipsBuddle(item.transform, info.totalCharge, bl);
                    break;
                case "Tag3":
                    TipsBuddle(item.transform, info.monthCard, bl);
                    break;
                case "Tag4":
                    TipsBuddle(item.transform, info.sevenDay, bl);
                    break;
            }
        }
    }

    public void ChangeTag(int index)
    {
        Debug.Log("============== name : "+ UIToggle.list[index].name);
        // Clears the toggle at that index in UIToggle's global list; an out-of-range index throws.
        UIToggle.list[index].value = false;
    }

    public void TagAni(UIToggle self)
    {
        UILabel label = self.GetComponent<UILabel>();
        // The active toggle of group 1 is scaled up by 1.2 while its first child is set to 0.8 /
        // 1.2. Starting from scale one, the child therefore appears at 0.8 in both states.
        if (self == UIToggle.GetActiveToggle(1))
        {
            CurrActiveToggle = self;
            UIToggle.current.transform.localScale *= 1.2f;
            Transform child = UIToggle.current.transform.GetChild(0);
            child.localScale = Vector3.one * 0.8f / 1.2f;
            label.color = Color.white;
            label.effectColor = new Color32(128, 49, 196, 255);
        }
        else
        {
            // An inactive tab returns to scale one and its child to 0.8, undoing the active
            // branch, and the label gets the inactive colours.
            self.transform.localScale = Vector3.one;
            Transform child = UIToggle.current.transform.GetChild(0);
            child.localScale = Vector3.one * 0.8f;
            label.color = new Color32(254, 247, 136, 255);
            label.effectColor = new Color32(45, 3, 23, 255);
        }
    }
}
