/*
 * An award slot: SetData writes the goods' name×count, and the mask is shown or hidden separately.
 */
using UnityEngine;

// 奖励物品，未达到积分时盖上遮罩
public class UIGuildWarBestGoodsItem : MonoBehaviour
{
    public TextMesh Name;
    public GameObject Mask;

    public void SetData(GoodsNode goods)
    {
        Name.text = goods.ToString();
    }

    public void ShowMask()
    {
        Mask.SetActive(true);
    }

    public void HideMask()
    {
        Mask.SetActive(false);
    }
}
