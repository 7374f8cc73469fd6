/*
 * Drives one city tile, which either plays a building's animation or resets to an empty slot whose
 * button opens the construct-building menu. SetAnimator stores the building so that OnEnable can
 * restart the animation when the tile is shown again. SetTileEmpty clears that building, so
 * nothing restarts afterwards. A click records this tile's index in GameManager.cityTiles as the
 * active tile.
 */
using System;
using UnityEngine;

public class UICityTile : MonoBehaviour
{
    [Header("Components")]
    public UISprite buildingIcon;
    public UIRect indicatorSprite;
    public GameObject tile;
    public UIButton uiButton;
    public GameObject level;
    public GameObject scaffoldFx;
    public UIWindowButton windowButton;
    public Animator animator;
    public UILabel buildingName;
    public GameObject nameHolder;

    private Building activeBuilding;

    public void SetAnimator(Building building)
    {
        activeBuilding = building;
        if (!animator.gameObject.activeSelf)
            animator.gameObject.SetActive(true);
        // The animator state is named after the building type, and starting at a random normalized
        // time keeps tiles of the same type out of step.
        animator.Play(building.Type.ToString(), 0, UnityEngine.Random.value);
    }

    private void OnClick()
    {
        // Array.IndexOf gives -1 when the tile is not in GameManager.cityTiles.
        GameManager.activeTileId = Array.IndexOf(GameManager.cityTiles, tile);
    }
    
    public void SetTileEmpty()
    {
        buildingIcon.spriteName = "_empty";
        animator.gameObject.SetActive(false);
        nameHolder.SetActive(false);
        NGUITools.SetActive(level.gameObject, false);
        NGUITools.SetActive(indicatorSprite.cachedGameObject, false);
        NGUITools.SetActive(scaffoldFx.gameObject, false);
        uiButton.onClick.Clear();
        windowButton.window = null;
        uiButton.normalSprite = "_empty";
        activeBuilding = null;
        EventDelegate.Set(uiButton.onClick, new EventDelegate.Callback(GameManager.Instance.uiScripts.uiConstructBuilding.ShowMenuEntries));
    }

    void OnEnable()
    {
        if (activeBuilding != null)
        {
            SetAnimator(activeBuilding);
        }
    }
}
