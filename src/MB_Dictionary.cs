/*
 * Pages through a collection book shown as a three-by-three grid. Awake wraps each frame in
 * Go_Frames in a DicItem, and Init picks a category and shows indices 0 to 8. ClickLeft and
 * ClickRight move the window nine entries at a time within 0 to MaxValue. Refresh hands each
 * visible index to a DicItem, which sets the category's sprite and name and tints it by whether
 * BookManager lists the entry as collected. The nine position buttons open a dictionary box for
 * their index, and PreventDuplicatedFlag blocks repeat boxes.
 */
using System.Collections.Generic;
using UnityEngine;

public class MB_Dictionary : MonoBehaviour
{
    private CV.Dictionary Category;
    /// <summary>
    /// currentLeftUpperIndex and currentRightBottomIndex are the inclusive first and last indices
    /// of the current page.
    /// </summary>
    private int currentLeftUpperIndex;
    private int currentRightBottomIndex;
    private List<DicItem> dicItems;
    private MessageBox_Dictionary Dic;
    public GameObject[] Go_Frames;
    /// <summary>
    /// ShowInformation sets this to block further boxes, and this class never clears it.
    /// </summary>
    [HideInInspector]
    public bool PreventDuplicatedFlag;

    public MB_Dictionary()
    {
        this.dicItems = new List<DicItem>();
        this.currentRightBottomIndex = 8;
    }

    /// <summary>
    /// Highest index for the category, counted inclusively: FRUIT has 65 entries (0 to 64),
    /// MINISATI 70 and SATI 7. Any other category gives 0.
    /// </summary>
    private int MaxValue
    {
        get
        {
            var maxValue = 0;
            switch (this.Category)
            {
                case CV.Dictionary.FRUIT:
                    maxValue = 64;
                    break;
                case CV.Dictionary.MINISATI:
                    maxValue = 69;
                    break;
                case CV.Dictionary.SATI:
                    maxValue = 6;
                    break;
            }
            return maxValue;
        }
    }

    /// <summary>
    /// Builds one DicItem per frame, so Init and Refresh depend on Awake having run and on dicItems
    /// matching Go_Frames in count and order.
    /// </summary>
    private void Awake()
    {
        if (this.Dic == null)
        {
            this.Dic = Object.FindObjectOfType(typeof(MessageBox_Dictionary)) as MessageBox_Dictionary;
        }
        for (var i = 0; i < this.Go_Frames.Length; i++)
        {
            this.dicItems.Add(new DicItem(this.Go_Frames[i], this.Dic));
        }
    }

    public void Init(CV.Dictionary category)
    {
        this.Category = category;
        // A category with nine or fewer entries fits on one page, so SATI shows indices 0 to 6.
        if (this.MaxValue > 8)
        {
            this.currentRightBottomIndex = 8;
        }
        else
        {
            this.currentRightBottomIndex = this.MaxValue;
        }
        this.currentLeftUpperIndex = 0;
        this.Refresh(this.currentLeftUpperIndex, this.currentRightBottomIndex);
    }

    /// <summary>
    /// All frames are activated first so each DicItem sees its sprites as active. Frames after the
    /// last filled one are then hidden, so for SATI items 0 to 6 fill frames 0 to 6 and frames 7
    /// and 8 are hidden.
    /// </summary>
    private void Refresh(int firstIndex, int endIndex)
    {
        for (var i = 0; i < this.Go_Frames.Length; i++)
        {
            this.Go_Frames[i].SetActive(true);
        }
        var itemIndex = 0;
        for (var index = firstIndex; index <= endIndex; index++)
        {
            this.dicItems[itemIndex].Refresh(this.Category, index);
            itemIndex++;
        }
        if (itemIndex <= 8)
        {
            for (var i = itemIndex; i < this.Go_Frames.Length; i++)
            {
                this.Go_Frames[i].SetActive(false);
            }
        }
    }

    private void ClickLeft()
    {
        FrequencyFunction.OneShotAudio("Sounds/UI/Main/Dictionary_ClickPage");
        if (this.currentLeftUpperIndex > 0)
        {
            var step = 9;
            // The last page may be partial, so stepping back from it subtracts that page's size.
            // For FRUIT the last page is 63 to 64, the step is 65 % 9 = 2, and the window returns
            // to 54 to 62.
            if (this.currentRightBottomIndex == this.MaxValue)
            {
                step = (this.MaxValue + 1) % 9;
            }
            this.currentLeftUpperIndex -= 9;
            this.currentRightBottomIndex -= step;
            this.Refresh(this.currentLeftUpperIndex, this.currentRightBottomIndex);
        }
    }

    private void ClickRight()
    {
        FrequencyFunction.OneShotAudio("Sounds/UI/Main/Dictionary_ClickPage");
        // Both ends move by nine and the end is then clamped, so MINISATI moves from 54-62 to
        // 63-69.
        if (this.currentRightBottomIndex < this.MaxValue)
        {
            this.currentLeftUpperIndex += 9;
            this.currentRightBottomIndex += 9;
            if (this.MaxValue < this.currentRightBottomIndex)
            {
                this.currentRightBottomIndex = this.MaxValue;
            }
            this.Refresh(this.currentLeftUpperIndex, this.currentRightBottomIndex);
        }
    }

    /// <summary>
    /// Each grid button passes the page start plus its position, counted left to right and top to
    /// bottom.
    /// </summary>
    private void LeftUpperBtn()
    {
        this.ShowInformation(this.currentLeftUpperIndex);
    }

    private void MiddleUpperBtn()
    {
        this.ShowInformation(this.currentLeftUpperIndex + 1);
    }

    private void RightUpperBtn()
    {
        this.ShowInformation(this.currentLeftUpperIndex + 2);
    }

    private void LeftCenterBtn()
    {
        this.ShowInformation(this.currentLeftUpperIndex + 3);
    }

    private void MiddleCenterBtn()
    {
        this.ShowInformation(this.currentLeftUpperIndex + 4);
    }

    private void RightCenterBtn()
    {
        this.ShowInformation(this.currentLeftUpperIndex + 5);
    }

    private void LeftBottomBtn()
    {
        this.ShowInformation(this.currentLeftUpperIndex + 6);
    }

    private void MiddleBottomBtn()
    {
        this.ShowInformation(this.currentLeftUpperIndex + 7);
    }

    private void RightBottomBtn()
    {
        this.ShowInformation(this.currentLeftUpperIndex + 8);
    }

    private void ShowInformation(int number)
    {
        if (this.PreventDuplicatedFlag)
        {
            return;
        }
        this.PreventDuplicatedFlag = true;
        FrequencyFunction.OneShotAudio("Sounds/UI/Main/Dictionary_ClickPicture");
        var collectKey = string.Empty;
        // For FRUIT, collection state is looked up with the index from IndexFixForFruit, but the
        // box still receives the displayed number.
        var collectIndex = number;
        switch (this.Category)
        {
            case CV.Dictionary.SATI:
                collectKey = "SATI";
                break;
            case CV.Dictionary.MINISATI:
                collectKey = "MINISATI";
                break;
            case CV.Dictionary.FRUIT:
                collectKey = "Enemies";
                collectIndex = (Object.FindObjectOfType(typeof(MessageBox_Dictionary)) as MessageBox_Dictionary).IndexFixForFruit(number);
                break;
        }
        if (!string.IsNullOrEmpty(collectKey) && Mng_MessageBox.instance != null)
        {
            Mng_MessageBox.instance.CreateMiniBox_Dictionary(new Vector3(0f, 0f, -100f), BookManager.IsExistPetInCollect(collectKey, collectIndex), this.Category, number);
        }
    }
}

/// <summary>
/// Drives one grid frame: it holds the frame's name text and its child sprites named Satis, Pets or
/// Aliens, keyed by name.
/// </summary>
public class DicItem
{
    private SpriteText Fnt_Name;
    private MessageBox_Dictionary Dic;
    private Dictionary<string, PackedSprite> Ps_Items;

    public DicItem(GameObject parent, MessageBox_Dictionary Dictionary)
    {
        this.Ps_Items = new Dictionary<string, PackedSprite>();
        this.Fnt_Name = parent.GetComponentInChildren<SpriteText>();
        var sprites = parent.GetComponentsInChildren<PackedSprite>();
        // Dictionary.Add throws on a duplicate key, so each of those names may appear only once
        // under a frame.
        for (var i = 0; i < sprites.Length; i++)
        {
            if (sprites[i].name.Equals("Satis") || sprites[i].name.Equals("Pets") || sprites[i].name.Equals("Aliens"))
            {
                this.Ps_Items.Add(sprites[i].name, sprites[i]);
            }
        }
        this.Dic = Dictionary;
    }

    /// <summary>
    /// FRUIT names are drawn at 0.8 scale and the others at full size. The animation frame uses the
    /// raw index, while the name and tint use the fixed index for FRUIT.
    /// </summary>
    public void Refresh(CV.Dictionary category, int index)
    {
        var key = string.Empty;
        switch (category)
        {
            case CV.Dictionary.SATI:
                key = "Satis";
                this.Fnt_Name.transform.localScale = Vector3.one;
                break;
            case CV.Dictionary.MINISATI:
                key = "Pets";
                this.Fnt_Name.transform.localScale = Vector3.one;
                break;
            case CV.Dictionary.FRUIT:
                key = "Aliens";
                this.Fnt_Name.transform.localScale = new Vector3(0.8f, 0.8f, 1f);
                break;
        }
        if (!string.IsNullOrEmpty(key))
        {
            var sprite = this.TargetPs(category, key, index);
            if (sprite != null)
            {
                sprite.PlayAnim(index);
            }
        }
    }

    private PackedSprite TargetPs(CV.Dictionary category, string key, int index)
    {
        PackedSprite target = null;
        // Only the sprite whose name matches the key stays active. If no key matches, target is
        // null, but the name text is still set.
        foreach (KeyValuePair<string, PackedSprite> item in this.Ps_Items)
        {
            if (!item.Key.Equals(key))
            {
                item.Value.gameObject.SetActive(false);
            }
            else
            {
                target = item.Value;
                item.Value.gameObject.SetActive(true);
            }
        }
        if (category == CV.Dictionary.FRUIT)
        {
            index = this.Dic.IndexFixForFruit(index);
        }
        if (target != null)
        {
            this.FindSetting(category, target, index);
        }
        this.Fnt_Name.Text = this.GetName(category, index);
        return target;
    }

    private string GetName(CV.Dictionary category, int type)
    {
        var name = string.Empty;
        switch (category)
        {
            case CV.Dictionary.SATI:
                name = GameData.SetSATIName(type);
                break;
            case CV.Dictionary.MINISATI:
                name = GameData.SetMiniSATIName(type);
                break;
            case CV.Dictionary.FRUIT:
                name = GameData.SetFruitName(type);
                break;
        }
        return name;
    }

    /// <summary>
    /// The tint is applied only while the sprite is active in the hierarchy: white when the entry
    /// is collected, black when it is not.
    /// </summary>
    private void FindSetting(CV.Dictionary category, PackedSprite target, int type)
    {
        if (target.gameObject.activeInHierarchy)
        {
            var collectKey = string.Empty;
            switch (category)
            {
                case CV.Dictionary.SATI:
                    collectKey = "SATI";
                    break;
                case CV.Dictionary.MINISATI:
                    collectKey = "MINISATI";
                    break;
                case CV.Dictionary.FRUIT:
                    collectKey = "Enemies";
                    break;
            }
            var isFound = BookManager.IsExistPetInCollect(collectKey, type);
            if (isFound)
            {
                target.Color = Color.white;
            }
            else
            {
                target.Color = Color.black;
            }
        }
    }
}
