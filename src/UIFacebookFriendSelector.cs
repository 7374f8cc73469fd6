/*
 * One selectable friend row in the invite list. Set must store the friend before Start runs,
 * because Start reads the name and picture from it. The avatar is downloaded unless the picture is
 * a silhouette, and the checkbox starts off for the GoogleKoreea store and on for any other store.
 * ToggleSelectFriend keeps the invite window's shared selectedFriends list in step with the
 * checkbox.
 */
using UnityEngine;
using System.Collections;

public class UIFacebookFriendSelector : MonoBehaviour{
    public UILabel friendName;

    public UITexture friendAvatar;

    public UIToggle toggle;

    public FBUser currentUser;

    public void Set(FBUser friend) {
        currentUser = friend;
    }
    
    private delegate void LoadPictureCallback(Texture texture);
    
    /// <summary>
    /// Waits for the download to finish, hands the texture to the callback, then disposes the
    /// request.
    /// </summary>
    private IEnumerator LoadPictureEnumerator(string url, LoadPictureCallback callback) {
        using (WWW www = new WWW(url)) {
            yield return www;
            callback(www.texture);
        }
    }
    
    private void LoadPictureURL(string url, LoadPictureCallback callback) {
        StartCoroutine(LoadPictureEnumerator(url, callback));
    }

    void Start() {
        friendName.text = currentUser.UserName;

        if(!currentUser.UserPictureIsSilhouette)
            LoadPictureURL(currentUser.UserPictureURL, SetUserPicture);

        switch (IAPSettings.Instance.DeployStore)
        {
            case IAPStoreManager.Stores.GoogleKoreea:
                toggle.startsActive = false;
                toggle.value = false;
                break;
            default:
                toggle.startsActive = true;
                toggle.value = true;
                break;
        }
    }
    
    private void SetUserPicture(Texture texture) {
        friendAvatar.mainTexture = texture;
    }

    /// <summary>
    /// Adds or removes this friend's id according to the checkbox, then refreshes the invite
    /// counter and button.
    /// </summary>
    public void ToggleSelectFriend() {
        if (toggle.value) {
            GameManager.Instance.uiScripts.uiFacebookInviteFriends.selectedFriends.Add(currentUser.UserId);   
        } else {
            GameManager.Instance.uiScripts.uiFacebookInviteFriends.selectedFriends.Remove(currentUser.UserId);
        }
        GameManager.Instance.uiScripts.uiFacebookInviteFriends.UpdateFriendInviteStatus();
    }
}
