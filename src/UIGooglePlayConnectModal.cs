/*
 * Declares serializable inspector groups for a Google Play connect modal: the views it switches
 * between and the label sets for its confirm and select-account screens, including new-game,
 * switch-account and lose-account views.
 */
using UnityEngine;
using System;
using SimpleJson;

using I2.Loc;

[Serializable]
public class UIGooglePlayConnectModalView
{
    public GameObject introView;
    public GameObject selectAccountView;
    public GameObject confirmView;
    public GameObject newGameView;
    public GameObject switchAccountView;
    public GameObject loseAccountView;
}

[Serializable]
public class GPConfirmView
{
    public UILabel title;
    public UILabel info1;
    public UILabel info2;
    public UILabel sourceName;
    public UISprite sourceIcon;
}

[Serializable]
public class GPSelectAccountView
{
    public UILabel mobileUsername;
    public UILabel googleplayName;
    public UILabel mobilePower;
    public UILabel googleplayPower;
    public UILabel mobileKingdom;
    public UILabel googleplayKingdom;
}
