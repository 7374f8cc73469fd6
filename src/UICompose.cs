/*
 * A new-message form addressed to the static destinationUser. It is reset on each enable, and
 * sending is allowed only with a recipient and a non-empty body.
 */
using UnityEngine;

public class UICompose : MonoBehaviour
{
	public static DestinationUser destinationUser;

	public UILabel recipient;
	public UIInput subject;
	public UIInput body;
	public UIButton sendButton;

	private void Awake()
	{
		EventDelegate.Set(sendButton.onClick, Send);
		EventDelegate.Set(body.onChange, CheckInput);
	}

	private void OnEnable()
	{
		recipient.text = destinationUser != null ? destinationUser.Name : string.Empty;
		subject.value = string.Empty;
		body.value = string.Empty;
		CheckInput();
	}

	private void CheckInput()
	{
		// The subject may be empty; only the recipient and the body are required.
		sendButton.isEnabled = destinationUser != null && !string.IsNullOrEmpty(body.value);
	}

	private void Send()
	{
		// Sends the message, then goes back at once without waiting for an answer.
		GameManager.Instance.StartConversation(destinationUser.Id, destinationUser.Name, subject.value, body.value);
		UIWindow.GoBack();
	}
}
