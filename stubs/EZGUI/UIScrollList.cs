// Stand-in for EZ GUI's UIScrollList: a scrolling list of items under one object.
using UnityEngine;

public class UIScrollList : MonoBehaviour
{
}
