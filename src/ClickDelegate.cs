// Called when a UIPopUp is closed.
public delegate void ClickDelegate(UIPopupState state);
