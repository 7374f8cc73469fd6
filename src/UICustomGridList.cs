/*
 * Stacks the child transforms vertically in name order, each below the previous one. Stacking
 * starts from the top edge of the object's UIWidget or UIPanel, and every child keeps its own x
 * and z.
 */
using UnityEngine;
using I2.Loc;
using System;

// custom implementation of "UIGrid.Reposition" to work like original grid but allow to sorting custom cells layout.
[AddComponentMenu("NGUI/Custom/Custom Grid")]
public class UICustomGridList : MonoBehaviour
{
    public bool hideInactive = true;
    public bool executeOnEnable;

    void OnEnable()
    {
        if (executeOnEnable) Reposition();
    }

    BetterList<Transform> GetChildren()
    {
        Transform myTrans = transform;
        BetterList<Transform> list = new BetterList<Transform>();

        for (int i = 0; i < myTrans.childCount; ++i)
        {
            Transform t = myTrans.GetChild(i);
            // When hideInactive is set, null or inactive children are skipped and take up no
            // space.
            if (!hideInactive || (t && NGUITools.GetActive(t.gameObject))) list.Add(t);
        }
        return list;
    }

    public static int SortByName(Transform a, Transform b) { return string.Compare(a.name, b.name); }

    public static int SortHorizontal(Transform a, Transform b)
    {
        return a.localPosition.x.CompareTo(b.localPosition.x);
    }

    public static int SortVertical(Transform a, Transform b)
    {
        return b.localPosition.y.CompareTo(a.localPosition.y);
    }

    public void Reposition()
    {
        float _topPositionY = 0;

        // Half the widget or panel height is used as the top edge; with neither component, the top
        // is 0.
        if (gameObject.transform.GetComponent<UIWidget>())
            _topPositionY = gameObject.transform.GetComponent<UIWidget>().height;
        else if (gameObject.transform.GetComponent<UIPanel>())
            _topPositionY = gameObject.transform.GetComponent<UIPanel>().height;

        Reposition(_topPositionY / 2f); 
    }

    public void Reposition(float _topPositionY)
    {
        // 99999 marks that no cell has been placed yet, so the first pass starts at the given top.
        float _position = 99999f;

        BetterList<Transform> _children = GetChildren();
        _children.Sort(SortByName); 

        for (int i = 0; i < _children.size; i++)
        {
            Transform _t = _children[i];

            if (_position == 99999f) _position = _topPositionY;

            float _cellHight = _t.gameObject.GetComponent<UIWidget>().height;

            // Each cell moves down half its height to its centre, then another half to its bottom.
            // For example, a top of 200 with cell heights 100 and 60 puts the centres at 150 and
            // 70. Every listed child needs a UIWidget.
            _position -= _cellHight / 2f;

            _t.localPosition = new Vector3(_t.localPosition.x, _position, _t.localPosition.z);

            _position -= _cellHight / 2f;
        }
    }
}
