// The scene's facts for the shell, accounts, profile and settings: the profile and its modals, the more-menu views, the sign-in overlay.
using UnityEngine;

public static partial class SceneSetUp
{
    static void Account(GameManager gm)
    {
        UIScripts s = gm.uiScripts;
        UIWindows w = gm.uiWindows;
        UIComponents c = gm.uiComponents;
        UIModals m = gm.uiModals;

        // The kicked modal and the full-screen loader carry their scripts.
        m.uiKickedFromServer.AddComponent<UIKickedFromServer>();
        c.fullScreenPreloader.AddComponent<FullScreenPreloader>();
        // The overlay and notification holders are panels (the onboarding's end fades them back in).
        c.overlayHolder.AddComponent<UIPanel>();
        c.notificationHolder.AddComponent<UIPanel>();

        // The sign-in overlay holds the account buttons and the email sign-in form.
        UIAccountOverlay overlay = w.signInOverlay.gameObject.AddComponent<UIAccountOverlay>();
        overlay.signIn.AddComponent<UIAccountSignIn>();

        // The HUD avatar opens the profile; the profile's buttons open the name and flag modals, the side selector
        // and the avatar window; its script shows the name (the name modal's labels) and it holds the older rename form.
        OpensWindow(c.userAvatar.gameObject, w.userProfile);
        GameObject profile = w.userProfile.gameObject;
        UIModalChangeName nameModal = Child(c.uiModalHolder, "changeNameModal").AddComponent<UIModalChangeName>();
        nameModal.gameObject.SetActive(false);
        EventDelegate.Set(nameModal.nameInput.onChange, nameModal.OnValueChanged);
        UIUserProfile profileView = profile.AddComponent<UIUserProfile>();
        One(ref profileView.profileNameLabel, nameModal.profileNameLabel);
        One(ref profileView.heroNameLabel, nameModal.heroNameLabel);
        OpensModal(Child(profile, "changeNameButton"), nameModal.gameObject);
        UIChangeUserName rename = Child(profile, "changeUserName").AddComponent<UIChangeUserName>();
        UIInput renameInput = rename.inputFieldLabel.gameObject.AddComponent<UIInput>();
        On(ref renameInput.label, rename.inputFieldLabel.gameObject);
        EventDelegate.Set(renameInput.onChange, rename.OnValueChanged);
        UIChangeCountryFlagModal flagModal = Child(c.uiModalHolder, "changeFlagModal").AddComponent<UIChangeCountryFlagModal>();
        flagModal.gameObject.SetActive(false);
        Prefab(flagModal.countrySelection).AddComponent<UICountryFlagSelection>();
        OpensModal(Child(profile, "changeFlagButton"), flagModal.gameObject);
        Child(profile, "changeSideButton").AddComponent<UIChangePlayerSideButton>();
        GameObject avatars = s.uiSelectUserAvatar.gameObject;
        avatars.AddComponent<UIPanel>();
        avatars.transform.SetParent(w.userProfile.transform.parent, false);
        avatars.name = "selectUserAvatar";
        avatars.SetActive(false);
        OpensWindow(Child(profile, "changeAvatarButton"), avatars.GetComponent<UIPanel>());

        // The more menu's buttons open its views (options, push settings, support, connectivity), which sit together in the more window.
        GameObject views = s.uiMoreWindows.gameObject;
        s.uiMoreWindows.windows.connectivity.transform.SetParent(views.transform, false);
        UIConnectivityOptions connectivity = s.uiMoreWindows.windows.connectivity.AddComponent<UIConnectivityOptions>();
        GameObject options = s.uiOptions.gameObject;
        options.transform.SetParent(views.transform, false);
        options.name = "options";
        options.SetActive(false);
        s.uiOptions.soundOptions.musicToggle = ToggleButtons(s.uiOptions.soundOptions.musicToggle);
        s.uiOptions.soundOptions.soundFxToggle = ToggleButtons(s.uiOptions.soundOptions.soundFxToggle);
        s.uiOptions.miscOptions.snowFXToggle = ToggleButtons(s.uiOptions.miscOptions.snowFXToggle);
        foreach (string language in I2.Loc.LocalizationManager.GetAllLanguages(true))
            Child(options, "language" + language).AddComponent<I2.Loc.SetLanguage>()._Language = language;
        UIPushSettingsView push = Child(views, "pushSettings").AddComponent<UIPushSettingsView>();
        push.gameObject.SetActive(false);
        Prefab(push.headerPrefab).AddComponent<UIPushSettingsCategory>();
        Prefab(push.headerPrefab.GetComponent<UIPushSettingsCategory>().rowPrefab).AddComponent<UIToggle>();
        UISupport support = Child(views, "support").AddComponent<UISupport>();
        support.gameObject.SetActive(false);
        Prefab(support.faqPrefab).AddComponent<UIFrequentlyAskedQuestion>();
        GameObject menu = s.uiMoreMenu.gameObject;
        OpensView(Child(menu, "optionsButton"), s.uiMoreMenu, options);
        OpensView(Child(menu, "pushSettingsButton"), s.uiMoreMenu, push.gameObject);
        OpensView(Child(menu, "supportButton"), s.uiMoreMenu, support.gameObject);
        OpensView(Child(menu, "connectivityButton"), s.uiMoreMenu, connectivity.gameObject);
        OpensWindow(Child(connectivity.gameObject, "emailAccountButton"), w.signInOverlay);
        OpensModal(Child(connectivity.facebookOptions.loggedOutState, "connectButton"), m.facebookModal.gameObject);
        Taps(Child(connectivity.facebookOptions.loggedInState, "disconnectButton"), () => GameManager.Instance.DisconnectFacebookAccount());
        Taps(Child(connectivity.googlePlayOptions.loggedOutState, "connectButton"), () => m.GooglePlayModal.ShowModal(m.GooglePlayModal.views.introView));
        Taps(Child(connectivity.googlePlayOptions.loggedInState, "disconnectButton"), () => GameManager.Instance.DisconnectGooglePlayAccount());
        Taps(Child(m.GooglePlayModal.views.introView, "signInButton"), () => GameManager.Instance.SocialAuthenticate());

        // The Facebook and Google Play modals keep their views in their containers.
        foreach (GameObject view in new[] { m.facebookModal.views.introView, m.facebookModal.views.selectAccountView, m.facebookModal.views.confirmView,
            m.facebookModal.views.succesfulConnectView, m.facebookModal.views.failedConnectView })
            view.transform.SetParent(m.facebookModal.container.transform, false);
        ClosesModal(Child(m.facebookModal.gameObject, "closeButton"), m.facebookModal.gameObject);
        ClosesModal(Child(m.GooglePlayModal.gameObject, "closeButton"), m.GooglePlayModal.gameObject);
        UIGooglePlayConnectModalView gp = m.GooglePlayModal.views;
        foreach (GameObject view in new[] { gp.introView, gp.selectAccountView, gp.confirmView, gp.newGameView, gp.switchAccountView, gp.loseAccountView })
            view.transform.SetParent(m.GooglePlayModal.container.transform, false);
    }

    // A toggle and its two coloured states on one object, the toggle first (so a tap switches it before the colours follow).
    static UIToggleButtons ToggleButtons(UIToggleButtons old)
    {
        GameObject go = Child(old.transform.parent.gameObject, old.name);
        go.AddComponent<UIToggle>();
        UIToggleButtons buttons = go.AddComponent<UIToggleButtons>();
        On(ref buttons.toggle, go);
        Object.DestroyImmediate(old.gameObject);
        return buttons;
    }

    static void OpensModal(GameObject button, GameObject modal)
    {
        UIModalButton b = button.AddComponent<UIModalButton>();
        Object.DestroyImmediate(b.view);
        b.view = modal;
        b.mAction = UIModalButton.ModalAction.Show;
        b.darkOverlay = true;
    }

    static void ClosesModal(GameObject button, GameObject modal)
    {
        OpensModal(button, modal);
        button.GetComponent<UIModalButton>().mAction = UIModalButton.ModalAction.Hide;
    }

    static void OpensView(GameObject button, UIMoreMenu menu, GameObject view)
    {
        Taps(button, () => menu.OpenWindow(view));
    }

    static void Taps(GameObject button, EventDelegate.Callback action)
    {
        EventDelegate.Set(button.AddComponent<UIButton>().onClick, action);
    }
}
