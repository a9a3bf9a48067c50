/*
 * Shows one goods: SetData keeps the GoodsNode and writes its name×count, while Reset clears the
 * text and hides the mark. Awake listens for clicks only if a tk2dUIItem is already on the object,
 * and a click looks for UIActivityGoodsList on the parent.
 */
using UnityEngine;

// 日签到物品条目；带按钮的条目被点击时，让所在的列表选中自己
public class UIDayLoginGoodsItem : UIGridItem
{
    public Transform SelecdIcon;//选中标记
    public TextMesh Name;
    [HideInInspector]
    public GoodsNode GoodsData;

    void Awake()
    {
        var button = GetComponent<tk2dUIItem>();
        if (button != null)
        {
            button.OnClick += () => transform.parent.GetComponent<UIActivityGoodsList>().ClickItem(this);
        }
    }

    public override void Reset()
    {
        SelecdIcon.gameObject.SetActive(false);
        Name.text = "";
    }

    public override void SetData(IGridDataHolder data)
    {
        GoodsData = (GoodsNode)data;
        Name.text = GoodsData.ToString();
    }
}
