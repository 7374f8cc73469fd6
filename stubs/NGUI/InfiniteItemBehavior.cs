// Stand-in for the NGUI infinite-list add-on's InfiniteItemBehavior (outside library that can't be had here).
using System;
using UnityEngine;

public class InfiniteItemBehavior : MonoBehaviour
{
	[NonSerialized] public UIPanel panel;
	[NonSerialized] public InfiniteListPopulator listPopulator;
}
