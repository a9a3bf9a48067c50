using UnityEngine;

// 界面特效（棋盘只声明了这一类型的字段）
public class UIEffect : MonoBehaviour
{
}
