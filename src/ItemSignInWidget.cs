/*
 * Builds one daily sign-in reward cell. Create instantiates the prefab, places it in a grid under
 * the parent and hands it to ShowItem, which fills the title and award text from that day's table
 * entry and marks past days as collected. Only the cell for today's unclaimed reward is returned;
 * SetStateGetted later marks it collected and removes its click handler.
 */
using UnityEngine;

public class ItemSignInWidget : AbstractWidget
{
    public UIWidget background;
    public GameObject imgGot;
    public GameObject imgSelected;
    public UISprite imgItem;
    public UILabel labelTitle;
    public UILabel labelItem;

    public override void  Start()
    {
        base.Start();
    }

    /// <summary>
    /// Returns this only when index equals signInCount and isObtainedToday is false, which tints
    /// the title and award text; every other case returns null.
    /// </summary>
    public ItemSignInWidget ShowItem(int index, int signInCount, bool isObtainedToday)
    {   
        DailyInfo dailyInfo = DailyInfoData.datas[index];
        labelTitle.text = string.Format(i18n.GetString(51), index + 1);
        imgItem.spriteName = dailyInfo.AwardImg;
        // Awards whose type is not 2 show the count times the current wealth level multiple, e.g.
        // "100 x 1.5".
        if (dailyInfo.AwardType.Id != 2)
        {
            int wealthLevel = WealthManager.GetWealthLevel();
            float fMuti = WealthLevelData.datas[wealthLevel].multiples;
            labelItem.text = string.Empty + dailyInfo.AwardCountOrId + " x " + fMuti;
        }
        else
        {
            labelItem.text = "x " + 1;
        }
        if (index < signInCount)
        {
            imgGot.SetActive(true);
        }
        else if (index == signInCount)
        {
            //如果正当天签到完毕，显示已领取原样
            if (!isObtainedToday)
            {
                labelTitle.text = "[DC143C]" + labelTitle.text + "[-]";
                labelItem.text = "[DC143C]" + labelItem.text + "[-]";
                return this;
            }
            imgGot.SetActive(true);
        }
        
        return null;
    }

    public void SetStateGetted()
    {
        imgSelected.SetActive(false);
        UIEventListener.Get(gameObject).onClick = null;
        imgGot.SetActive(true);
        
    }

    public static ItemSignInWidget Create(GameObject parent, int index, 
                                        UIEventListener.VoidDelegate delSignIn, 
                                        int signInCount,
                                        bool isNeedSignIn)
    {
        GameObject item = GameObject.Instantiate(Resources.Load("Prefab/Component/ItemSignIn")) as GameObject;
        item.transform.parent = parent.transform;
        // Days 0 to 2 fill the top row at x -300, 0 and 300; later days fill a second row shifted
        // left, e.g. index 4 gives x -140, y -90.
        if(index < 3){
            item.transform.localPosition = new Vector3(-300 + 300 * index, 170, 0);
        }else{
            item.transform.localPosition = new Vector3(-440 + 300 * (index-3), -90, 0);
        }
        item.transform.localScale = parent.transform.localScale;
        item.transform.localEulerAngles = parent.transform.localEulerAngles;
        
        
        return item.GetComponent<ItemSignInWidget>().ShowItem(index, signInCount, isNeedSignIn);
    }
}
