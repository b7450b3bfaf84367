using UnityEngine;
using DG.Tweening;

//动画
public partial class QAnimation : MonoBehaviour
{
}
