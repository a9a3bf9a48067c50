/*
 * With five stars, ShowStar(3) lights the first three and hides the rest.
 */
using UnityEngine;

// 容错次数，以星显示
public class UIGuardStar : MonoBehaviour
{
    public GameObject[] Stars;

    public void ShowStar(int count)
    {
        for (int i = 0; i < Stars.Length; i++)
        {
            Stars[i].SetActive(i < count);
        }
    }
}
